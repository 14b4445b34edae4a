/*
 * Hands out pooled PathPlayer objects bound to a GameObject and updates the running ones on each
 * tick. RegisterPath takes a player from the pool and tracks it, while RemovePath only marks it.
 * The next Update first resets the marked players and returns them to the pool, then updates the
 * rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Logic.Others.Path
{
    public class PathManager
    {
        private static PathManager s_Instance = null;
        public static PathManager Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new PathManager();
                return s_Instance;
            }
        }
        protected SimpleObjectPoll<PathPlayer> m_pool = new SimpleObjectPoll<PathPlayer>();
        protected List<PathPlayer> m_ltRunList = new List<PathPlayer>();
        protected List<PathPlayer> m_ltRemoves = new List<PathPlayer>();
        public void Init()
        {
            LogicBaseGlobal.RegisterUpdate(Update, "PatrolManager");
        }
        public void ClearPool()
        {
            m_pool.Clear();
            // Shrinks both lists' backing arrays to their current counts after the pool is
            // cleared.
            m_ltRunList.Capacity = m_ltRunList.Count;
            m_ltRemoves.Capacity = m_ltRemoves.Count;
        }

        public PathPlayer RegisterPath(GameObject RunObject)
        {
            if (RunObject == null)
                return null;
            PathPlayer player = m_pool.GetNode();
            player.SetBindObject(RunObject);
            player.CanDestory = true;
            m_ltRunList.Add(player);
            return player;
        }
        public void RemovePath(PathPlayer player)
        {
            if (player == null)
                return;
            // Queues each player once, and only while CanDestory is true. CheckRemove sets it to
            // false, so a recycled player is ignored until RegisterPath hands it out again.
            if (!m_ltRemoves.Contains(player) && player.CanDestory)
            {
                m_ltRemoves.Add(player);
            }
        }
        protected void CheckRemove()
        {
            for(int i = 0;i < m_ltRemoves.Count;i++)
            {
                m_ltRunList.Remove(m_ltRemoves[i]);
                m_ltRemoves[i].Destory();
                m_ltRemoves[i].CanDestory = false;
                m_pool.RecoverNode(m_ltRemoves[i]);
            }
            m_ltRemoves.Clear();
        }
        void Update()
        {
            // Removals happen here rather than in RemovePath, so a call made during a player's
            // Update, such as from its completion callback, does not change m_ltRunList while it
            // is being looped over.
            CheckRemove();
            for (int i = 0; i< m_ltRunList.Count; i++)
            {
                m_ltRunList[i].Update();
            }
        }
    }
}
