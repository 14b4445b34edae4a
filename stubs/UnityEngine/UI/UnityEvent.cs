// Stand-in for the Unity engine (a host that is not rebuilt): UnityEngine.Events — the UnityAction delegates and UnityEvents holding listeners added at run time.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>Listeners run in the order added; Invoke runs over a copy, so a listener may add or remove listeners.</summary>
    public abstract class UnityEventBase : IInstantiateCopy
    {
        [NonSerialized] List<Delegate> m_Listeners = new List<Delegate>();

        protected void Add(Delegate d) { if (d != null) m_Listeners.Add(d); }
        protected void Remove(Delegate d) { m_Listeners.RemoveAll(x => x.Equals(d)); }
        protected Delegate[] Listeners() { return m_Listeners.ToArray(); }

        // Listeners added at run time are not serialized, so an Instantiate'd copy starts without them.
        object IInstantiateCopy.InstantiateCopy()
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.m_Listeners = new List<Delegate>();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { foreach (Delegate d in Listeners()) ((UnityAction)d)(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { foreach (Delegate d in Listeners()) ((UnityAction<T0>)d)(arg0); }
    }
}
