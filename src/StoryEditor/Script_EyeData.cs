/*
 * Eye-effect story step: Execute marks itself done, sends a StoryShowUI notification for the eye
 * view carrying the EEyeType value as an int, and ends at once. Write and Read store that single
 * enum as one 'mTypeValue_Name' line after the base data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

namespace StoryEditor
{
    public class Script_EyeData : Script_BaseData
    {
        public EEyeType mTypeValue;

        public Script_EyeData()
        {

        }

        public override void Execute(float time)
        {
            base.Execute(time);
            mIsHaveExecute = true;
            LogicNotifyDataBase data = LogicSourceNotifyData.G("StoryEyeView", (int)mTypeValue);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryShowUI, data);
            End();
        }

        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            base.Write(writer);
            string field = string.Format("mTypeValue_{0}", mTypeValue);
            writer.WriteLine(field);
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
                if (items[0].Equals("mTypeValue"))
                {
                    // Enum.Parse takes the enum name that Write produced, not its number, and
                    // throws if the name is unknown.
                    mTypeValue = (EEyeType)System.Enum.Parse(typeof(EEyeType), items[1]);
                }
            }
        }
    }
}
