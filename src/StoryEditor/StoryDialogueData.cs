/*
 * Holds one dialogue entry's fields (model table id, text, sound id, delay and an executed flag)
 * with no behavior.
 */
using StoryEditor;

namespace StoryEditor
{
    /// <summary>
    /// 剧情对话数据
    /// </summary>
    public class StoryDialogueData
    {
        public bool mIsHaveExecute = false;
        public int mModelTableID;
        public string mStrDialogue = string.Empty;
        public int mSoundID;
        public float mDelay = 0;
    }

}
