using System.Collections.Generic;
using UnityEngine;

namespace Skill
{
    /// <summary>
    /// A server-sent skill show: its effects play one by one at their times after m_startTime.
    /// </summary>
    public class SkillS2CEffect
    {
        private static SimpleObjectPoll<SkillS2CEffect> s_pool = new SimpleObjectPoll<SkillS2CEffect>();

        public float m_startTime = 0;
        public List<SkillS2CEffectData> m_dataList = new List<SkillS2CEffectData>();

        public static SkillS2CEffect getEffect()
        {
            return s_pool.GetNode();
        }

        /// <summary>
        /// Gives the effect and its data back to their pools; effects already playing run on.
        /// </summary>
        public static void recycleEffect(SkillS2CEffect effect)
        {
            if (effect == null)
                return;
            for (int i = 0; i < effect.m_dataList.Count; i++)
                SkillS2CEffectData.recycleData(effect.m_dataList[i]);
            effect.m_dataList.Clear();
            effect.m_startTime = 0;
            s_pool.RecoverNode(effect);
        }

        /// <summary>
        /// Plays the effects whose time has come; true once all have been played.
        /// </summary>
        public bool update()
        {
            float passTime = Time.time - m_startTime;
            bool finished = true;
            for (int i = 0; i < m_dataList.Count; i++)
            {
                SkillS2CEffectData data = m_dataList[i];
                if (data.m_bPlayed)
                    continue;
                if (passTime < data.m_startTime)
                {
                    finished = false;
                    continue;
                }
                data.m_bPlayed = true;
                Effect.EffectController.Instance.PlayEffect2(data.m_effectPath, data.m_postion, data.m_forward, data.m_duringTime);
            }
            return finished;
        }
    }
}
