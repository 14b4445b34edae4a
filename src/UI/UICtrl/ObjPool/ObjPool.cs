/*
 * Reuses objects through stacks of free instances capped at a count. ObjCon keeps the stack and
 * the cap, and ObjPool resets each returned IRecyclable through ResetData. ObjTypePool keeps one
 * ObjPool per runtime type, so callers can fetch and return several subclasses through one base
 * type. ClearPool empties the free stacks and sets the cap to zero, so nothing returned afterwards
 * is kept until RecoverPool restores the cap.
 */
using System;
using System.Collections.Generic;

namespace UI.UICtrl.ObjPool
{
    public class ObjCon<T> where T : new()
    {
        /// <summary>
        /// Holds only free objects; objects handed out are not tracked, so the pool does not know
        /// how many are in use.
        /// </summary>
        protected Stack<T> m_freeObjs = new Stack<T>();
        protected int m_maxCount = 0;
        /// <summary>
        /// The cap actually applied: equal to m_maxCount normally, and 0 between ClearPool and
        /// RecoverPool.
        /// </summary>
        protected int m_curMaxCount = 0;

        public ObjCon(int maxObjCount = 128)
        {
            m_maxCount = maxObjCount;
            m_curMaxCount = m_maxCount;
        }

        /// <summary>
        /// 空闲数量
        /// </summary>
        public virtual int count { get { return m_freeObjs.Count; } }
        public virtual int maxCount { get { return m_maxCount; } }
        public virtual int curMaxCount { get { return m_curMaxCount; } }

        /// <summary>
        /// Pops the most recently returned object, or builds a new one when the stack is empty, so
        /// a request is never refused for lack of free objects.
        /// </summary>
        public virtual T GetObj()
        {
            T obj = default(T);
            if (m_freeObjs.Count > 0)
                obj = m_freeObjs.Pop();
            if (obj == null)
                obj = new T();
            return obj;
        }
        /// <summary>
        /// Null, and objects already on the stack, are ignored, so returning the same instance
        /// twice stores it once. Contains is a linear scan of the stack. The object is reset before
        /// the cap check, so an object dropped because the stack is full is still reset. With the
        /// default cap, the 129th object returned is the first one dropped.
        /// </summary>
        public virtual void RecycleObj(T obj)
        {
            if (obj == null) return;
            if (m_freeObjs.Contains(obj)) return;
            DoObjFree(obj);
            if (m_freeObjs.Count >= m_curMaxCount)
            {
                DoObjFree(obj);
            }
            else
                m_freeObjs.Push(obj);
        }
        protected virtual void DoObjFree(T obj)
        {
        }
        protected virtual void DoDisposeObj(T obj)
        {
        }

        /// <summary>
        /// 清理对象池
        /// </summary>
        public virtual void ClearPool()
        {
            // Zeroing the cap first makes every later RecycleObj drop the object instead of
            // storing it, until RecoverPool runs.
            m_curMaxCount = 0;
            while (m_freeObjs.Count > 0)
                DoObjFree(m_freeObjs.Pop());
            m_freeObjs.Clear();
        }
        /// <summary>
        /// 重新启用对象池
        /// </summary>
        public virtual void RecoverPool()
        {
            m_curMaxCount = m_maxCount;
        }
    }

    public class ObjPool<T> : ObjCon<T> where T : IRecyclable, new()
    {
        public ObjPool(int maxObjCount = 128)
            : base(maxObjCount)
        {
        }

        protected override void DoObjFree(T obj)
        {
            if (obj == null) return;
            obj.ResetData();
        }

        protected override void DoDisposeObj(T obj)
        {
            if (obj == null) return;
            obj.GiveUp();
        }
    }
    public class ObjTypePool<T> where T : IRecyclable, new()
    {
        protected Dictionary<Type, ObjPool<T>> m_poolTypeDic = new Dictionary<Type, ObjPool<T>>();
        protected int m_maxCount = 0;
        protected bool m_isCleard = false;

        public ObjTypePool(int maxObjCount = 128)
        {
            m_maxCount = maxObjCount;
        }

        public int maxCount
        {
            get { return m_maxCount; }
        }
        public bool isCleard
        {
            get { return m_isCleard; }
        }

        /// <summary>
        /// Looks up the pool for the requested type T1. Pools are keyed by each returned object's
        /// exact runtime type, so anything pooled under typeof(T1) is a T1 and the cast holds. With
        /// no pool, or an empty one, a fresh T1 is built.
        /// </summary>
        public virtual T1 GetObj<T1>() where T1 : T, new()
        {
            var type = typeof(T1);
            ObjPool<T> pool = null;
            m_poolTypeDic.TryGetValue(type, out pool);
            if (pool != null && pool.count > 0)
                return (T1)(object)pool.GetObj();
            else
                return new T1();
        }
        /// <summary>
        /// The pool for a new runtime type is created lazily on the first return. After ClearPool
        /// no new pools are made, so an object of an unseen type is reset and given up at once. A
        /// type that already has a pool goes to that pool, whose zero cap resets the object and
        /// drops it.
        /// </summary>
        public virtual void RecycleObj(T obj)
        {
            if (obj == null) return;
            Type type = obj.GetType();
            ObjPool<T> pool = null;
            m_poolTypeDic.TryGetValue(type, out pool);
            if (pool == null && !m_isCleard)
            {
                pool = new ObjPool<T>(maxCount);
                m_poolTypeDic.Add(type, pool);
            }
            if (pool == null)
            {
                obj.ResetData();
                obj.GiveUp();
            }
            else
                pool.RecycleObj(obj);
        }

        public virtual void ClearPool()
        {
            // Only pools that already exist are cleared; the flag also stops RecycleObj from
            // creating new ones.
            m_isCleard = true;
            foreach (var p in m_poolTypeDic)
            {
                p.Value.ClearPool();
            }
        }
        public virtual void RecoverPool()
        {
            m_isCleard = false;
            foreach(var p in m_poolTypeDic)
            {
                p.Value.RecoverPool();
            }
        }
    }
}
