/*
 * Keeps one pooled dispatch item per key built from root path, bundle name and optional sub name,
 * stored in two parallel lists whose indexes match. GetDispatch creates or reuses an entry, and
 * GetDispatchItem only looks one up. When an item reports completion through the static callback
 * the constructor sets, it is returned to the pool and dropped from both lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ResourceLoad
{
    /// <summary>
    ///	异步加载bundle 管理类
    /// </summary>
    public class AsyncLoadDispatch
    {
        private static AsyncLoadDispatch s_Instance;
        public static AsyncLoadDispatch Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new AsyncLoadDispatch();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// 缓存池
        /// </summary>
        internal protected AsyncloadDispatchPool m_pool = new AsyncloadDispatchPool();

        protected List<string> m_ltNameList = new List<string>();
        /// <summary>
        /// 等待加载队列
        /// </summary>
        protected List<AsyncLoadDispatchItem> m_ltItemList = new List<AsyncLoadDispatchItem>();

        private AsyncLoadDispatch()
        {
            AsyncLoadDispatchItem.CompletedCallBack = OperateComplete;
        }

        protected void OperateComplete(AsyncLoadDispatchItem item)
        {
            if (item == null) return;
            int iIndex = m_ltItemList.IndexOf(item);
            if (iIndex < 0) return;
            // The index found once is used for both lists, so they stay aligned.
            m_pool.RecoverNode(m_ltItemList[iIndex]);
            m_ltItemList.RemoveAt(iIndex);
            m_ltNameList.RemoveAt(iIndex);
        }


        public AsyncLoadDispatchItem GetDispatch(string abmRootPath, string strBundleName, string subName, System.Type resType, int priority)
        {
            AsyncLoadDispatchItem item = null;
            // With root "root/", bundle "ui" and sub "icon" the key is "root/ui_icon"; with no sub
            // name it is "root/ui". An existing entry is returned unchanged, so resType and
            // priority from later calls are ignored.
            string strKey = string.Format("{0}{1}{2}", abmRootPath, strBundleName, string.IsNullOrEmpty(subName) ? "" : "_" + subName);
            int iIndex = m_ltNameList.IndexOf(strKey);
            if (iIndex < 0)
            {
                item = m_pool.GetNode();
                item.m_StrKey = strKey;
                item.m_AbmRootPath = abmRootPath;
                item.m_BundleName = strBundleName;
                item.m_SubName = subName;
                item.m_ResType = resType;
                item.priority = priority;
                m_ltItemList.Add(item);
                m_ltNameList.Add(strKey);
            }
            else
            {
                item = m_ltItemList[iIndex];
            }

            return item;
        }

        public AsyncLoadDispatchItem GetDispatchItem(string abmRootPath, string strBundleName, string subName)
        {
            AsyncLoadDispatchItem item = null;
            // Builds the key the same way as GetDispatch, so only an identical combination finds
            // the entry; a miss returns null without creating one.
            string strKey = string.Format("{0}{1}{2}", abmRootPath, strBundleName, string.IsNullOrEmpty(subName) ? "" : "_" + subName);
            int iIndex = m_ltNameList.IndexOf(strKey);
            if (iIndex >= 0)
            {
                item = m_ltItemList[iIndex];
            }

            return item;
        }

        public void ClearMemory()
        {
            m_pool.Clear();
            m_ltNameList.Capacity = m_ltNameList.Count;
            m_ltItemList.Capacity = m_ltItemList.Count;
        }
    }
}
