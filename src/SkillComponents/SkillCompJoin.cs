/*
 * Tracks whether joining is enabled and which show IDs may join. Init resets only the flag;
 * Recovery clears both the flag and the ID list.
 */
using System.Collections.Generic;

namespace SkillComponents
{
    /// <summary>
    ///     汇合组件
    /// </summary>
    public class SkillCompJoin : SkillCompBase
    {
        public bool EnableJoin = false;
        private List<int> CanJoinShowIDLis = new List<int>();

        public void Init()
        {
            EnableJoin = false;
        }

        public ESkillCompType GetCompType()
        {
            return ESkillCompType.Join;
        }

        /// <summary>
        /// Duplicates are kept, and RemoveJoinShowID drops one copy per call, so an ID added twice
        /// still passes canJoin after a single removal.
        /// </summary>
        public void AddJoinShowID(int showID)
        {
            CanJoinShowIDLis.Add(showID);
        }

        public void RemoveJoinShowID(int showID)
        {
            var idx = CanJoinShowIDLis.IndexOf(showID);
            if (idx >= 0)
            {
                CanJoinShowIDLis.RemoveAt(idx);
            }
        }

        /// <summary>
        /// A linear search that returns true whenever at least one copy of the ID is listed.
        /// </summary>
        public bool canJoin(int showID)
        {
            bool ret = false;
            var idx = CanJoinShowIDLis.IndexOf(showID);
            if (idx >= 0)
            {
                ret = true;
            }
            return ret;
        }

        public bool Update()
        {
            return false;
        }

        public void Recovery()
        {
            EnableJoin = false;
            CanJoinShowIDLis.Clear();
        }
    }
}
