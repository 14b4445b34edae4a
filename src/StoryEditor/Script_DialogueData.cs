/*
 * Holds a dialogue step of a story: a story name, a dialogue type, a spacing time and an ordered
 * list of lines, each with a model table id, text, sound id and delay. Execute sends a StoryShowUI
 * notification to open the dialogue view and ends the step at once. GetDialogue hands out the
 * lines one per call, in list order, and marks the step executed only after the list runs dry.
 * Start clears the per-line flags so a rerun begins from the first line. Write and Read persist
 * the step as '|'-separated key_value lines: a header line, a count line and one line per dialogue
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

namespace StoryEditor
{
    public class Script_DialogueData : Script_BaseData
    {
        public string mStoryName = string.Empty;
        public EDialogueType mEDialogueType;
        public float mSpaceTime = 2f;
        public List<StoryDialogueData> mDialogueList = new List<StoryDialogueData>();

        public Script_DialogueData()
        {

        }

        public override void Start()
        {
            base.Start();
            // Resets each line's flag so GetDialogue starts again from the first entry when the
            // step is replayed.
            for (int i = 0; i < mDialogueList.Count; i++)
            {
                mDialogueList[i].mIsHaveExecute = false;
            }
        }

        public override void Execute(float time)
        {
            base.Execute(time);
            // Arguments are the view name, the dialogue type as an int, the story name, this
            // step's mGUID and the spacing time; the step ends right after the notification rather
            // than waiting for the lines to be read.
            LogicNotifyDataBase data = LogicSourceNotifyData.G("StoryDialogueView",
                (int)mEDialogueType, mStoryName, mGUID, mSpaceTime);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryShowUI, data);
            End();
        }

        public LogicNotifyDataBase GetDialogue()
        {
            // Default result for when no line is left: model id 0, empty text and a trailing 0,
            // where a returned line carries a trailing 1 instead.
            LogicNotifyDataBase ret = LogicSourceNotifyData.G(mStoryName, 0, string.Empty, 0);
            if (mDialogueList.Exists(x => x.mIsHaveExecute == false))
            {
                for (int i = 0; i < mDialogueList.Count; i++)
                {
                    if (!mDialogueList[i].mIsHaveExecute)
                    {
                        // Marked before returning so the next call moves on to the following line.
                        mDialogueList[i].mIsHaveExecute = true;
                        ret = LogicSourceNotifyData.G(mStoryName, mDialogueList[i].mModelTableID, mDialogueList[i].mStrDialogue, 1);
                        // A sound id of 0 means no sound; otherwise the id and delay go out as one
                        // 'id|delay' string, for example '7|0.5'.
                        if (mDialogueList[i].mSoundID != 0)
                        {
                            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StorySound, string.Format("{0}|{1}", mDialogueList[i].mSoundID, mDialogueList[i].mDelay));
                        }
                        break;
                    }
                }
            }
            else
            {
                // Only reached when a call finds every line already taken, so with three lines it
                // is the fourth call that marks the step executed.
                mIsHaveExecute = true;
            }
            return ret;
        }

        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            base.Write(writer);
            // Values are joined by '_' after the key; the story name is read back as everything
            // between its key and the final mSpaceTime field.
            string field = string.Format("mEDialogueType_{0}|mStoryName_{1}|mSpaceTime_{2}", mEDialogueType, mStoryName, mSpaceTime);
            writer.WriteLine(field);

            // A null list is written as Count_0 with no entry lines.
            int list_size = mDialogueList != null ? mDialogueList.Count : 0;
            field = string.Format("Count_{0}", list_size);
            writer.WriteLine(field);
            for (int i = 0; i < list_size; i++)
            {
                // The dialogue text goes last on its line, so the reader takes the rest of the
                // line after its key.
                field = string.Format("mModelTableID_{0}|mSoundID_{1}|mDelay_{2}|mStrDialogue_{3}", mDialogueList[i].mModelTableID, 
                    mDialogueList[i].mSoundID, mDialogueList[i].mDelay, mDialogueList[i].mStrDialogue);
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
            string[] fields = tableData.Split('|');
            for (int i = 0, count = fields.Length; i < count; i++)
            {
                string[] items = fields[i].Split('_');
                if (items[0].Equals("mEDialogueType"))
                {
                    mEDialogueType = (EDialogueType)System.Enum.Parse(typeof(EDialogueType), items[1]);
                }
                else if (items[0].Equals("mStoryName"))
                {
                    // Takes the name as a substring of the whole line so '|' and '_' inside it
                    // survive; for 'mStoryName_a|b|mSpaceTime_2' it yields 'a|b'.
                    int start = tableData.IndexOf("mStoryName_") + "mStoryName_".Length;
                    int end = tableData.LastIndexOf("|mSpaceTime_");
                    mStoryName = end >= start ? tableData.Substring(start, end - start) : tableData.Substring(start);
                    // Skips the extra fields that a '|' inside the name created: 'a|b' splits into
                    // 2 pieces, so i advances by 1 past 'b'.
                    i += mStoryName.Split('|').Length - 1;
                }
                else if (items[0].Equals("mSpaceTime"))
                {
                    mSpaceTime = System.Convert.ToSingle(items[1]);
                }
            }

            tableData = reader.ReadLine();
            fields = tableData.Split('_');
            if (fields[0].Equals("Count"))
            {
                int list_size = System.Convert.ToInt32(fields[1]);
                // With Count_0 the existing list is kept as is; any positive count replaces it
                // with a fresh list that the following lines fill.
                if (list_size > 0)
                {
                    mDialogueList = new List<StoryDialogueData>();
                }
                for (int i = 0; i < list_size; i++)
                {
                    StoryDialogueData tmp = new StoryDialogueData();
                    tableData = reader.ReadLine();
                    fields = tableData.Split('|');
                    for (int j = 0, count = fields.Length; j < count; j++)
                    {
                        string[] items = fields[j].Split('_');
                        if (items[0].Equals("mModelTableID"))
                        {
                            tmp.mModelTableID = System.Convert.ToInt32(items[1]);
                        }
                        else if (items[0].Equals("mSoundID"))
                        {
                            tmp.mSoundID = System.Convert.ToInt32(items[1]);
                        }
                        else if (items[0].Equals("mDelay"))
                        {
                            tmp.mDelay = System.Convert.ToSingle(items[1]);
                        }
                        else if (items[0].Equals("mStrDialogue"))
                        {
                            // The text is everything after its key, so it may contain '|' and '_';
                            // the break stops the loop from parsing pieces of the text as keys.
                            tmp.mStrDialogue = tableData.Substring(tableData.IndexOf("mStrDialogue_") + "mStrDialogue_".Length);
                            break;
                        }
                    }
                    mDialogueList.Add(tmp);
                }
            }
        }
    }
}
