/*
 * Chains several registered patrol segments for one object and decides what plays after each one
 * finishes. SetData must run before Start, because Start loads the first segment into the single
 * PatrolPathItem. Update then reloads that same item with the next segment whenever the item's
 * Update returns false. The loop type sets the end behaviour: Once stops, PingPong reverses, and
 * any other value restarts from the first segment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Logic.Other.Patrol
{
    public class PatrolPlayer
    {
        public void Start()
        {
            m_iNowIndex = 0;
            m_item.SetData(m_RunObj, m_ltRuns[m_iNowIndex].PathData, m_ltRuns[m_iNowIndex].Paths, m_ltRuns[m_iNowIndex].EaseType, m_ltRuns[m_iNowIndex].Duration);
            m_item.Start(m_bRevert, m_ltRuns[m_iNowIndex].Delay);
            m_bIsRun = true;
        }
        public void SetData(LogicObjectBase RunObj, EPatrolLoopType loopType, String animName, List<int> pathids)
        {
            m_RunObj = RunObj;
            m_LoopType = loopType;
            for (int i = 0; i < pathids.Count; i++)
            {
                // GetPatrolData gives null for an unregistered id, and that null is added to the
                // list as it is.
                m_ltRuns.Add(PatrolManager.Instance.GetPatrolData(pathids[i]));
            }
        }
        protected LogicObjectBase m_RunObj = null;
        protected EPatrolLoopType m_LoopType = EPatrolLoopType.Loop;
        protected List<PatrolData> m_ltRuns = new List<PatrolData>();
        protected PatrolPathItem m_item = new PatrolPathItem();
        protected int m_iNowIndex = 0;
        protected Boolean m_bRevert = false;
        protected bool m_bIsRun = false;

        public void Update()
        {
            if (!m_bIsRun)
                return;
            if (!m_item.Update())
            {
                int oldindex = m_iNowIndex;
                // m_bRevert both steps the index backwards and plays each segment reversed.
                m_iNowIndex += !m_bRevert ? 1 : -1;
                if (m_iNowIndex >= m_ltRuns.Count || m_iNowIndex < 0)
                {
                    if (m_LoopType == EPatrolLoopType.Once)
                    {
                        m_bIsRun = false;
                        return;
                    }
                    else if (m_LoopType == EPatrolLoopType.PingPong)
                    {
                        if (m_iNowIndex >= m_ltRuns.Count)
                        {
                            m_iNowIndex = m_ltRuns.Count - 1;
                        }
                        else
                        {
                            m_iNowIndex = 0;
                        }
                        // Trace for three segments: after segment 2 plays forward, the index
                        // becomes 3, is clamped back to 2 and equals the old index, so the
                        // direction flips. Segment 2 then plays again reversed, followed by 1 and
                        // 0. At the start the same happens with segment 0.
                        if (oldindex == m_iNowIndex)
                            m_bRevert = !m_bRevert;
                    }
                    else
                    {
                        m_iNowIndex = 0;
                    }
                }
                m_item.SetData(m_RunObj, m_ltRuns[m_iNowIndex].PathData, m_ltRuns[m_iNowIndex].Paths, m_ltRuns[m_iNowIndex].EaseType, m_ltRuns[m_iNowIndex].Duration);
                m_item.Start(m_bRevert, m_ltRuns[m_iNowIndex].Delay);
            }
        }
        public void Release()
        {
            // After Release the item and list are null, so Update must not be called again;
            // PatrolManager.ReleasePatrol removes the player from its run list right after calling
            // this.
            m_RunObj = null;
            if(m_item!=null)
            {
                m_item.Release();
                m_item = null;
            }
            
            if (m_ltRuns != null)
            {
                m_ltRuns.Clear();
                m_ltRuns = null;
            }
            
        }
    }

}
