/*
 * A singleton front for input queries. It answers from an optional InputPlugin when one is set and
 * from Unity's Input otherwise. Losing focus makes key and wheel queries return nothing and stops
 * the event manager's per-frame update, while mouse button queries always go straight to Input.
 * Init creates the event manager and registers the Update and LateUpdate hooks, so it must run
 * before Event is used or Update fires.
 */
using UnityEngine;

namespace InputSystem
{
    public class InputManager
    {
        #region 内部属性
        private static InputManager s_Instance;
        protected InputPlugin m_plugin;

        protected InputEventManager m_event;

        protected int m_iMaxTouchCount = 10;
        protected bool m_bHasFocus = true;

        protected Vector3 m_vLastMousePosition = Vector3.zero;
        #endregion

        #region 静态和初始化
        public static InputManager Instance
        {
            get { if (s_Instance == null) { s_Instance = new InputManager(); } return s_Instance; }
        }

        /// <summary>
        /// Destroys the plugin through Destory and drops the instance. The next Instance access
        /// creates a fresh manager, which needs Init again.
        /// </summary>
        public static void Release()
        {
            if (s_Instance != null) s_Instance.Destory();
            s_Instance = null;
        }

        public InputPlugin plugin
        {
            get { return m_plugin; }
            set { m_plugin = value; }
        }

        public InputEventManager Event
        {
            get { return m_event; }
        }

        public int iMaxTouchCount
        {
            set { m_iMaxTouchCount = value; }
        }

        public bool isEnable = true;
        public void Init()
        {
            Input.multiTouchEnabled = true;
            m_vLastMousePosition = Input.mousePosition;
            m_event = new InputEventManager();
            CoreGlobal.RegisterUpdate(Update, "InputManager");
            CoreGlobal.RegisterLateUpdate(LateUpdate, "InputManager");
        }
        #endregion

        #region API

        public float MouseWheelDelta()
        {
            if (!m_bHasFocus)
                return 0.0f;
            else if (m_plugin != null)
                return m_plugin.GetMouseWheelDelta();
            else
                return Input.mouseScrollDelta.y;
        }
       

        /// <summary>
        /// Ignores focus. Without a plugin, it returns the movement since the previous call and
        /// stores the current position, so a second call in the same frame returns zero. Example: a
        /// last position of (100,50) and a current one of (110,45) give (10,-5).
        /// </summary>
        public Vector3 GetMouseMoveDelta()
        {
            if (m_plugin != null)
                return m_plugin.GetMouseMoveDelta();
            else
            {
                Vector3 reval = Input.mousePosition - m_vLastMousePosition;
                m_vLastMousePosition = Input.mousePosition;
                return reval;
            }
        }

        /// <summary>
        /// Mouse button queries bypass both the focus flag and the plugin.
        /// </summary>
        public bool GetMouseButtonDown(int button)
        {
            return Input.GetMouseButtonDown(button);
        }

        public bool GetMouseButtonUp(int button)
        {
            return Input.GetMouseButtonUp(button);
        }

        public bool GetMouseButton(int button)
        {
            return Input.GetMouseButton(button);
        }

        public bool GetKeyDown(KeyCode code)
        {
            if (!m_bHasFocus)
                return false;
            else if (m_plugin != null)
                return m_plugin.GetKeyDown((int)code);
            else
                return Input.GetKeyDown(code);
        }

        public bool GetKey(KeyCode code)
        {
            if (!m_bHasFocus)
                return false;
            else if (m_plugin != null)
                return m_plugin.GetKey((int)code);
            else
                return Input.GetKey(code);


        }

        public bool GetKeyUp(KeyCode code)
        {
            if (!m_bHasFocus)
                return false;
            else if (m_plugin != null)
                return m_plugin.GetKeyUp((int)code);
            else
                return Input.GetKeyUp(code);


        }

        public void SetFocus(bool hasFocus)
        {
            m_bHasFocus = hasFocus;
        }
        #endregion

        #region 驱动

        protected void Update()
        {
            // Skipped while disabled or unfocused, so the event manager sees no frames during that
            // time.
            if (!isEnable || !m_bHasFocus) return;
            m_event.Update();
        }

        protected void LateUpdate()
        {
            // Runs the plugin's late update regardless of focus or isEnable.
            if (m_plugin != null)
                m_plugin.LateUpdate();
        }

        public void Destory()
        {
            if (m_plugin != null)
                m_plugin.Destory();
        }
        #endregion
    }
}
