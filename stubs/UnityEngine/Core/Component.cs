// Stand-in for the Unity engine (a host that is not rebuilt): Component, Behaviour and MonoBehaviour with the life-cycle messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject?.transform; } }
        public override string name { get { return m_GameObject != null ? m_GameObject.name : base.name; } set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string t) { return m_GameObject.CompareTag(t); }

        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type t, bool includeInactive) { return m_GameObject.GetComponentsInChildren(t, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

        /// <summary>Called by AddComponent before Awake (UI components add the RectTransform they need).</summary>
        internal virtual void OnAddedByAddComponent() { }

        /// <summary>Called on a copy made by Instantiate after its fields were copied, to give it its own state.</summary>
        internal virtual void AfterClone() { }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            // Destroying a Transform here destroys its whole GameObject, whereas Unity refuses to
            // destroy a Transform and logs an error saying to destroy the GameObject instead.
            if (this is Transform) { m_GameObject.DestroyNow(); return; }
            if (this is Behaviour b) b.OnDestroying(m_GameObject.activeInHierarchy);
            m_Destroyed = true;
            m_GameObject.m_Components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        [NonSerialized] internal bool m_Awoken, m_Started, m_EnabledCalled;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (!m_Awoken || m_GameObject == null || !m_GameObject.activeInHierarchy) return;
                if (value) CallEnable(); else CallDisable();
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }

        internal void OnBecameActive()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineHost.SendMessage(this, "Awake");
                if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
            }
            if (m_Enabled) CallEnable();
        }
        internal void OnBecameInactive()
        {
            if (this is MonoBehaviour mb) mb.StopAllCoroutines();
            if (m_Enabled) CallDisable();
        }
        void CallEnable() { if (!m_EnabledCalled) { m_EnabledCalled = true; EngineHost.SendMessage(this, "OnEnable"); } }
        void CallDisable() { if (m_EnabledCalled) { m_EnabledCalled = false; EngineHost.SendMessage(this, "OnDisable"); } }
        internal void OnDestroying(bool wasActive)
        {
            if (m_Destroyed) return;
            if (this is MonoBehaviour mb) mb.StopAllCoroutines();
            if (wasActive && m_Enabled) CallDisable();
            if (m_Awoken) EngineHost.SendMessage(this, "OnDestroy");
            EngineHost.Unregister(this);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        [NonSerialized] readonly List<EngineHost.InvokeEntry> m_Invokes = new List<EngineHost.InvokeEntry>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!isActiveAndEnabled && !(m_GameObject != null && m_GameObject.activeInHierarchy))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            co.Step();
            return co;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in m_Coroutines) c.m_Stopped = true;
            m_Coroutines.Clear();
        }

        public void Invoke(string methodName, float time) { m_Invokes.Add(new EngineHost.InvokeEntry(methodName, Time.time + time)); }

        internal void RunInvokes()
        {
            for (int i = 0; i < m_Invokes.Count; i++)
            {
                EngineHost.InvokeEntry e = m_Invokes[i];
                if (Time.time < e.time) continue;
                m_Invokes.RemoveAt(i--);
                EngineHost.Invoke(this, e.method, null);
                if (m_Destroyed) return;
            }
        }
    }
}
