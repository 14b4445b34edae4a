using UnityEngine;

namespace Skill
{
    /// <summary>
    /// One effect of a server-sent skill show: what to play, where, and when after the show starts.
    /// </summary>
    public class SkillS2CEffectData
    {
        private static SimpleObjectPoll<SkillS2CEffectData> s_pool = new SimpleObjectPoll<SkillS2CEffectData>();

        public float m_startTime = 0;
        public string m_effectPath = string.Empty;
        public float m_duringTime = 0;
        public Vector3 m_postion = Vector3.zero;
        public Vector3 m_forward = Vector3.zero;
        /// <summary>
        /// Set once the effect has been played.
        /// </summary>
        public bool m_bPlayed = false;

        public static SkillS2CEffectData getData()
        {
            return s_pool.GetNode();
        }

        public static void recycleData(SkillS2CEffectData data)
        {
            data.m_startTime = 0;
            data.m_effectPath = string.Empty;
            data.m_duringTime = 0;
            data.m_postion = Vector3.zero;
            data.m_forward = Vector3.zero;
            data.m_bPlayed = false;
            s_pool.RecoverNode(data);
        }
    }
}
