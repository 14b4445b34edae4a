// Stand-in for the Unity engine (a host that is not rebuilt): ParticleSystem, which keeps its settings and play state (no particles are simulated).
using System;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    public sealed class ParticleSystem : Component
    {
        internal struct Settings
        {
            public float duration, startLifetime;
            public bool loop;
        }
        public struct MainModule
        {
            readonly ParticleSystem p;
            internal MainModule(ParticleSystem p) { this.p = p; }
            public float duration { get { return p.m_S.duration; } set { p.m_S.duration = value; } }
            public bool loop { get { return p.m_S.loop; } set { p.m_S.loop = value; } }
        }

        internal Settings m_S = new Settings
        {
            duration = 5f, loop = true, startLifetime = 5f
        };
        bool m_Playing;
        float m_Start;

        public MainModule main { get { return new MainModule(this); } }
        [Obsolete] public float duration { get { return m_S.duration; } }
        [Obsolete] public bool loop { get { return m_S.loop; } set { m_S.loop = value; } }

        float Elapsed { get { return Time.time - m_Start; } }
        /// <summary>Playing until the duration plus the particles' lifetime has passed (never ends when looping).</summary>
        public bool isPlaying { get { return m_Playing && (m_S.loop || Elapsed < m_S.duration + m_S.startLifetime); } }
        public float time { get { return m_Playing ? (m_S.loop ? Elapsed % Mathf.Max(m_S.duration, 0.0001f) : Mathf.Min(Elapsed, m_S.duration)) : 0f; } set { m_Start = Time.time - value; } }

        System.Collections.Generic.IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            if (!withChildren) { yield return this; yield break; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) yield return p;
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                if (!p.isPlaying) p.m_Start = Time.time;
                p.m_Playing = true;
            }
        }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem p in Systems(withChildren)) p.m_Playing = false;
        }
        public void Clear() { Clear(true); }
        /// <summary>
        /// Does nothing here, since no particles exist, unlike Unity, whose Clear removes every
        /// live particle.
        /// </summary>
        public void Clear(bool withChildren) { }
    }
}
