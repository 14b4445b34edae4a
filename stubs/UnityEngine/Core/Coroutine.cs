// Stand-in for the Unity engine (a host that is not rebuilt): coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Stopped, m_Done;
        internal int m_LastStepFrame = -1;
        object m_Wait;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        /// <summary>True when the coroutine waits for the end of the frame.</summary>
        internal bool WaitsForEndOfFrame { get { return m_Wait is WaitForEndOfFrame; } }

        /// <summary>Whether what the coroutine waits on is over.</summary>
        internal bool Ready()
        {
            switch (m_Wait)
            {
                case null: return true;
                case WaitForSeconds w: return Time.time >= w.m_Until;
                case Coroutine c: return c.m_Done || c.m_Stopped;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        /// <summary>Runs the coroutine up to its next yield.</summary>
        internal void Step()
        {
            m_LastStepFrame = Time.frameCount;
            while (!m_Stopped && m_Stack.Count > 0)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (!more) { m_Stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is WaitForSeconds ws) { ws.m_Until = Time.time + ws.m_Seconds; m_Wait = ws; return; }
                if (cur is IEnumerator nested) { m_Stack.Push(nested); continue; }
                m_Wait = cur;
                return;
            }
            Finish();
        }
        void Finish()
        {
            m_Done = true;
            m_Owner?.m_Coroutines.Remove(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds, m_Until;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    /// <summary>An operation that finishes later; subclasses say when it is done.</summary>
    public class AsyncOperation : YieldInstruction
    {
        bool m_Done;
        Action<AsyncOperation> m_Completed;
        public virtual bool isDone { get { return m_Done; } }
        /// <summary>
        /// This class only stores priority and allowSceneActivation and does nothing with them. In
        /// Unity, priority orders pending async operations, and setting allowSceneActivation to
        /// false holds a scene load at 0.9 progress until it is set back to true.
        /// </summary>
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }
        /// <summary>Marks the operation done and raises completed.</summary>
        protected internal void SetDone()
        {
            if (m_Done) return;
            m_Done = true;
            Action<AsyncOperation> c = m_Completed;
            m_Completed = null;
            c?.Invoke(this);
        }
    }
}
