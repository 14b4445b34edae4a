/*
 * Singleton that owns the live ground meshes; it is created on first use and driven by an update
 * callback registered in Init, which must run first. Adding checks the sizes and stamps the begin
 * time. Removing releases rendering at once but defers Destory and pooling to the next update,
 * which then updates the rest.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GroundMesh
{
    public class GroundMeshSystem
    {
        private static GroundMeshSystem s_Instance;
        public static GroundMeshSystem Instance
        {
            get {
                if (s_Instance == null)
                    s_Instance = new GroundMeshSystem();

                return s_Instance;
            }
        }

        GroundMeshObjectPool m_Pool;
        public List<GroundMeshObject> m_List;
        List<GroundMeshObject> m_RemoveList;

        public void Init()
        {
            m_Pool = new GroundMeshObjectPool();
            m_List = new List<GroundMeshObject>();
            m_RemoveList = new List<GroundMeshObject>();

            LogicBaseGlobal.RegisterUpdate(Update, "GroundMeshSystem");
        }
        /// <summary>
        /// 创建GroundMeshObject，
        /// duration 为-1 一直存在
        /// </summary>
        public GroundMeshObject AddGroundMeshObject(string path,float duration, Vector3 Pos, Vector3 forward
            , float width, float height, Vector3 offset
            , uint segmentX = 2,uint segmentY = 2, bool isStatic = true)
        {
            // segmentX and segmentY are unsigned, so this check rejects 0. Any rejection logs a
            // warning and returns null.
            if (width <= 0 || height <= 0 || segmentX <= 0 || segmentY <= 0)
            {
                LogSystem.Instance.LogWarning("AddGroundMeshObject warning : width ,height, segmentX, segmentY <= 0");
                return null;
            }

            GroundMeshObject node = m_Pool.GetNode(true);
            // The begin time and duration are set before SetData; Update later compares Time.time
            // against them.
            node.GData.m_fBeginTime = Time.time;
            node.GData.m_During = duration;

            node.SetData(path, Pos, forward, width, height, offset, segmentX, segmentY, isStatic);

            m_List.Add(node);
            return node;
        }

        public void RemoveGroundMeshObject(GroundMeshObject gmo)
        {
            // Release runs at once, so the mesh disappears right away even though removal from the
            // list waits for Update.
            gmo.Release(); // only Renderer
            if (!m_RemoveList.Contains(gmo))
            {
                m_RemoveList.Add(gmo);
            }
        }

        private void Update()
        {
            for (int i = 0; i < m_RemoveList.Count; ++i)
            {
                int gmoIndex = m_List.IndexOf(m_RemoveList[i]);
                if (gmoIndex >= 0)
                {
                    // Destory has to run before RecoverNode, since Recover leaves the render
                    // object alone and Destory hands it back and nulls it.
                    m_RemoveList[i].Destory();  // all
                    m_List.RemoveAt(gmoIndex);
                    m_Pool.RecoverNode(m_RemoveList[i]);
                }
            }
            m_RemoveList.Clear();

            for (int i = 0; i < m_List.Count; ++i)
            {
                m_List[i].Update();
            }
        }
        public void ClearPool()
        {
            m_Pool.ClearPool();
        }
    }
}
