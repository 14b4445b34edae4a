/*
 * Drives seven profiler objects from seven buttons under one panel, all drawing into a single
 * scroll view. The constructor finds the buttons and scroll view by child name, builds a list
 * indexed by ProfilerType, fills it and then wires the click handlers. Each handler passes its
 * type to ChangeType, which walks the list once, starting the chosen profiler if idle and stopping
 * every other one that is running. Show and Hide toggle the panel and call ChangeType with
 * ProfilerType.None.
 */
#region Imports

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.UI;

#endregion

namespace DebugUI
{
    /// <summary>
    /// Tab bar that keeps at most one profiler running at a time.
    /// </summary>
    public class ProfilerView
    {
        /// <summary>
        /// Root panel whose children are looked up by name below; a missing child makes Find return
        /// null, and the following .gameObject access throws in the constructor.
        /// </summary>
        protected GameObject m_Panel_Main;
        protected Button m_Button_LuaMemory;
        protected Button m_Button_LuaRuntime;
        protected Button m_Button_Resource;
        protected Button m_Button_Download;
        protected Button m_Button_MonoPool;
        protected Button m_Button_Net;
        protected Button m_Button_Memory;
        /// <summary>
        /// The one scroll view handed to every profiler built in the constructor, so they all share
        /// the same content area.
        /// </summary>
        protected ScrollRect m_Scroll_Content;

        /// <summary>
        /// Indexed by the int value of ProfilerType; after construction it holds exactly
        /// ProfilerType.Count slots.
        /// </summary>
        protected List<ProfilerBase> m_ProfilerList;

        protected ProfilerType m_ProfilerType = ProfilerType.None;

        public ProfilerView(GameObject rootNode)
        {
            m_Panel_Main = rootNode;
            m_Button_LuaMemory = m_Panel_Main.transform.Find("LuaMemory").gameObject.GetComponent<Button>();
            m_Button_LuaRuntime = m_Panel_Main.transform.Find("LuaRunTime").gameObject.GetComponent<Button>();
            m_Button_Resource = m_Panel_Main.transform.Find("Resource").gameObject.GetComponent<Button>();
            m_Button_Download = m_Panel_Main.transform.Find("Download").gameObject.GetComponent<Button>();
            m_Button_MonoPool = m_Panel_Main.transform.Find("Mono").gameObject.GetComponent<Button>();
            m_Button_Net = m_Panel_Main.transform.Find("Net").gameObject.GetComponent<Button>();
            m_Button_Memory = m_Panel_Main.transform.Find("Memory").gameObject.GetComponent<Button>();
            m_Scroll_Content = m_Panel_Main.transform.Find("Scroll View").gameObject.GetComponent<ScrollRect>();

            m_ProfilerList = new List<ProfilerBase>();

            // Slots are filled with null up to Count so each type can be used as an index.
            for (int i = 0; i < (int) ProfilerType.Count; i++)
            {
                m_ProfilerList.Add(null);
            }

            // Each slot index must match its type, since ChangeType uses the loop counter as a
            // ProfilerType value when it compares with the chosen type.
            m_ProfilerList[(int) ProfilerType.LuaMemory] = new LuaMemoryProfiler(m_Scroll_Content);
            m_ProfilerList[(int) ProfilerType.LuaRunTime] = new LuaRuntimeProfiler(m_Scroll_Content);
            m_ProfilerList[(int) ProfilerType.Resource] = new ResourceProfiler(m_Scroll_Content);
            m_ProfilerList[(int) ProfilerType.Download] =new DownloadProfiler(m_Scroll_Content);
            m_ProfilerList[(int) ProfilerType.MonoPool] = new MonoPoolProfiler(m_Scroll_Content);
            m_ProfilerList[(int) ProfilerType.Net] = new NetProfiler(m_Scroll_Content);
            m_ProfilerList[(int) ProfilerType.Memory] = new MemoryProfiler(m_Scroll_Content);
            AddListen();
        }

        protected void AddListen()
        {
            m_Button_LuaMemory.onClick.AddListener(OnLuaMemoryClick);
            m_Button_LuaRuntime.onClick.AddListener(OnLuaRunTimeClick);
            m_Button_Resource.onClick.AddListener(OnResourceClick);
            m_Button_Download.onClick.AddListener(OnDownloadClick);
            m_Button_MonoPool.onClick.AddListener(OnMonoClick);
            m_Button_Net.onClick.AddListener(OnNetClick);
            m_Button_Memory.onClick.AddListener(OnMemoryClick);
        }

        /// <summary>
        /// Handlers only forward their type, so pressing the tab that is already running leaves it
        /// running rather than restarting it.
        /// </summary>
        protected void OnLuaMemoryClick()
        {
            ChangeType(ProfilerType.LuaMemory);
        }

        protected void OnLuaRunTimeClick()
        {
            ChangeType(ProfilerType.LuaRunTime);
        }

        protected void OnResourceClick()
        {
            ChangeType(ProfilerType.Resource);
        }

        protected void OnDownloadClick()
        {
            ChangeType(ProfilerType.Download);
        }

        protected void OnMonoClick()
        {
            ChangeType(ProfilerType.MonoPool);
        }

        protected void OnNetClick()
        {
            ChangeType(ProfilerType.Net);
        }

        protected void OnMemoryClick()
        {
            ChangeType(ProfilerType.Memory);
        }

        /// <summary>
        /// Starts the chosen profiler and stops all others; each slot must hold a profiler or this
        /// throws.
        /// </summary>
        protected void ChangeType(ProfilerType type)
        {
            // For example, with Resource running and LuaMemory pressed, the Resource slot is
            // stopped and the LuaMemory slot started in the same pass, while idle slots are left
            // untouched.
            for (int i = 0; i < (int) ProfilerType.Count; i++)
            {
                if (i == (int) type)
                {
                    // The IsStart check keeps Start from being called twice on a profiler that is
                    // already running.
                    if (!m_ProfilerList[i].IsStart())
                    {
                        m_ProfilerList[i].Start();
                    }
                }
                else
                {
                    // Only running profilers get Stop, so switching tabs never calls Stop on an
                    // idle one.
                    if (m_ProfilerList[i].IsStart())
                    {
                        m_ProfilerList[i].Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Showing or hiding stops every profiler, so none runs until a tab button is pressed.
        /// </summary>
        public void Show()
        {
            m_Panel_Main.SetActive(true);
            ChangeType(ProfilerType.None);
        }

        public void Hide()
        {
            m_Panel_Main.SetActive(false);
            ChangeType(ProfilerType.None);
        }
    }
}
