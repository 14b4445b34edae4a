/*
 * Story step that shows a jump view for a story name and jump id, and sends it again with show
 * turned off when a matching command message arrives. Execute sends StoryShowUI with the name, the
 * show flag and mJumpGUID, then ends. While registered through AddMotify, the callback listens for
 * StoryCmdExe messages, and RemoveMotify unregisters it. Write and Read keep the three fields on
 * one line.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

namespace StoryEditor
{
    public class Script_JumpData : Script_BaseData
    {
        public string mStoryName = string.Empty;
        public bool mIsShow = true;
        public int mJumpGUID = 0;
        LogicalMessageNotifyCallback m_OnLogicalMessageNotifyCallback = null;

        public Script_JumpData() :
            base()
        {
            // Built once so AddMotify and RemoveMotify pass the same delegate object to the
            // notifier.
            m_OnLogicalMessageNotifyCallback = new LogicalMessageNotifyCallback(OnLogicalMessageNotifyCallback);
        }

        void OnLogicalMessageNotifyCallback(object value, object attachParam)
        {
            if (value == null)
            {
                return;
            }
            // Expects a 'storyName|jumpId' string such as 'intro|3'; a value that splits into any
            // number of parts other than two is ignored.
            string[] items = (value as string).Split('|');
            if (items == null || items.Length != 2)
            {
                return;
            }
            string msgValue = items[0];
            int jumpValue = 0;
            if (int.TryParse(items[1], out jumpValue))
            {
                // Only a message naming this step's story and jump id reacts, sending the jump
                // view again with show set to false and id 0.
                if (msgValue.Equals(mStoryName) && jumpValue == mJumpGUID)
                {
                    LogicNotifyDataBase newData = LogicSourceNotifyData.G("StoryJumpView", mStoryName, false, 0);
                    LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryShowUI, newData);
                }
            }
        }

        public override void AddMotify()
        {
            base.AddMotify();
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.StoryCmdExe,
                m_OnLogicalMessageNotifyCallback, null);
        }
        public override void RemoveMotify()
        {
            base.RemoveMotify();
            LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StoryCmdExe,
                m_OnLogicalMessageNotifyCallback);
        }

        public override void Execute(float time)
        {
            base.Execute(time);
            mIsHaveExecute = true;
            LogicNotifyDataBase data = LogicSourceNotifyData.G("StoryJumpView", mStoryName, mIsShow, mJumpGUID);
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
            string field = string.Format("mStoryName_{0}|mIsShow_{1}|mJumpGUID_{2}",mStoryName, mIsShow, mJumpGUID);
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
                // Splitting at the first '_' only keeps underscores inside the story name, so
                // 'mStoryName_my_story' reads as 'my_story'.
                string[] items = fields[i].Split(new char[] { '_' }, 2);
                if (items[0].Equals("mStoryName"))
                {
                    mStoryName = items[1];
                }
                else if (items[0].Equals("mIsShow"))
                {
                    // Convert.ToBoolean accepts the 'True'/'False' text that Write produces from a
                    // bool.
                    mIsShow = System.Convert.ToBoolean(items[1]);
                }
                else if (items[0].Equals("mJumpGUID"))
                {
                    mJumpGUID = System.Convert.ToInt32(items[1]);
                }
            }
        }
    }
}
