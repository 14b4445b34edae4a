/*
 * Plays timed animations on one spawned NPC model during a story step, and saves and loads that
 * step as text lines. Start clears every action's flag. Each later Execute call gets the elapsed
 * story time and fires every pending action whose start time has passed: it finds the model by its
 * client GUID, plays the animation and may send a StorySound message. The mModelGameID setter
 * keeps mModelTableID derived from the game ID. Write emits a header line, a Count line and one
 * line per action, and Read consumes them in that same order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace StoryEditor
{
    /// <summary>
    /// One timed animation for a model, with an optional sound.
    /// </summary>
    public class StoryModelActionData
    {
        /// <summary>
        /// Per-run flag set when the action fires; Start clears it so a replayed step fires the
        /// action again.
        /// </summary>
        public bool mIsHaveExecute = false;
        public float mStartTime = 0f;
        public string mActionName = string.Empty;
        public WrapMode mWrapMode = WrapMode.Once;
        public float mFadeTime = 0f;
        /// <summary>
        /// A sound ID of 0 means the action has no sound; otherwise the ID and mDelay are sent as
        /// "id|delay".
        /// </summary>
        public int mSoundID = 0;
        public float mDelay = 0f;
        public StoryModelActionData()
        {

        }
    }

    /// <summary>
    /// Plays a list of animations on one spawned model as the story time passes its start times.
    /// </summary>
    public class Script_ModelActionData : Script_BaseData
    {
        public int mModelTableID = 0;
        /// <summary>
        /// Assigning this public field directly skips SetModelGameID, so mModelTableID is not
        /// recomputed.
        /// </summary>
        public ulong m_ModelGameID = 0;
        public ulong mModelGameID
        {
            get { return m_ModelGameID; }
            set
            {
                SetModelGameID(value);
            }
        }
        /// <summary>
        /// Each tick scans the whole list, so several actions whose start times fall before the
        /// same tick all fire in that tick, in list order.
        /// </summary>
        public List<StoryModelActionData> mActionList = new List<StoryModelActionData>();
        public Script_ModelActionData()
        {

        }
        /// <summary>
        /// The table ID is derived as the game ID divided by 100000, e.g. 1200003 gives 12; zero
        /// resets it to 0.
        /// </summary>
        public void SetModelGameID(ulong value)
        {
            // Setting the same game ID again does nothing, so a table ID changed elsewhere is not
            // re-derived.
            if (m_ModelGameID != value)
            {
                m_ModelGameID = value;
                if (m_ModelGameID > 0)
                {
                    // Convert.ToInt32 throws OverflowException when the quotient exceeds
                    // int.MaxValue.
                    mModelTableID = System.Convert.ToInt32(m_ModelGameID / 100000);
                }
                else
                {
                    mModelTableID = 0;
                }
            }
        }
        /// <summary>
        /// Resets each action so Execute can run the list again from the first action.
        /// </summary>
        public override void Start()
        {
            base.Start();
            for (int i = 0; i < mActionList.Count; i++)
            {
                mActionList[i].mIsHaveExecute = false;
            }
        }
        public override void Execute(float time)
        {
            base.Execute(time);
            // The step is marked executed only on the call after the last action has fired, not on
            // the same call.
            bool checkEnd = mActionList.Exists(x => x.mIsHaveExecute == false);
            if (checkEnd)
            {
                // The count is captured once, so the loop bound does not change within one tick.
                for (int i = 0, count = mActionList.Count; i < count; i++)
                {
                    // Strictly greater, so an action at time 0 fires on the first tick with time
                    // above 0.
                    if (time > mActionList[i].mStartTime)
                    {
                        if (!mActionList[i].mIsHaveExecute)
                        {
                            // The model is looked up on every firing; if it is missing, the action
                            // is still marked done and its sound still plays.
                            LogicObjectBase npcTmp = LogicObjectManager.Instance.FindObjectFromClientGUID(mModelGameID);
                            if (npcTmp != null)
                            {
                                // The model is made visible before its animation starts.
                                npcTmp.Visible = true;
                                (npcTmp as NpcObject).PlayAnimation(mActionList[i].mActionName,
                                    mActionList[i].mFadeTime, mActionList[i].mWrapMode, false);
                            }
                            if (mActionList[i].mSoundID != 0)
                            {
                                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StorySound, string.Format("{0}|{1}", mActionList[i].mSoundID, mActionList[i].mDelay));
                            }
                            // Marking the action done after it fires keeps later ticks from firing
                            // it again.
                            mActionList[i].mIsHaveExecute = true;
                        }
                    }
                }
            }
            else
            {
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
            // The game ID follows the table ID on this line, so on Read its setter runs last and
            // decides the loaded table ID.
            string field = string.Format("mModelTableID_{0}|mModelGameID_{1}", mModelTableID, mModelGameID);
            writer.WriteLine(field);

            // A null list is written as "Count_0" with no action lines after it.
            int list_size = mActionList != null ? mActionList.Count : 0;
            field = string.Format("Count_{0}", list_size);
            writer.WriteLine(field);
            for (int i = 0; i < list_size; i++)
            {
                field = string.Format("mStartTime_{0}|mActionName_{1}|mFadeTime_{2}|mWrapMode_{3}|mSoundID_{4}|mDelay_{5}",
                    mActionList[i].mStartTime, mActionList[i].mActionName, mActionList[i].mFadeTime, mActionList[i].mWrapMode,
                    mActionList[i].mSoundID, mActionList[i].mDelay);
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
                // Only items[1] is used, which holds the whole value for the numeric keys on this
                // line.
                string[] items = fields[i].Split('_');
                if (items[0].Equals("mModelTableID"))
                {
                    mModelTableID = System.Convert.ToInt32(items[1]);
                }
                else if (items[0].Equals("mModelGameID"))
                {
                    // Going through the setter overwrites the table ID read just before it with
                    // gameID/100000.
                    mModelGameID = System.Convert.ToUInt64(items[1]);
                }
            }

            tableData = reader.ReadLine();
            fields = tableData.Split('_');
            // A missing "Count_" line leaves the action list as it was.
            if (fields[0].Equals("Count"))
            {
                int list_size = System.Convert.ToInt32(fields[1]);
                // A count of 0 keeps the previous list; a positive count replaces it, and each of
                // the next N lines is read as one action.
                if (list_size > 0)
                {
                    mActionList = new List<StoryModelActionData>();
                }
                for (int i = 0; i < list_size; i++)
                {
                    StoryModelActionData tmp = new StoryModelActionData();
                    tableData = reader.ReadLine();
                    fields = tableData.Split('|');
                    for (int j = 0; j < fields.Length; j++)
                    {
                        string[] items = fields[j].Split('_');
                        if (items[0].Equals("mStartTime"))
                        {
                            tmp.mStartTime = System.Convert.ToSingle(items[1]);
                        }
                        else if (items[0].Equals("mActionName"))
                        {
                            // Takes everything after the first '_', so an action name that
                            // contains underscores survives, e.g. "mActionName_run_fast" gives
                            // "run_fast".
                            tmp.mActionName = fields[j].Substring(items[0].Length + 1);
                        }
                        else if (items[0].Equals("mFadeTime"))
                        {
                            tmp.mFadeTime = System.Convert.ToSingle(items[1]);
                        }
                        else if (items[0].Equals("mWrapMode"))
                        {
                            // Write saves the WrapMode by its enum name, which Enum.Parse reads
                            // back; an unknown name throws.
                            tmp.mWrapMode = (WrapMode)System.Enum.Parse(typeof(WrapMode), items[1]);
                        }
                        else if (items[0].Equals("mSoundID"))
                        {
                            tmp.mSoundID = System.Convert.ToInt32(items[1]);
                        }
                        else if (items[0].Equals("mDelay"))
                        {
                            tmp.mDelay = System.Convert.ToSingle(items[1]);
                        }
                    }
                    // Keys missing from the line leave the defaults set in StoryModelActionData.
                    mActionList.Add(tmp);
                }
            }
        }
    }
}
