/*
 * Polls mouse, touch and keyboard state once per Update call and turns it into InputEventType
 * notifications for registered handlers. Handlers sit in an ordered list, and HappenEvent calls
 * them front to back, stopping at the first one that returns 0. A handler added with isHead can
 * therefore consume an event before the others see it. Mouse and touch checks run before the key
 * manager is notified, and each source can be switched off by its public flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace InputSystem
{
    public class InputEventManager
    {
        protected List<InputEvent> m_events = new List<InputEvent>();
        /// <summary>
        /// Adding a handler that is already registered logs an error and leaves the list unchanged,
        /// so each handler is called at most once per event.
        /// </summary>
        public void AddInputEvent(InputEvent func, bool isHead = false)
        {
            if (m_events.Contains(func))
            {
                LogSystem.Instance.LogError("Add input event repet.");
                return;
            }

            if (isHead)
                m_events.Insert(0, func);
            else
                m_events.Add(func);
        }

        public void RemoveInputEvent(InputEvent func)
        {
            m_events.Remove(func);
        }

        /// <summary>
        /// Handlers receive the event type and a touch index, which is 0 for mouse events; a return
        /// of 0 ends dispatch for this event, and any other value passes it on to the next handler.
        /// </summary>
        protected void HappenEvent(InputEventType type, int iTouch = 0)  //后续如果需要争取值传递就改引用
        {
            int iRet = 1;
            for (int i = 0; i < m_events.Count; i++)
            {
                iRet = m_events[i](type, iTouch);
                if (iRet == 0)
                    return;
            }
        }
        //---------------------------------------------
        protected int m_iLastTouchCount = 0;
        protected Vector3 m_vMoveDelta = Vector3.zero;
        public bool bUseTouch = true;
        public bool bUseMouse = true;
        public bool bUseKeyBoard = true;
        protected float m_fDoubleClickedTimeLimit = 0.5f;
        public float fDoubleClickedTimeLimit
        {
            get { return m_fDoubleClickedTimeLimit; }
            set { m_fDoubleClickedTimeLimit = value; }
        }
        /// <summary>
        /// Time of the last left button release, starting at -1 so the first release can't count as
        /// a double click under the default 0.5 s limit: a release at 0.3 s gives 0.3 - (-1) = 1.3
        /// &gt; 0.5.
        /// </summary>
        protected float m_fPreLMouseClickTime = -1f;
        protected float m_fPreRMouseClickTime = -1f;
        protected InputKeyManager m_keyMgr = new InputKeyManager();
        public InputKeyManager KeyMgr { get { return m_keyMgr; } }

        protected void CheckMouse()
        {
            m_vMoveDelta = InputManager.Instance.GetMouseMoveDelta();
            // For each button, Down, Up and held are exclusive within one frame, with Down checked
            // first.
            if (InputManager.Instance.GetMouseButtonDown(0))
                HappenEvent(InputEventType.LeftMouseDown, 0);
            else if (InputManager.Instance.GetMouseButtonUp(0))
            {
                HappenEvent(InputEventType.LeftMouseUp, 0);
                // Compares against the previous release, not the previous press: releases at 0.3 s
                // and 0.6 s differ by 0.3 ≤ 0.5, so a double click fires after the second
                // LeftMouseUp, and a third release at 0.9 s would fire another.
                if (Time.time - m_fPreLMouseClickTime <= m_fDoubleClickedTimeLimit)
                    HappenEvent(InputEventType.LeftMouseDoubleClick, 0);
                m_fPreLMouseClickTime = Time.time;
            }
            else if (InputManager.Instance.GetMouseButton(0))
                HappenEvent(InputEventType.LeftMouse, 0);

            if (InputManager.Instance.GetMouseButtonDown(1))
                HappenEvent(InputEventType.RightMouseDown, 0);
            else if (InputManager.Instance.GetMouseButtonUp(1))
            {
                HappenEvent(InputEventType.RightMouseUp, 0);
                if (Time.time - m_fPreRMouseClickTime <= m_fDoubleClickedTimeLimit)
                    HappenEvent(InputEventType.RightMouseDoubleClick, 0);
                m_fPreRMouseClickTime = Time.time;
            }
            else if (InputManager.Instance.GetMouseButton(1))
                HappenEvent(InputEventType.RightMouse, 0);

            // MouseMove fires after the button events of the same frame.
            if (m_vMoveDelta != Vector3.zero)
            {
                HappenEvent(InputEventType.MouseMove, 0);
            }
        }

        protected void CheckTouch()
        {
            int iCount = 0;
            // The index i is passed to handlers, not fingerId, so it refers to the position in
            // this frame's touch list.
            for (int i = 0; i < UnityEngine.Input.touchCount; i++)
            {
                Touch touch = UnityEngine.Input.GetTouch(i);
                int key = touch.fingerId;
                if (touch.phase == TouchPhase.Began)
                {
                    HappenEvent(InputEventType.TouchDown, i);
                    iCount += 1;
                }
                else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    HappenEvent(InputEventType.TouchUp, i);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                    HappenEvent(InputEventType.TouchMoved, i);
                    iCount += 1;
                }
                else if (touch.phase == TouchPhase.Stationary)
                {
                    HappenEvent(InputEventType.TouchStationary, i);
                    iCount += 1;
                }
            }

            // iCount counts touches that began, moved or stayed still this frame, leaving out
            // ended and cancelled ones. TouchChange fires only when that count differs from the
            // previous call's, e.g. going from 1 to 2 fingers or back to 0.
            if (iCount != m_iLastTouchCount)
            {
                m_iLastTouchCount = iCount;
                HappenEvent(InputEventType.TouchChange, 0);
            }
        }

        /// <summary>
        /// Meant to be called once per frame, because the double-click timing and the touch count
        /// both compare against the previous call.
        /// </summary>
        public void Update()
        {
            if (bUseMouse)
                CheckMouse();
            if (bUseTouch)
                CheckTouch();
            if (bUseKeyBoard)
                m_keyMgr.Notify();
        }
    }
}
