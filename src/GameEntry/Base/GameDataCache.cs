/*
 * Holds named memory buffers behind one lock, with the dictionary created on first SetCache.
 * SetCache stores a buffer under a new name without copying it. GetCache looks a buffer up, and
 * DestoryCache removes one and returns it to the allocator. Release returns every buffer and nulls
 * the lock, after which GetCache, DestoryCache and Release return without doing anything.
 */
using System.Collections.Generic;
using ResourceLoad;
using Memory;

namespace GameEntry.Base
{
	//-------【Code Summary】-------------------------------------------------------		
	// 2018-11-17 逻辑数据缓存管理器	
	//-------------------------------------------------------------------------------
	public class GameDataCache: CoreSingleton<GameDataCache>
	{
        protected object m_dataLock = new object();
        protected System.Collections.Generic.Dictionary<string, MemoryBuffer> m_dic;

		public GameDataCache()
		{
		}
		
        /// <summary>
        /// An empty name, a null buffer or an existing name is logged and ignored, so the first
        /// buffer stored under a name stays and a rejected buffer remains the caller's.
        /// </summary>
        public void SetCache(string name, MemoryBuffer buffer, bool ignoeSize = true)
        {
            lock(m_dataLock)
            {
                if (string.IsNullOrEmpty(name) || null == buffer)
                {
                    LogSystem.Instance.LogError("Set cache failed, param error name." + name);
                    return;
                }
                if (m_dic != null && m_dic.ContainsKey(name))
                {
                    LogSystem.Instance.LogError("Set cache failed, exsist cache name." + name);
                    return;
                }
                if (null == m_dic)
                {
                    m_dic = new System.Collections.Generic.Dictionary<string, MemoryBuffer>();
                }
                m_dic[name] = buffer;
            }
        }

        /// <summary>
        /// Returns null for an unknown name, before any SetCache, or after Release. An empty name
        /// fails the assert and the lookup still runs.
        /// </summary>
        public MemoryBuffer GetCache(string name)
        {
            if(m_dataLock == null)
            {
                return null;
            }

            lock(m_dataLock)
            {
                LogSystem.Instance.Assert(!string.IsNullOrEmpty(name), string.IsNullOrEmpty(name) ? "Get cache error." + name : string.Empty);
                if (null == m_dic)
                    return null;
                MemoryBuffer buffer = null;
                m_dic.TryGetValue(name, out buffer);
                return buffer;
            }
        }

        /// <summary>
        /// The caller must hold m_dataLock and have checked m_dic for null; an unknown name does
        /// nothing.
        /// </summary>
        protected void RemoveCache(string name)
        {
            MemoryBuffer buffer = null;
            m_dic.TryGetValue(name, out buffer);
            if(buffer != null)
            {
                m_dic.Remove(name);
                MemoryAllocator.Instance.RecoverBuffer(buffer);
            }
        }

        public void DestoryCache(string name)
        {
            if (m_dataLock == null)
            {
                return;
            }

            lock (m_dataLock)
            {
                if (m_dic != null)
                {
                    RemoveCache(name);
                }
            }
        }

        /// <summary>
        /// Returns every cached buffer to the allocator and drops the dictionary, then sets the
        /// lock to null, which the other methods check first.
        /// </summary>
        public void Release()
        {
            if (m_dataLock == null)
            {
                return;
            }
            lock (m_dataLock)
            {
                if (m_dic != null)
                {
                    foreach (var iter in m_dic)
                    {
                        MemoryAllocator.Instance.RecoverBuffer(iter.Value);
                    }
                    m_dic.Clear();
                    m_dic = null;
                }
            }
            m_dataLock = null;
        }
    }
}
