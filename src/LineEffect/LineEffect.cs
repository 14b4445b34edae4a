/*
 * Draws line effects that grow from a releaser toward a target and then fade out. LineSystem is a
 * lazily created singleton whose Init builds the pool and lists and registers its Update for
 * per-frame calls. LaunchLine checks its inputs, takes a LineFollowObject from LinePool,
 * configures it through SetData and adds it to the active list. Each frame, LineSystem.Update
 * first returns to the pool every node queued by RemoveAmmo, then runs Update on the rest. A
 * node's Releaser releases its effects and queues the node, so pooling happens on the following
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Effect;
using MountPoint;

namespace LineEffect
{
    /// <summary>
    /// Its Update does nothing, so its effects stay as created until Releaser or Disappearance is
    /// called.
    /// </summary>
    public class LineFixedObject : LineObject
    {
        public override void Update()
        {
        }
    }

    public class LineFollowObject : LineObject
    {
        protected LogicObjectBase m_target = null;
        protected string m_iHitMountName;
        private Vector3 m_vStart = Vector3.zero;
        private Vector3 m_vEnd = Vector3.zero;


        /// <summary>
        /// Length of the fade phase, counted from the moment Disappearance runs; 0 makes
        /// Disappearance release at once.
        /// </summary>
        private float m_fDisDuringTime = 0f;
        private bool m_bIsDis = false;
        private float m_fDisStartTime = 0f;

        private float m_endOffest = 0f;  // 目标偏移量

        private bool m_isReachTarget = false;

        /// <summary>
        /// -1 means "not captured yet"; the prefab's original LineRenderer widths are stored here
        /// once and every later scaling uses them, so the scaling does not compound.
        /// </summary>
        private float lineStarWidth = -1f;
        private float lineEndWidth = -1f;
        
        /// <summary>
        /// Start and end come from named mount points when the releaser or target has a rendered
        /// object; the passed points are used only as a fallback.
        /// </summary>
        public void SetData(LogicObjectBase releaser, Vector3 startPoint, LogicObjectBase target, Vector3 endPoint, float fSpeed, string sLaunchEffectName, string sEffectName, string sHitEffectName, string sStartMountName, string sHitMountName, float fDuringTime, float DisTime = 0f, float endOffest = 0f)
        {
            base.SetData(releaser, fSpeed, sLaunchEffectName, sEffectName, sHitEffectName, sStartMountName, fDuringTime);
            m_target = target;
            m_iHitMountName = sHitMountName;
            m_fDisDuringTime = DisTime;

            // With no line effect there is nothing to draw; the node is queued for removal here,
            // LaunchLine still adds it to the active list, and the next LineSystem.Update recovers
            // it.
            if (string.IsNullOrEmpty(sEffectName))
            {
                Releaser();
                return;
            }

            if (m_releaser != null && m_releaser.RenderGameObject != null)
            {
                m_vStart = MountPointManager.Instance.GetMountPointPosByName(m_releaser, sStartMountName);
            }
            else
            {
                m_vStart = startPoint;
            }

            m_endOffest = endOffest;

            if (m_target != null && m_target.RenderGameObject != null)
            {
                m_vEnd = MountPointManager.Instance.GetMountPointPosByName(m_target, sHitMountName);
            }
            else
            {
                m_vEnd = endPoint;
            }

            // Example: start (0,0,0), end (10,0,0), offset 2 gives end (12,0,0); a negative offset
            // pulls the end back toward the start.
            if (m_endOffest != 0f)
            {
                // 终点 向 起点延展一段 m_endOffest 
                m_vEnd += (m_vEnd - m_vStart).normalized * m_endOffest;
            }
            // 播放特效
            m_eEffect = EffectController.Instance.PlayEffect2(m_sEffectName, m_vStart, m_vEnd - m_vStart, -1);
            // A failed effect play leaves no line to drive, so the node is released right away.
            if (m_eEffect == null)
            {
                Releaser();
                return;
            }

            m_isReachTarget = false;
            // The growing head starts at the start point; m_starTime set below is the clock for
            // growth, width ramp and lifetime.
            temPos = m_vStart;
            m_eEffect.Position = m_vStart;

            m_eLaunchEffect = EffectController.Instance.PlayEffect2(m_sLaunchEffectName, m_vStart, m_vEnd - m_vStart, -1);

            // 记录起始时间
            m_starTime = Time.time;

            m_bIsDis = false;
        }

        /// <summary>
        /// Scratch values reused every frame.
        /// </summary>
        private float strtPassTime = 0f;
        private float tempRate1;
        Vector3 temPos = new Vector3();
        Vector3 temForward = new Vector3();
        public override void Update()
        {
            // Hard lifetime cap measured from launch. Example: duration 1.0 and fade 0.5 release
            // the node once 1.5 s have passed, even if Disappearance was never reached.
            if (Time.time - m_starTime > m_fDuringTime + m_fDisDuringTime)
            {
                Releaser();
                return;
            }

            if (m_bIsDis)
            {
                // During the fade, the line width shrinks linearly over a fixed 0.2 s no matter
                // how long the fade phase lasts. Example: 0.1 s in gives rate 0.5, so widths are
                // halved. After 0.2 s the main effect is released, and the launch and hit effects
                // are kept until the fade phase ends.
                disPassTime = Time.time - m_fDisStartTime;
                if (disPassTime > m_fDisDuringTime)
                {
                    Releaser();
                    return;
                }
                else
                {
                    disPassRate = disPassTime / 0.2f;
                    if (disPassRate > 1f)
                    {
                        disPassRate = 1f;

                        if (m_eEffect != null)
                        {
                            m_eEffect.Release();
                            m_eEffect = null;
                        }

                    }

                    if (m_eEffect != null && m_eEffect.RenderGameObject != null)
                    {
                        lr = m_eEffect.RenderGameObject.GetComponentInChildren<LineRenderer>();
                        if (lr != null)
                        {
                            if (lineStarWidth < 0f)
                            {
                                lineStarWidth = lr.startWidth;
                            }
                            if (lineEndWidth < 0f)
                            {
                                lineEndWidth = lr.endWidth;
                            }
                            tempStarWidth = lineStarWidth * (1f - disPassRate);
                            tempEndWidth = lineEndWidth * (1f - disPassRate);

                            lr.startWidth = tempStarWidth;
                            lr.endWidth = tempEndWidth;
                        }
                    }
                    // Returning here keeps the line from moving or re-widening while it fades.
                    return;
                }
            }

            // When the active duration ends, the node enters the fade phase, and from the next
            // frame on the branch above takes over.
            if (Time.time - m_starTime > m_fDuringTime)
            {
                Disappearance();
                return;
            }
            // The start point follows the releaser's mount point each frame; if the releaser loses
            // its render object, the last known start is kept.
            if (m_releaser != null && m_releaser.RenderGameObject != null)
            {
                m_vStart = MountPointManager.Instance.GetMountPointPosByName(m_releaser, m_sStartMountName);
            }

            if (m_eLaunchEffect != null && m_eLaunchEffect.RenderGameObject != null)
            {
                m_eLaunchEffect.Position = m_vStart;
            }

            if (m_target != null && m_target.RenderGameObject != null)
            {
                m_vEnd = MountPointManager.Instance.GetMountPointPosByName(m_target, m_iHitMountName);
            }

            // Only an end refetched above takes the offset again; a fixed end already has it.
            if (m_endOffest != 0f && m_target != null && m_target.RenderGameObject != null)
            {
                // 终点 向 起点延展一段 m_endOffest 
                m_vEnd += (m_vEnd - m_vStart).normalized * m_endOffest;
            }

            // The hit effect is created at the start point further down and is moved onto the end
            // point here on later frames.
            if (m_HitEffect != null && m_HitEffect.RenderGameObject != null)
            {
                m_HitEffect.Position = m_vEnd;
            }

            // Width ramps up linearly over the first 0.5 s: at 0.25 s the widths are half their
            // original values, and from 0.5 s they are full.
            strtPassTime = Time.time - m_starTime;
            tempRate1 = 1f;
            if (strtPassTime > 0f && strtPassTime < 0.5f)
            {
                tempRate1 = strtPassTime / 0.5f;
            }

            if (!m_isReachTarget)
            {
                temForward = m_vEnd - m_vStart;
                // Head position = start + elapsed × speed along start→end, recomputed from the
                // current start, so it moves with the releaser.
                temPos = strtPassTime * m_fSpeed * temForward.normalized + m_vStart;

                // An angle over 90° between start→head and head→end means the head has passed the
                // end. Example: start 0, end 10, speed 20, t 0.6 puts the head at 12; head→end
                // points backward (180°), so the head snaps to the end and the hit effect plays
                // once.
                if (Vector3.Angle(temPos - m_vStart, m_vEnd - temPos) > 90f)
                {
                    temPos = m_vEnd;

                    m_isReachTarget = true;

                    m_HitEffect = EffectController.Instance.PlayEffect2(m_sHitEffectName, m_vStart, m_vEnd - m_vStart, -1);
                }
            }
            else
            {
                temPos = m_vEnd;
            }

            if (m_eEffect != null && m_eEffect.RenderGameObject != null)
            {
                // The effect is expected to contain a LineRenderer whose points 0 and 1 are set to
                // start and head; without one, only the launch and hit effects move.
                lr = m_eEffect.RenderGameObject.GetComponentInChildren<LineRenderer>();
                if (lr != null)
                {
                    lr.SetPosition(0, m_vStart);
                    lr.SetPosition(1, temPos);

                    if (lineStarWidth < 0f)
                    {
                        lineStarWidth = lr.startWidth;
                    }
                    if (lineEndWidth < 0f)
                    {
                        lineEndWidth = lr.endWidth;
                    }
                    this.tempStarWidth = lineStarWidth * tempRate1;
                    this.tempEndWidth = lineEndWidth * tempRate1;
                    lr.startWidth = tempStarWidth;
                    lr.endWidth = tempEndWidth;
                }
            }
        }

        private LineRenderer lr;
        private float disPassTime;
        private float disPassRate;
        private float tempStarWidth;
        private float tempEndWidth;
        /// <summary>
        /// A second call returns at once because m_bIsDis is already set. It is reached either from
        /// Update when the duration ends or from outside at any time, and the fade clock starts
        /// now.
        /// </summary>
        public override void Disappearance()
        {
            if (m_bIsDis)
                return;

            m_fDisStartTime = Time.time;
            m_bIsDis = true;

            if(m_fDisDuringTime == 0f)
            {
                Releaser();
                return;
            }

            // A loaded launch effect only has its particles stopped, so emitted particles can
            // finish; Releaser removes it when the fade ends.
            if (m_eLaunchEffect != null)
            {
                // 只要还在加载中，释放是不起作用的。不加这样的逻辑容易引起异常现象
                // 策划要求：加载中就释放，加载出来就显示，然后删除 
                if (m_eLaunchEffect.MData.IsLoaded)
                {
                    StopParticleSystem(m_eLaunchEffect.RenderGameObject);
                }
                else
                {
                    m_eLaunchEffect.Release();
                    m_eLaunchEffect = null;
                }
            }

            if (m_HitEffect != null)
            {
                // 只要还在加载中，释放是不起作用的。不加这样的逻辑容易引起异常现象
                // 策划要求：加载中就释放，加载出来就显示，然后删除 
                if(m_HitEffect.MData.IsLoaded)
                {
                    StopParticleSystem(m_HitEffect.RenderGameObject);
                }
                else
                {
                    m_HitEffect.Release();
                    m_HitEffect = null;
                }
            }
        }

        /// <summary>
        /// Stops each active ParticleSystem under go; GetComponentsInChildren without
        /// includeInactive skips inactive children.
        /// </summary>
        private void StopParticleSystem(GameObject go)
        {
            if (go == null)
                return;

            ParticleSystem[] pss = go.GetComponentsInChildren<ParticleSystem>();
            if (pss != null && pss.Length > 0)
            {
                for (int i = 0; i < pss.Length; i++)
                {
                    pss[i].Stop();
                }
            }
        }

        /// <summary>
        /// Widths go back to the -1 sentinel so the next use captures the widths of its own prefab.
        /// Positions, offset and fade time are not cleared here, because SetData sets them again.
        /// </summary>
        public override void Recover()
        {
            base.Recover();
            m_iHitMountName = string.Empty;
            m_target = null;

            temPos = Vector3.zero;
            temForward = Vector3.zero;

            m_isReachTarget = false;
            m_bIsDis = false;
            m_fDisStartTime = 0f;
            lr = null;
            lineStarWidth = lineEndWidth = -1f;
        }
    }


    /// <summary>
    /// Shared base for pooled lines: it holds the releaser, timing and the three effect handles.
    /// Releaser is the one exit path, and it ends by queuing the node with LineSystem.
    /// </summary>
    public abstract class LineObject
    {
        protected LogicObjectBase m_releaser = null;

        protected float m_fSpeed = 0f;
        protected string m_sLaunchEffectName = "";
        protected string m_sEffectName = "";
        protected string m_sHitEffectName = "";
        protected string m_sStartMountName = string.Empty;
        protected float m_fDuringTime = 0f;

        protected float m_starTime;

        protected EffectObject m_eLaunchEffect;
        protected EffectObject m_eEffect;
        protected EffectObject m_HitEffect;
        public abstract void Update();

        public virtual void SetData(LogicObjectBase releaser, float fSpeed, string sLaunchEffectName, string sEffectName, string sHitEffectName, string sStartMountName, float fDuringTime)
        {
            m_releaser = releaser;
            m_fSpeed = fSpeed;
            m_sLaunchEffectName = sLaunchEffectName;
            m_sEffectName = sEffectName;
            m_sHitEffectName = sHitEffectName;
            m_sStartMountName = sStartMountName;
            m_fDuringTime = fDuringTime;
        }

        public virtual void Recover()
        {
            m_starTime = 0f;
            m_releaser = null;
            m_fSpeed = 0f;
            m_sStartMountName = string.Empty;
            m_fDuringTime = 0f;
            m_sLaunchEffectName = string.Empty;
            m_eLaunchEffect = null;
            m_eEffect = null;
            m_sEffectName = string.Empty;
            m_HitEffect = null;
            m_sHitEffectName = string.Empty;
        }

        public virtual void Disappearance()
        {
            Releaser();
        }

        /// <summary>
        /// Can run more than once per node: the handles are nulled after release and RemoveAmmo
        /// ignores duplicates.
        /// </summary>
        public virtual void Releaser()
        {
            if (m_eLaunchEffect != null)
            {
                m_eLaunchEffect.Release();
            }
            m_eLaunchEffect = null;
            if (m_eEffect != null)
            {
                m_eEffect.Release();
            }
            m_eEffect = null;
            if (m_HitEffect != null)
            {
                m_HitEffect.Release();
            }
            m_HitEffect = null;
            LineSystem.Instance.RemoveAmmo(this);
        }
    }

    /// <summary>
    /// Keeps a separate pool for each line type; nodes are reset through Recover before they are
    /// returned.
    /// </summary>
    public class LinePool
    {
        public enum ELineType
        {
            Follow   = 0,
            Fixed    = 1
        }

        private SimpleObjectPoll<LineFollowObject> m_FollowPool;
        private SimpleObjectPoll<LineFixedObject> m_FixedPool;

        public LinePool()
        {
            m_FollowPool = new SimpleObjectPoll<LineFollowObject>();
            m_FixedPool = new SimpleObjectPoll<LineFixedObject>();
        }

        /// <summary>
        /// An enum value other than Follow or Fixed returns null.
        /// </summary>
        public LineObject GetNode(ELineType type)
        {
            LineObject node = null;
            if (type == ELineType.Follow)
            {
                node = m_FollowPool.GetNode();
            }
            else if (type == ELineType.Fixed)
            {
                node = m_FixedPool.GetNode();
            }
            return node;
        }

        /// <summary>
        /// Recover runs before the type check, so a node of neither type is reset but not pooled.
        /// </summary>
        public void RecoverNode(LineObject node)
        {
            node.Recover();
            if (node is LineFixedObject)
            {
                m_FixedPool.RecoverNode(node as LineFixedObject);
            }
            else if (node is LineFollowObject)
            {
                m_FollowPool.RecoverNode(node as LineFollowObject);
            }
        }

        public void ClearPool() {
            m_FollowPool.Clear();
            m_FixedPool.Clear();
        }
    }

    public class LineSystem
    {
        private static LineSystem s_Instance;

        private LinePool m_Pool;

        private List<LineObject> m_List;
        private List<LineObject> m_RemoveList;
        public static LineSystem Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new LineSystem();
                return s_Instance;
            }
        }

        /// <summary>
        /// Must run before LaunchLine, RemoveAmmo, Update or ClearPool, because they use the pool
        /// and lists created here.
        /// </summary>
        public void Init()
        {
            m_Pool = new LinePool();
            m_List = new List<LineObject>();
            m_RemoveList = new List<LineObject>();

            LogicBaseGlobal.RegisterUpdate(Update, "LineSystem");
        }

        /// <summary>
        /// Vector3.zero counts as "no point", so a missing releaser with a start at the origin is
        /// rejected; the same holds for a missing target with an end at the origin. A speed of zero
        /// or less also returns null, and every accepted launch uses the Follow type.
        /// </summary>
        public LineObject LaunchLine(LogicObjectBase releaser, Vector3 startPoint, LogicObjectBase target, Vector3 endPoint, float fSpeed, string sLaunchEffectName, string sEffectName, string sHitEffectName, string sStartMountName, string sHitMountName, float fDuringTime, float DisTime = 0f, float endOffset = 0f)
        {

            // 如果释放者为空，起点无效直接结束
            if (releaser == null && startPoint == Vector3.zero)
            {
                return null;
            }
            // 如果目标为空，终点无效直接结束
            if (target == null && endPoint == Vector3.zero)
            {
                return null;
            }
            // 速度太慢直接结束
            if (fSpeed <= 0f)
            {
                return null;
            }
            LineFollowObject node = m_Pool.GetNode(LinePool.ELineType.Follow) as LineFollowObject;
            node.SetData(releaser, startPoint, target, endPoint, fSpeed, sLaunchEffectName, sEffectName, sHitEffectName, sStartMountName, sHitMountName, fDuringTime, DisTime, endOffset);
            m_List.Add(node);
            return node;
        }

        /// <summary>
        /// Removal is deferred because Releaser is often called from inside a node's Update while
        /// Update below is looping over m_List; removing from the list there would shift indices
        /// during that loop.
        /// </summary>
        public void RemoveAmmo(LineObject line)
        {
            if (m_RemoveList.Contains(line) == false)
                m_RemoveList.Add(line);
        }

        /// <summary>
        /// Removals run first, so a node released during this frame's loop is pooled on the next
        /// frame. A queued node that is not in the active list is skipped and not pooled.
        /// </summary>
        private void Update()
        {
            //删除需要删除的节点
            for (int i = 0; i < m_RemoveList.Count; i++)
            {
                //这里要保证一定能找到，所以请确保逻辑正确
                int nIdx = m_List.IndexOf(m_RemoveList[i]);

                if (nIdx < 0)
                    continue;

                m_List.RemoveAt(nIdx);

                m_Pool.RecoverNode(m_RemoveList[i]);
            }
            m_RemoveList.Clear();

            // 更新剩下的节点
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].Update();
            }
        }

        /// <summary>
        /// 词条对象池，方便在切换大场景时 删除词条
        /// </summary>
        public void ClearPool()
        {
            m_Pool.ClearPool();
        }
    }
}
