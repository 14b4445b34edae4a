/*
 * A MonoBehaviour that fans Unity's Update and LateUpdate out to registered callbacks. For each
 * phase it keeps three parallel lists, of actions, enabled flags and tags, that share indices.
 * Registering an existing delegate re-enables it, and unregistering only clears its flag, so slots
 * stay put until RemoveUnenables compacts all lists together. Update starts ProfilerManager and
 * LateUpdate stops it, bracketing both phases. Instance is not assigned here and must be set
 * before any registration goes through it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Updater
{
    public class UpdaterManager : MonoBehaviour
    {
        public static UpdaterManager Instance;
        protected List<System.Action> m_listUpdater = new List<System.Action>();
        protected List<System.Action> m_listLateUpdater = new List<System.Action>();

        /// <summary>
        /// Flag i belongs to m_listUpdater[i], and the tag list shares the same indices.
        /// </summary>
        protected List<bool> m_listUpdaterEnable = new List<bool>();
        protected List<bool> m_listLateUpdaterEnable = new List<bool>();

        protected List<string> m_listUpdaterTags = new List<string>();
        protected List<string> m_listLateUpdaterTags = new List<string>();

        public void RegisterUpdater(System.Action updater, string _tag = "")
        {
            if (null == updater)
                return;

            // IndexOf compares delegates by target and method, so registering the same method
            // again re-enables its slot instead of adding one, and the new tag is ignored.
            int index = m_listUpdater.IndexOf(updater);
            if (index >= 0)
            {
                m_listUpdaterEnable[index] = true;
            }
            else
            {
                m_listUpdaterEnable.Add(true);
                m_listUpdater.Add(updater);
                m_listUpdaterTags.Add(_tag);
            }
        }

        public void UnregisetrUpdater(System.Action updater)
        {
            if (null == updater)
                return;


            int index = m_listUpdater.IndexOf(updater);
            if (index >= 0)
            {
                // The slot stays and only its flag clears, so the indices of other updaters don't
                // move.
                m_listUpdaterEnable[index] = false;
            }
        }

        public void RegisterLateUpdater(System.Action updater, string _tag = "")
        {
            if (null == updater)
                return;


            int index = m_listLateUpdater.IndexOf(updater);
            if (index >= 0)
            {
                m_listLateUpdaterEnable[index] = true;
            }
            else
            {
                m_listLateUpdaterEnable.Add(true);
                m_listLateUpdater.Add(updater);
                m_listLateUpdaterTags.Add(_tag);
            }
        }

        public void UnregisterLateUpdater(System.Action updater)
        {
            if (null == updater)
                return;


            int index = m_listLateUpdater.IndexOf(updater);
            if (index >= 0)
            {
                m_listLateUpdaterEnable[index] = false;
            }
        }

        public void Update()
        {
            CoreSingleton<ProfilerManager>.Instance.Star();

            // An updater registered during the loop is appended past count and first runs next
            // frame. Flags are read on each pass, so unregistering takes effect within the same
            // loop.
            int count = m_listUpdater.Count; // 防止某些Update中有其他update注册
            for (int i = 0; i < count; ++i)
            {
                if (m_listUpdaterEnable[i])
                {
                    m_listUpdater[i]();
                }
            }
        }

        public void LateUpdate()
        {
            for (int i = 0, imax = m_listLateUpdater.Count; i < imax; ++i)
            {
                if (m_listLateUpdaterEnable[i])
                {
                    m_listLateUpdater[i]();
                }
            }

            // Stops the profiling started at the top of Update.
            CoreSingleton<ProfilerManager>.Instance.Stop();
        }

        /// <summary>
        /// Walks backward so RemoveAt doesn't shift slots not yet visited, and removes the same
        /// index from all three lists to keep them aligned. It must not run from a callback inside
        /// Update or LateUpdate, whose loops keep a count taken before the lists shrink.
        /// </summary>
        public void RemoveUnenables()
        {
            int lastIndex = m_listUpdater.Count - 1;
            for (int i = lastIndex; i >= 0; --i)
            {
                if (!m_listUpdaterEnable[i])
                {
                    m_listUpdater.RemoveAt(i);
                    m_listUpdaterEnable.RemoveAt(i);
                    m_listUpdaterTags.RemoveAt(i);
                }
            }

            lastIndex = m_listLateUpdater.Count - 1;
            for (int i = lastIndex; i >= 0; --i)
            {
                if (!m_listLateUpdaterEnable[i])
                {
                    m_listLateUpdater.RemoveAt(i);
                    m_listLateUpdaterEnable.RemoveAt(i);
                    m_listLateUpdaterTags.RemoveAt(i);
                }
            }
        }
    }
}
