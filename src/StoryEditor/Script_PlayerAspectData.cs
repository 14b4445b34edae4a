/*
 * Turns the local player to a saved orientation in a single call, stored as one "mAspect|x_y_z"
 * line after the base data.
 */
using System.IO;
using UnityEngine;

namespace StoryEditor
{
    public class Script_PlayerAspectData : Script_BaseData
    {
        public Vector3 mAspect = Vector3.zero;

        public override void Execute(float time)
        {
            base.Execute(time);
            
            mIsHaveExecute = true;
            // With no local player the step still ends, and nothing turns.
            if (null != PlayerObject.LocalPlayer)
            {
                PlayerObject.LocalPlayer.SetRotation(mAspect);
            }
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);
            string str = string.Format("mAspect|{0}_{1}_{2}",mAspect.x, mAspect.y, mAspect.z);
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
            string[] sArr = str.Split('|');
            // A line with any other key leaves mAspect unchanged; "mAspect|0_90_0" gives (0, 90,
            // 0).
            if (sArr[0].Equals("mAspect"))
            {
                string[] posArr = sArr[1].Split('_');
                mAspect = new Vector3(System.Convert.ToSingle(posArr[0]),
                                                 System.Convert.ToSingle(posArr[1]),
                                                 System.Convert.ToSingle(posArr[2]));
            }
        }
    }
}
