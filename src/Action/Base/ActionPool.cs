/*
 * Keeps per-type stacks of reusable IObjectAction instances behind a lazily created singleton. A
 * stack for a type key is created only by GetObject<T>, which pops a cached action or constructs a
 * new T. The untyped GetObject and HaveObjectForType only read existing stacks. RecoverObject
 * calls Recover on the action, then pushes it onto the stack named by its __Type, or calls Release
 * when no such stack exists or the stack is at the cache limit. Clear drops every stack, so later
 * recoveries release their actions until GetObject<T> creates the stacks again.
 */
using System.Collections;
using System.Collections.Generic;

namespace Action.Base
{
    public class ActionPool
    {
        private static ActionPool s_instance = null;
        public static ActionPool Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new ActionPool();
                }

                return s_instance;
            }
        }

        private ActionPool()
        {
            m_ObjectPools = new Dictionary<string, Stack<IObjectAction>>();
        }

        /// <summary>
        /// Per-stack limit checked only in RecoverObject; lowering it through iMaxObjectCache does
        /// not trim stacks that are already larger.
        /// </summary>
        private int m_iMaxObjectCache = 100;
        private Dictionary<string, Stack<IObjectAction>> m_ObjectPools = null;

        public bool HaveObjectForType(string type)
        {
            Stack<IObjectAction> pool = null;
            m_ObjectPools.TryGetValue(type, out pool);
            if (pool == null || pool.Count == 0)
                return false;
            return true;
        }

        public IObjectAction GetObject(string type)
        {
            Stack<IObjectAction> pool = null;
            m_ObjectPools.TryGetValue(type, out pool);
            if (pool == null)
            {
                return null;
            }

			if (pool.Count > 0)
				return pool.Pop();
			
			return null;
        }

        public IObjectAction GetObject<T>(string type) where T : new()
        {
            Stack<IObjectAction> pool = null;
            m_ObjectPools.TryGetValue(type, out pool);
            if (pool == null)
            {
                pool = new Stack<IObjectAction>();
                m_ObjectPools[type] = pool;
            }

            if (pool.Count > 0)
                return pool.Pop();

            // The constraint only requires a parameterless constructor, so this cast throws
            // InvalidCastException at runtime if T does not implement IObjectAction.
            return (IObjectAction)new T();
        }

		public int iMaxObjectCache
		{
			set { m_iMaxObjectCache = value;}
		}

        public void RecoverObject(IObjectAction action)
        {
            if (action == null)
                return;
            action.Recover();

            Stack<IObjectAction> pool = null;
            m_ObjectPools.TryGetValue(action.__Type, out pool);
            if (pool == null)
            {
                action.Release();
                return;
            }

            // With the default limit of 100, a stack already holding 100 actions releases the
            // 101st instead of pushing it.
            if (pool.Count < m_iMaxObjectCache)
                pool.Push(action);
            else
                action.Release();
        }

        public void Clear()
        {
            if (m_ObjectPools.Count == 0)
                return;
            m_ObjectPools.Clear();
            m_ObjectPools = new Dictionary<string, Stack<IObjectAction>>();
        }
    }
}
