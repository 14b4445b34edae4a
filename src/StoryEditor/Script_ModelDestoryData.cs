/*
 * Story step that releases previously spawned models at set times. Each StoryModelDestoryData
 * names an object by its game id, which is the client GUID it was tagged with on spawn, and gives
 * a start time. Execute is called repeatedly with the elapsed time, looks up each due entry
 * through LogicObjectManager and releases it, once per entry. The step counts as executed on the
 * first call that finds every entry handled, and Start clears the flags for a rerun. Write and
 * Read store a count line and one 'mStartTime_t|mModelGameID_id' line per entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace StoryEditor
{
    public class StoryModelDestoryData
    {
        /// <summary>
        /// Per-run flag, reset by Start and not saved.
        /// </summary>
        public bool mIsHaveExecute = false;
        public float mStartTime = 0;
        public ulong mModelGameID = 0;
        public StoryModelDestoryData()
        {

        }
    }

    public class Script_ModelDestoryData : Script_BaseData
    {
        public List<StoryModelDestoryData> mStoryModelDestoryDataList = new List<StoryModelDestoryData>();
        public Script_ModelDestoryData()
        {

        }
        public override void Start()
        {
            base.Start();
            for (int i = 0; i < mStoryModelDestoryDataList.Count; i++)
            {
                mStoryModelDestoryDataList[i].mIsHaveExecute = false;
            }
        }
        public override void Execute(float time)
        {
            base.Execute(time);
            bool checkEnd = mStoryModelDestoryDataList.Exists(x => x.mIsHaveExecute == false);
            if (checkEnd)
            {
                for (int i = 0, count = mStoryModelDestoryDataList.Count; i < count; i++)
                {
                    // The comparison is strict: an entry at 1.5 is handled on the first call with
                    // a time above 1.5.
                    if (time > mStoryModelDestoryDataList[i].mStartTime && !mStoryModelDestoryDataList[i].mIsHaveExecute)
                    {
                        LogicObjectBase findTmp = LogicObjectManager.Instance.FindObjectFromClientGUID(mStoryModelDestoryDataList[i].mModelGameID);
                        if (findTmp != null)
                        {
                            findTmp.Release();
                        }
                        // Marked even when no object had that id, so a missing object is skipped
                        // rather than searched for again.
                        mStoryModelDestoryDataList[i].mIsHaveExecute = true;
                    }
                }
            }
            else
            {
                // Reached one call after the last entry was handled.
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
            int list_size = mStoryModelDestoryDataList != null ? mStoryModelDestoryDataList.Count : 0;
            string field = string.Format("Count_{0}", list_size);
            writer.WriteLine(field);
            for (int i = 0; i < list_size; i++)
            {
                field = string.Format("mStartTime_{0}|mModelGameID_{1}",
                    mStoryModelDestoryDataList[i].mStartTime, mStoryModelDestoryDataList[i].mModelGameID);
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
                // Count_0 keeps the existing list; a positive count replaces it with a new one.
                if (list_size > 0)
                {
                    mStoryModelDestoryDataList = new List<StoryModelDestoryData>();
                }
                for (int i = 0; i < list_size; i++)
                {
                    StoryModelDestoryData tmp = new StoryModelDestoryData();
                    tableData = reader.ReadLine();
                    fields = tableData.Split('|');
                    for (int j = 0, count = fields.Length; j < count; j++)
                    {
                        string[] items = fields[j].Split('_');
                        if (items[0].Equals("mStartTime"))
                        {
                            tmp.mStartTime = System.Convert.ToSingle(items[1]);
                        }
                        else if (items[0].Equals("mModelGameID"))
                        {
                            tmp.mModelGameID = System.Convert.ToUInt64(items[1]);
                        }
                    }
                    mStoryModelDestoryDataList.Add(tmp);
                }
            }
        }
    }
}
