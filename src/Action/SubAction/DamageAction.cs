/*
 * This abstract base serves the ground-moving damage actions. It stores the owner, the end
 * position, the duration and whether the hit is local, and it records the start time and start
 * position in Begin. By default Run ends at once and Cancel always gives way; the subclasses
 * override both. __Type throws, so every pooled subclass has to override it.
 */
using UnityEngine;

namespace Action.SubAction
{
    public abstract class DamageAction : Action.Base.IObjectAction
    {
        #region Property

        public Vector3 ToPos
        {
            get
            {
                return m_vToPos;
            }
        }
        protected CreatureObject m_Owner;
        protected Vector3 m_vToPos = Vector3.zero;
        protected Vector3 m_vStartPos = Vector3.zero;
        protected float m_fDuration = 0.0f;
        protected float m_fBeginTime = 0.0f;
        protected bool m_bisLocal = false;
        /// Iobject Method
        public virtual string __Type { get { throw new System.Exception("Get damage action type error."); } }
        #endregion

        #region Method
        public virtual void Init(CreatureObject owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// time is stored as the duration in seconds. DamageFlyAction later overwrites m_fDuration
        /// with its longer total.
        /// </summary>
        public virtual void SetData(bool isLocal, Vector3 vPos, float time)
        {
            m_bisLocal = isLocal;
            m_vToPos = vPos;
            m_fDuration = time;
        }
        /// <summary>
        /// IObject Method
        /// </summary>
        public virtual void Begin()
        {
            // The start time and position are taken when the action begins, not when it is queued,
            // so movement always starts from where the owner is at that moment.
            m_fBeginTime = Time.time;
            m_vStartPos = m_Owner.GetPosition();
        }

        /// <summary>
        /// IObject Method
        /// Return false 移动协程完毕进入End
        /// </summary>
        /// <returns></returns>
        public virtual bool Run()
        {
            return false;
        }

        /// <summary>
        /// IObject Method
        /// 清理 或者设置
        /// </summary>
        public virtual void End()
        {

        }

        /// <summary>
        /// IObject Method
        /// 释放资源 进入对象池
        /// </summary>
        public virtual void Release()
        {
            // Release and Recover both only drop the owner. Every other field keeps its value
            // until the next SetData.
            m_Owner = null;
        }

        public virtual void Recover()
        {
            m_Owner = null;
        }
        public virtual Action.Base.EActionCancelType Cancel(Action.Base.IObjectAction action)
        {
            return Action.Base.EActionCancelType.Cancel;
        }
        #endregion
    }
}
