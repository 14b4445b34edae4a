/*
 * Keeps the live halos in a singleton that is created on first use. Halos come from a pool and are
 * updated from a callback registered in Init. Removal is queued and carried out at the start of
 * the next update, before the remaining halos move. Init has to run before any other member, since
 * it creates the pool and both lists.
 */
using System.Collections.Generic;
using UnityEngine;
using FootHalo;

namespace FootHalo
{

    public class FootHaloSystem
    {
        private static FootHaloSystem s_Instance;
        public static FootHaloSystem Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new FootHaloSystem();

                return s_Instance;
            }
        }

        FootHaloPool m_Pool;
        List<FootHaloObject> m_List;
        List<FootHaloObject> m_RemoveList;
        public void Init()
        {
            m_Pool = new FootHaloPool();
            m_List = new List<FootHaloObject>();
            m_RemoveList = new List<FootHaloObject>();

            LogicBaseGlobal.RegisterUpdate(Update, "FootHaloSystem");
        }

        /// <summary>
        /// Returns null without touching the pool when there is no target. With the defaults, a
        /// halo uses a 5 by 5 grid (36 vertices), hugs the ground, ignores the target's rotation
        /// and floats 0.1 above it.
        /// </summary>
        public FootHaloObject AddFootHalo(LogicObjectBase target, string path, 
            float width, float height, float yOffset = 0.1f,bool isRotBytarget = false, 
            bool isAlawysOnGround = true,uint segmentX = 5, uint segmentY = 5)
        {
            if (target == null)
                return null;

            FootHaloObject halo = m_Pool.GetNode();
            halo.SetData(target, path, width, height, segmentX, segmentY,yOffset, isRotBytarget, isAlawysOnGround);
            m_List.Add(halo);

            return halo;
        }

        public FootHaloObject AddFootHalo(LogicObjectBase target, string[] paths,
            float width, float height, float yOffset = 0.1f, bool isRotBytarget = false,
            bool isAlawysOnGround = true, uint segmentX = 5, uint segmentY = 5)
        {
            if (target == null)
                return null;

            FootHaloObject halo = m_Pool.GetNode();
            halo.SetData(target, paths, width, height, segmentX, segmentY, yOffset, isRotBytarget, isAlawysOnGround);
            m_List.Add(halo);

            return halo;
        }

        /// <summary>
        /// Only queues the halo for the next update; a halo queued twice is listed once.
        /// </summary>
        public void RemoveHalo(FootHaloObject halo)
        {
            if (!m_RemoveList.Contains(halo))
            {
                m_RemoveList.Add(halo);
            }
        }

        private void Update()
        {
            // Queued halos that are not in the live list leave the queue without being recovered.
            for (int i = 0; i < m_RemoveList.Count; ++i)
            {
                int haloIndex = m_List.IndexOf(m_RemoveList[i]);
                if (haloIndex >= 0)
                {
                    // Recover destroys the halo's GameObjects and resets its data before it
                    // returns to the pool.
                    m_List.RemoveAt(haloIndex);
                    m_Pool.RecoverNode(m_RemoveList[i]);
                }
            }
            m_RemoveList.Clear();

            for (int i = 0; i < m_List.Count; ++i)
            {
                m_List[i].Update();
            }
        }
    }
}
