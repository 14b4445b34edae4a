/*
 * Turns the input manager on or off for one story step, saved as a single line after the base
 * data.
 */
using System.IO;

namespace StoryEditor
{
    public class Script_PlayerClickData : Script_BaseData
    {
        public bool mIsClick = false;

        public override void Execute(float time)
        {
            base.Execute(time);
            
            mIsHaveExecute = true;
            // Input changes only when a local player exists, but the step ends either way.
            if (null != PlayerObject.LocalPlayer)
            {
                if (mIsClick)
                {
                    InputSystem.InputManager.Instance.isEnable = true;
                }
                else
                {
                    InputSystem.InputManager.Instance.isEnable = false;
                }
            }
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);
            // The value is stored under the key mIsLock, not mIsClick, and Read looks for that
            // same key.
            string str = string.Format("mIsLock_{0}", mIsClick);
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
            // The value is the True or False text from bool.ToString; any other key leaves
            // mIsClick as it was.
            if (sArr[0].Equals("mIsLock"))
            {
                mIsClick = System.Convert.ToBoolean(sArr[1]);
            }
        }
    }
}
