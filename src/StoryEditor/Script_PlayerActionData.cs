/*
 * Plays a named animation on the local player as a one-shot story step, and saves and loads its
 * settings as two text lines. Execute marks the step done on its first call, whether or not a
 * local player exists. Write emits a position line and then a field line, and Read must consume
 * them in that same order after the base data.
 */
using System.IO;
using UnityEngine;

namespace StoryEditor
{
    /// <summary>
    /// Story step that plays a named animation on the local player.
    /// </summary>
    public class Script_PlayerActionData : Script_BaseData
    {
        /// <summary>
        /// Saved and loaded, but not used by Execute.
        /// </summary>
        public Vector3 mPos = Vector3.zero;

        public string mActionName = string.Empty;

        public float mFadeTime = 0;

        public WrapMode mWrapMode = WrapMode.Once;

        public override void Execute(float time)
        {
            base.Execute(time);
            
            // The step ends after this single call, so the animation is started once and the story
            // does not wait for it to finish.
            mIsHaveExecute = true;

            if (null != PlayerObject.LocalPlayer)
            {
                PlayerObject.LocalPlayer.PlayAnimation(mActionName, mFadeTime, mWrapMode);
            }
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);
            string str = string.Empty;
            // This line puts '|' between the name and the value and '_' between the coordinates,
            // unlike the field line below.
            str = string.Format("mPos|{0}_{1}_{2}",
                                mPos.x, mPos.y, mPos.z);
            writer.WriteLine(str);
            // Fields use name_value; the value is everything after the first '_'.
            str = string.Format("mActionName_{0}|mFadeTime_{1}|mWrapMode_{2}",mActionName,mFadeTime,mWrapMode);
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
            // If the first line does not begin with mPos, mPos keeps its current value.
            if (sArr[0].Equals("mPos"))
            {
                string[] posArr = sArr[1].Split('_');
                Vector3 v = new Vector3(System.Convert.ToSingle(posArr[0]),
                                        System.Convert.ToSingle(posArr[1]),
                                        System.Convert.ToSingle(posArr[2]));
                mPos = v;
            }

            str = reader.ReadLine();
            sArr = str.Split('|');
            for (int i = 0, imax = sArr.Length; i < imax; ++i)
            {
                // For example, the field "mActionName_run_fast" gives "run_fast".
                string[] sArrSub = sArr[i].Split(new char[] { '_' }, 2);
                if (sArrSub[0].Equals("mActionName"))
                {
                    mActionName = sArrSub[1];
                }
                else if (sArrSub[0].Equals("mFadeTime"))
                {
                    mFadeTime = System.Convert.ToSingle(sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mWrapMode"))
                {
                    // WrapMode is written by its enum name, so Enum.Parse restores it from that
                    // same name.
                    mWrapMode = (WrapMode)System.Enum.Parse(typeof(WrapMode), sArrSub[1]);
                }
            }
        }
    }
}
