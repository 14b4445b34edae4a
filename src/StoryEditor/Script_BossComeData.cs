/*
 * Story step that, on its first tick, asks the UI to show the boss-entrance view with the boss's
 * two names and display duration. The base class then ends it on the next tick. Its saved form is
 * the base line followed by one line of its own fields.
 */
using UnityEngine;
using System;

using StoryEditor;
using System.IO;

namespace StoryEditor
{
    /// <summary>
    /// BOSS登场脚本
    /// </summary>
    public class Script_BossComeData : Script_BaseData
    {
        public float mDuraTime;
        public string mBossChineseName = string.Empty;
        public string mBossEnglishName = string.Empty;

        public Script_BossComeData()
        {

        }

        public override void Execute(float time)
        {
            base.Execute(time);
            // Set after base.Execute so the base does not end the step on this same call; the
            // following tick sees the flag and calls End.
            mIsHaveExecute = true;

            LogicNotifyDataBase notifyData = LogicSourceNotifyData.G("StoryBossComeView", mBossChineseName, mBossEnglishName, mDuraTime);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryShowUI, notifyData);
        }

        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            base.Write(writer);

            // Written after the base line, matching the order in which Read consumes them.
            string str = string.Format("mBossChineseName_{0}|mBossEnglishName_{1}|mDuraTime_{2}", this.mBossChineseName, this.mBossEnglishName, this.mDuraTime);
            writer.WriteLine(str);
        }

        public override void Read(StreamReader reader)
        {
            if (reader == null)
            {
                return;
            }

            base.Read(reader);

            string str = reader.ReadLine();

            string[] strArray = str.Split('|');
            for (int i = 0, len = strArray.Length; i < len; i++)
            {
                // Splitting at the first '_' only lets the names contain '_'.
                string[] strArray2 = strArray[i].Split(new char[] { '_' }, 2);
                if (strArray2[0].Equals("mBossChineseName"))
                {
                    this.mBossChineseName = strArray2[1];
                }
                else if (strArray2[0].Equals("mBossEnglishName"))
                {
                    this.mBossEnglishName = strArray2[1];
                }
                else if (strArray2[0].Equals("mDuraTime"))
                {
                    this.mDuraTime = Convert.ToSingle(strArray2[1]);
                }
            }
        }
    }
}
