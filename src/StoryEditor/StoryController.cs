using System.Collections.Generic;

namespace StoryEditor
{
    /// <summary>
    /// Holds the story lines known to the client: their heads (story name and level) and the event
    /// trigger that starts each one, keyed by story name. GameTrrigerManager builds those triggers
    /// when a level loads. The lists are filled from Lua; Init empties them.
    /// </summary>
    public class StoryController : CoreSingleton<StoryController>
    {
        public List<StoryHeadData> mStoryHeadDataList = new List<StoryHeadData>();
        public Dictionary<string, SceneEvectTrrigerData> mStoryEventTrrigerDataDic = new Dictionary<string, SceneEvectTrrigerData>();
        /// <summary>
        /// CreatureRole table id of the model that stands for the player in stories.
        /// </summary>
        public int mPlayerTableID;

        public void Init()
        {
            mStoryHeadDataList.Clear();
            mStoryEventTrrigerDataDic.Clear();
        }
    }
}
