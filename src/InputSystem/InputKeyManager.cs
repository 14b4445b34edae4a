/*
 * Maps keyboard keys to callbacks and fires them when Notify is polled. Each KeyCode value gets a
 * slot in three parallel lists for press, release and hold callbacks, chosen by the code's
 * position in m_ltCodes. Listeners registered for all keys hear every key press. Key state comes
 * from InputManager, so its focus check and any input plugin apply here too.
 */
using System.Collections.Generic;
using UnityEngine;

namespace InputSystem
{
    public class InputKeyManager
    {
        #region 内部变量

        /// <summary>
        /// Listeners for every key press, held without duplicates.
        /// </summary>
        protected List<OnKeyEvent> m_KeyList;
        protected List<float> m_PrePressList;

        protected bool m_bIsLock = false;
        public bool Lock
        {
            set { m_bIsLock = value; }
            get { return m_bIsLock; }
        }

        /// <summary>
        /// Every KeyCode value in enum order. A code's index selects its slot in m_ltKeyDown,
        /// m_ltKeyUp and m_ltKeys.
        /// </summary>
        protected List<KeyCode> m_ltCodes = new List<KeyCode>();
        protected List<OnKeyEvent> m_ltKeyDown = new List<OnKeyEvent>();
        protected List<OnKeyEvent> m_ltKeyUp = new List<OnKeyEvent>();
        protected List<OnKeyEvent> m_ltKeys = new List<OnKeyEvent>();
        #endregion

        #region 初始化

        public InputKeyManager()
        {
            m_KeyList = new List<OnKeyEvent>();
            m_PrePressList = new List<float>();
            m_ltCodes.Clear();
            m_ltKeyDown.Clear();
            m_ltKeyUp.Clear();
            m_ltKeys.Clear();
            // Each list gets one null slot per enum value, which keeps all four lists the same
            // length.
            System.Array arrays = System.Enum.GetValues(typeof(KeyCode));
            foreach (KeyCode code in arrays)
            {
                m_ltKeyDown.Add(null);
                m_ltKeyUp.Add(null);
                m_ltKeys.Add(null);
                m_ltCodes.Add(code);
            }
        }
        #endregion
        #region API

        public void AddKeyDownEvent(KeyCode code, OnKeyEvent callback)
        {
            int index = m_ltCodes.IndexOf(code);
            if (index < 0) return;
            // Holds one callback per key and event kind, so adding a callback replaces any earlier
            // one for that key.
            m_ltKeyDown[index] = callback;
        }

        public void AddKeyUpEvent(KeyCode code, OnKeyEvent callback)
        {
            int index = m_ltCodes.IndexOf(code);
            if (index < 0) return;
            m_ltKeyUp[index] = callback;
        }

        public void AddKeyEvent(KeyCode code, OnKeyEvent callback)
        {
            int index = m_ltCodes.IndexOf(code);
            if (index < 0) return;
            m_ltKeys[index] = callback;
        }

        public void RemoveKeyDownEvent(KeyCode code)
        {
            int index = m_ltCodes.IndexOf(code);
            if (index < 0) return;
            m_ltKeyDown[index] = null;
        }

        public void RemoveKeyUpEvent(KeyCode code)
        {
            int index = m_ltCodes.IndexOf(code);
            if (index < 0) return;
            m_ltKeyUp[index] = null;
        }

        public void RemoveKeysEvent(KeyCode code)
        {
            int index = m_ltCodes.IndexOf(code);
            if (index < 0) return;
            m_ltKeys[index] = null;
        }
        public void RegisterAllKeyEvent(OnKeyEvent callBack)
        {
            // Adding the same delegate twice keeps a single entry, so it is called once per press.
            if (!m_KeyList.Contains(callBack))
            {
                m_KeyList.Add(callBack);
            }
        }
        public void UnregisterAllKeyEvent(OnKeyEvent callBack)
        {
            // Removing a delegate that was never registered does nothing.
            m_KeyList.Remove(callBack);
        }
        #endregion

        #region 驱动

        /// <summary>
        /// Does nothing while Lock is set. Keys with no callback are skipped before the input
        /// query (all keys are queried while listeners for all keys exist).
        /// </summary>
        public void Notify()
        {
            if (m_bIsLock) return;

            for (int i = 0; i < m_ltCodes.Count; i++)
            {
                KeyCode code = m_ltCodes[i];
                if (m_ltKeyDown[i] != null || m_KeyList.Count > 0)
                {
                    bool IsKeyDown = InputManager.Instance.GetKeyDown(code);
                    if (IsKeyDown && m_ltKeyDown[i] != null) m_ltKeyDown[i](code);
                    // The listeners for all keys hear every key that goes down.
                    for (int j = 0; IsKeyDown && j < m_KeyList.Count; j++) m_KeyList[j](code);
                }

                // Release and hold are only queried for keys that have their own callbacks; the
                // all-key listeners hear presses only. For each key the order is press, all-key
                // listeners, release, then hold.
                if (m_ltKeyUp[i] != null)
                {
                    bool IsKeyUp = InputManager.Instance.GetKeyUp(code);
                    if (IsKeyUp) m_ltKeyUp[i](code);
                }

                if (m_ltKeys[i] != null)
                {
                    bool IsKey = InputManager.Instance.GetKey(code);
                    if (IsKey) m_ltKeys[i](code);
                }
            }
        }
        #endregion
    }
}
