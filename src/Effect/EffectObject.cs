using System.Collections.Generic;
using UnityEngine;
using Logic.Mono;

namespace Effect
{
    /// <summary>
    /// A played effect: an empty render object placed in the world with the loaded effect model
    /// under it. Play starts it; it ends by itself after its duration (a duration of 0 or less
    /// lasts until Release), calling its end callback. Release hides it and gives the render object
    /// back; OnRecover then lets the owner of the effect reuse the object.
    /// </summary>
    public class EffectObject : ModelObject
    {
        /// <summary>
        /// Called once the effect is released and reset, so it can be played again.
        /// </summary>
        public System.Action<EffectObject> OnRecover;

        protected float m_fDuration = -1;
        protected float m_fBeginTime = 0;
        protected EffectEndCallback m_EndCallback;
        protected object m_EndCallbackParam;

        static List<EffectObject> s_Running = new List<EffectObject>();
        static bool s_bRegistered = false;

        public Vector3 Position
        {
            get { return m_RenderObject != null ? m_RenderObject.transform.position : Vector3.zero; }
            set
            {
                if (m_RenderObject != null)
                    m_RenderObject.transform.position = value;
            }
        }

        /// <summary>
        /// Setting a zero vector keeps the facing.
        /// </summary>
        public Vector3 Forward
        {
            get { return m_RenderObject != null ? m_RenderObject.transform.forward : Vector3.forward; }
            set
            {
                if (m_RenderObject != null && value != Vector3.zero)
                    m_RenderObject.transform.forward = value;
            }
        }

        public Vector3 EulerAngles
        {
            get { return m_RenderObject != null ? m_RenderObject.transform.eulerAngles : Vector3.zero; }
            set
            {
                if (m_RenderObject != null)
                    m_RenderObject.transform.eulerAngles = value;
            }
        }

        public bool Visible
        {
            get { return m_RenderObject != null && m_RenderObject.activeSelf; }
            set
            {
                if (m_RenderObject != null)
                    m_RenderObject.SetActive(value);
            }
        }

        /// <summary>
        /// Seconds the effect lasts from Play; 0 or less means until Release.
        /// </summary>
        public float Duration
        {
            get { return m_fDuration; }
            set { m_fDuration = value; }
        }

        public override void Init()
        {
            if (m_RenderObject == null)
            {
                m_RenderObject = GameObjectPool.Instance.GetGameObject("EffectObject");
                m_RenderObject.name = "EffectObject";
            }
            m_RenderObject.SetActive(true);
            base.Init();
        }

        /// <summary>
        /// Initialises the effect if needed, places it facing along forward (the direction every
        /// caller of EffectController.PlayEffect hands as its "euler"; zero keeps the default facing)
        /// and loads resPath.
        /// </summary>
        public void Play(string resPath, Vector3 pos, Vector3 forward, float duration, EffectEndCallback callback = null, object callbackParam = null)
        {
            if (m_State != ModelObjectState.Running)
                Init();
            Name = resPath;
            Position = pos;
            EulerAngles = Vector3.zero;
            Forward = forward;
            m_fDuration = duration;
            m_fBeginTime = Time.time;
            m_EndCallback = callback;
            m_EndCallbackParam = callbackParam;
            if (!s_Running.Contains(this))
                s_Running.Add(this);
            if (!s_bRegistered && LogicBaseGlobal.RegisterUpdate != null)
            {
                s_bRegistered = true;
                LogicBaseGlobal.RegisterUpdate(UpdateAll, "EffectObject");
            }
            LoadModel(resPath);
        }

        public override void SetAttachGameObject(GameObject go)
        {
            base.SetAttachGameObject(go);
            if (m_MainBody == null || m_RenderObject == null)
                return;
            m_MainBody.transform.parent = m_RenderObject.transform;
            m_MainBody.transform.localPosition = Vector3.zero;
            m_MainBody.transform.localRotation = Quaternion.identity;
            m_MainBody.SetActive(true);
        }

        public override void Update()
        {
            base.Update();
            if (m_State == ModelObjectState.Running && m_fDuration > 0 && Time.time - m_fBeginTime >= m_fDuration)
                End();
        }

        /// <summary>
        /// Calls the end callback once, then releases the effect.
        /// </summary>
        public void End()
        {
            EffectEndCallback callback = m_EndCallback;
            m_EndCallback = null;
            if (callback != null)
                callback(m_EndCallbackParam);
            Release();
        }

        public override void Release()
        {
            if (m_State == ModelObjectState.Destory || m_State == ModelObjectState.None)
                return;
            s_Running.Remove(this);
            base.Release();
            if (m_RenderObject != null)
            {
                m_RenderObject.transform.parent = null;
                m_RenderObject.SetActive(false);
            }
            m_EndCallback = null;
            m_EndCallbackParam = null;
            Destory();
            if (OnRecover != null)
                OnRecover(this);
        }

        public override void Destory()
        {
            if (m_RenderObject != null)
            {
                GameObjectPool.Instance.RecoverNode(m_RenderObject, m_modelData.bCanPool, "EffectObject");
                m_RenderObject = null;
            }
            base.Destory();
        }

        /// <summary>
        /// Ticks every playing effect (ends timed ones, runs their components).
        /// </summary>
        public static void UpdateAll()
        {
            for (int i = s_Running.Count - 1; i >= 0; --i)
            {
                if (i < s_Running.Count)
                    s_Running[i].Update();
            }
        }
    }
}
