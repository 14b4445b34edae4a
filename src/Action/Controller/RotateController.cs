/*
 * Turns creatures smoothly toward a new horizontal facing over a fixed 0.1 seconds.
 * RotateController keeps one pooled RotateRecordData per creature. SetObjectForward starts a turn,
 * or, if one is already running, snaps to the old target and starts a new turn from there. Init
 * must be called once to hook the completion callback and register Update with the logic loop.
 * Each Update ticks every record, which slerps the creature's forward; a finished record queues
 * itself for removal, and removals are applied after the loop.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Action.Controller
{
    public delegate void RotateComplete(RotateRecordData data);
    public class RotateRecordData
    {
        private static SimpleObjectPoll<RotateRecordData> s_pool = null;
        private static float ROTATE_TIME = 0.1f;
        /// <summary>
        /// A static completion hook shared by every record; RotateController.Init sets it so that a
        /// finished record's creature is queued for removal.
        /// </summary>
        public static RotateComplete m_Complete;
        private CreatureObject m_Co;
        private Vector3 m_StartForward;
        private Vector3 m_EndForward;
        private float m_nowTime;
        private float m_PassTime;
        private float m_Rate;
        private Vector3 m_TempForward;
        private float m_StartTime = 0;
        private float m_Duration = 0;
        public static RotateRecordData GetData(CreatureObject co)
        {
            if (s_pool == null)
            {
                s_pool = new SimpleObjectPoll<RotateRecordData>();
            }
            RotateRecordData data = s_pool.GetNode();
            data.m_Co = co;
            return data;
        }

        public static void Recovery(RotateRecordData o)
        {
            o.ResetData();
            if (s_pool != null)
            {
                s_pool.RecoverNode(o);
            }
        }

        public CreatureObject Co
        {
            get
            {
                return m_Co;
            }
        }

        public void SetStartData(Vector3 vForward)
        {
            // The turn starts from the creature's current facing, and the target's y is zeroed so
            // turns stay horizontal.
            m_StartForward = m_Co.GetForward();
            m_EndForward = vForward;
            m_EndForward.y = 0;

            m_StartTime = Time.time;
            m_Duration = ROTATE_TIME;
        }

        public void SetData(Vector3 vForward)
        {
            // Retargeting mid-turn first jumps to the previous target, so the new slerp starts
            // from that direction rather than from the partly turned one.
            m_Co.SetForward(m_EndForward);

            m_StartForward = m_EndForward;
            m_EndForward = vForward;
            m_EndForward.y = 0;

            m_StartTime = Time.time;
            m_Duration = ROTATE_TIME;
        }

        public void Update()
        {
            m_nowTime = Time.time;
            m_PassTime = m_nowTime - m_StartTime;
            // Once the duration has passed, the exact target is set and completion is reported;
            // RotateController then recycles this record at the end of the same Update pass.
            if (m_PassTime > m_Duration)
            {
                if (m_Co != null)
                {
                    m_Co.SetForward(m_EndForward);
                }
                if (m_Complete != null)
                {
                    m_Complete(this);
                }
                return;
            }
            // Example: 0.05 s into a 0.1 s turn gives a rate of 0.5, which is the midway slerp
            // between the start and end facings.
            m_Rate = m_PassTime / m_Duration;
            m_TempForward = Vector3.Slerp(m_StartForward, m_EndForward, m_Rate);
            if (m_Co != null)
            {
                m_Co.SetForward(m_TempForward);
            }
        }

        public void ResetData()
        {
            m_Co = null;
            m_StartForward = Vector3.zero;
            m_EndForward = Vector3.zero;
            m_StartTime = 0;
            m_Duration = 0;
        }
    }

    public class RotateController
    {
        private static RotateController s_Instance;
        public static RotateController Instance
        {
            get
            {
                if (s_Instance == null) s_Instance = new RotateController();
                return s_Instance;
            }
        }

        private Dictionary<CreatureObject, RotateRecordData> m_RotateData = new Dictionary<CreatureObject, RotateRecordData>();
        private List<CreatureObject> m_RemoveList = new List<CreatureObject>();
        public void Init()
        {
            RotateRecordData.m_Complete = new RotateComplete(OnComplete);
            LogicBaseGlobal.RegisterUpdate(Update, "RotateController");
        }

        private void OnComplete(RotateRecordData data)
        {
            RemoveRotateData(data.Co);
        }

        public void RemoveRotateData(CreatureObject co)
        {
            // Duplicates are skipped so the same creature's record is not recycled twice in one
            // pass.
            if(m_RemoveList.IndexOf(co) < 0)
            {
                m_RemoveList.Add(co);
            }
        }

        public void SetObjectForward(CreatureObject co, Vector3 vForward)
        {
            // Creatures with LockRotate set are not turned at all.
            if (co == null || co.LockRotate)
                return;
            RotateRecordData recordData;
            if (m_RotateData.TryGetValue(co, out recordData))
            {
                recordData.SetData(vForward);
            }
            else
            {
                RotateRecordData ret = RotateRecordData.GetData(co);
                ret.SetStartData(vForward);
                m_RotateData[co] = ret;
            }
        }
        private void Update()
        {
            foreach (KeyValuePair<CreatureObject, RotateRecordData> r in m_RotateData)
            {
                r.Value.Update();
            }

            foreach(var e in m_RemoveList)
            {
                // Removal runs after the update loop because changing a Dictionary while
                // enumerating it throws.
                RotateRecordData.Recovery(m_RotateData[e]);
                m_RotateData.Remove(e);
            }
            m_RemoveList.Clear();
        }
    }
}
