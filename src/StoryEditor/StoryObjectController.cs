using System.Collections.Generic;
using Effect;

namespace StoryEditor
{
    /// <summary>
    /// Objects a story spawns, kept by story name and GUID so that later steps can find them.
    /// </summary>
    public class StoryObjectController : CoreSingleton<StoryObjectController>
    {
        protected Dictionary<string, List<StoryObjectData>> m_dicStoryObject = new Dictionary<string, List<StoryObjectData>>();

        public StoryObjectController()
        {
        }

        /// <summary>
        /// An object added again under the same GUID replaces the earlier one.
        /// </summary>
        public void AddObject(string storyName, ulong guid, EffectObject obj)
        {
            List<StoryObjectData> list = null;
            if (!m_dicStoryObject.TryGetValue(storyName, out list))
            {
                list = new List<StoryObjectData>();
                m_dicStoryObject.Add(storyName, list);
            }
            StoryObjectData data = list.Find(x => x.GUID == guid);
            if (null == data)
            {
                data = new StoryObjectData();
                data.GUID = guid;
                list.Add(data);
            }
            data.obj = obj;
        }

        public object FindObjectByGUID(string storyName, ulong guid)
        {
            List<StoryObjectData> list = null;
            if (!m_dicStoryObject.TryGetValue(storyName, out list))
                return null;
            StoryObjectData data = list.Find(x => x.GUID == guid);
            return null == data ? null : data.obj;
        }
    }
}
