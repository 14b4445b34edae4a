/*
 * Sends a StoryAutoTask message carrying the mIsAuto flag in a single call, saved as
 * "mIsAuto_True" or "mIsAuto_False".
 */
using System.IO;
using UnityEngine;

namespace StoryEditor
{
    public class Script_PlayerAutoTaskData : Script_BaseData
    {
        public bool mIsAuto = false;

        public override void Execute(float time)
        {
            base.Execute(time);
            
            mIsHaveExecute = true;

            // Convert.ToInt32 sends 1 for true and 0 for false.
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryAutoTask, System.Convert.ToInt32(mIsAuto));
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);
            string str = string.Format("mIsAuto_{0}", mIsAuto);
            writer.WriteLine(str);
        }

        public override void Read(StreamReader reader)
        {
            if (null == reader)
            {
                return;
            }
            base.Read(reader);
            string str = reader.ReadLine();
            string[] sArr = str.Split('_');
            // A line with any other key leaves mIsAuto unchanged.
            if (sArr[0].Equals("mIsAuto"))
            {
                mIsAuto = System.Convert.ToBoolean(sArr[1]);
            }
        }
    }
}
