/*
 * Story step that shows speech bubbles over models at set times. Each StoryModelBubbleData names a
 * model by its game id and holds a start time, a duration and the text. Execute is called
 * repeatedly with the elapsed time and sends one StoryBubble notification for each entry whose
 * start time has passed, once per entry. The step counts as executed on the first call after every
 * bubble has gone out, and Start clears the flags for a rerun. Write and Read store a count line
 * followed by one line per bubble.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace StoryEditor
{
    public class StoryModelBubbleData
    {
        /// <summary>
        /// Per-run flag, set once the bubble is sent and not written to the file.
        /// </summary>
        public bool mIsHaveExecute = false;
        public ulong mModelGameID = 0;
        public float mStartTime = 0f;
        public float mDuraTime = 0f;
        public string mBubbleText = string.Empty;
        public StoryModelBubbleData()
        {

        }
    }

    public class Script_ModelBubbleData : Script_BaseData
    {
        public List<StoryModelBubbleData> mStoryModelBubbleDataList = new List<StoryModelBubbleData>();
        public Script_ModelBubbleData()
        {

        }
        public override void Start()
        {
            base.Start();
            for (int i = 0; i < mStoryModelBubbleDataList.Count; i++)
            {
                mStoryModelBubbleDataList[i].mIsHaveExecute = false;
            }
        }
        public override void Execute(float time)
        {
            base.Execute(time);
            bool checkEnd = mStoryModelBubbleDataList.Exists(x => x.mIsHaveExecute == false);
            if (checkEnd)
            {
                for (int i = 0, count = mStoryModelBubbleDataList.Count; i < count; i++)
                {
                    // The comparison is strict: with start times 0.5 and 2, a call at time 1 sends
                    // the first, a call at exactly 2 sends nothing more, and one at 2.1 sends the
                    // second.
                    if (time > mStoryModelBubbleDataList[i].mStartTime && !mStoryModelBubbleDataList[i].mIsHaveExecute)
                    {
                        mStoryModelBubbleDataList[i].mIsHaveExecute = true;
                        // The payload is the model game id, the display duration and the text.
                        LogicNotifyDataBase dataItem = LogicSourceNotifyData.G(mStoryModelBubbleDataList[i].mModelGameID,
                            mStoryModelBubbleDataList[i].mDuraTime, mStoryModelBubbleDataList[i].mBubbleText);
                        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryBubble, dataItem);
                    }
                }
            }
            else
            {
                // Only set on a call that finds nothing left, which is one tick after the last
                // bubble was sent.
                mIsHaveExecute = true;
            }
        }

        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            base.Write(writer);
            // A null list is written as Count_0 with no entry lines.
            int list_size = mStoryModelBubbleDataList != null ? mStoryModelBubbleDataList.Count : 0;
            string field = string.Format("Count_{0}", list_size);
            writer.WriteLine(field);
            for (int i = 0; i < list_size; i++)
            {
                // The bubble text is the last field, so the reader takes the rest of the line after
                // its key.
                field = string.Format("mModelGameID_{0}|mStartTime_{1}|mDuraTime_{2}|mBubbleText_{3}", mStoryModelBubbleDataList[i].mModelGameID,
                    mStoryModelBubbleDataList[i].mStartTime, mStoryModelBubbleDataList[i].mDuraTime, mStoryModelBubbleDataList[i].mBubbleText);
                writer.WriteLine(field);
            }
        }
        public override void Read(StreamReader reader)
        {
            if (reader == null)
            {
                return;
            }
            base.Read(reader);
            string tableData = reader.ReadLine();
            string[] fields = tableData.Split('_');
            if (fields[0].Equals("Count"))
            {
                int list_size = System.Convert.ToInt32(fields[1]);
                // Count_0 leaves the current list untouched; a positive count starts a new list.
                if (list_size > 0)
                {
                    mStoryModelBubbleDataList = new List<StoryModelBubbleData>();
                }
                for (int i = 0; i < list_size; i++)
                {
                    StoryModelBubbleData tmp = new StoryModelBubbleData();
                    tableData = reader.ReadLine();
                    fields = tableData.Split('|');
                    for (int j = 0, count = fields.Length; j < count; j++)
                    {
                        string[] items = fields[j].Split('_');
                        if (items[0].Equals("mModelGameID"))
                        {
                            tmp.mModelGameID = System.Convert.ToUInt64(items[1]);
                        }
                        else if (items[0].Equals("mStartTime"))
                        {
                            tmp.mStartTime = System.Convert.ToSingle(items[1]);
                        }
                        else if (items[0].Equals("mDuraTime"))
                        {
                            tmp.mDuraTime = System.Convert.ToSingle(items[1]);
                        }
                        else if (items[0].Equals("mBubbleText"))
                        {
                            // The text runs to the end of the line, so it may hold '|' or '_', and
                            // the break keeps its pieces from being read as keys.
                            tmp.mBubbleText = tableData.Substring(tableData.IndexOf("mBubbleText_") + "mBubbleText_".Length);
                            break;
                        }
                    }
                    mStoryModelBubbleDataList.Add(tmp);
                }
            }
        }
    }
}
