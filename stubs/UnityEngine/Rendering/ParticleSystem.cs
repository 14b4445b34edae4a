// Stand-in for the Unity engine (a host that is not rebuilt): ParticleSystem, which keeps its settings and play state (no particles are simulated).
using System;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get { return constantMax; } set { constantMin = constantMax = value; mode = ParticleSystemCurveMode.Constant; } }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public MinMaxCurve(float constant) : this() { this.constant = constant; }
            public MinMaxCurve(float min, float max) : this() { constantMin = min; constantMax = max; mode = ParticleSystemCurveMode.TwoConstants; }
            public float Evaluate(float time) { return constantMax; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public MinMaxGradient(Color color) : this() { this.color = colorMin = colorMax = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
        internal struct Settings
        {
            public float duration, simulationSpeed;
            public bool loop, playOnAwake, emissionEnabled;
            public MinMaxCurve startDelay, startLifetime, startSpeed, startSize, startRotation, gravityModifier, rateOverTime;
            public MinMaxGradient startColor;
            public int maxParticles;
            public ParticleSystemSimulationSpace simulationSpace;
            public ParticleSystemScalingMode scalingMode;
        }
        public struct MainModule
        {
            readonly ParticleSystem p;
            internal MainModule(ParticleSystem p) { this.p = p; }
            public float duration { get { return p.m_S.duration; } set { p.m_S.duration = value; } }
            public bool loop { get { return p.m_S.loop; } set { p.m_S.loop = value; } }
            public bool playOnAwake { get { return p.m_S.playOnAwake; } set { p.m_S.playOnAwake = value; } }
            public MinMaxCurve startDelay { get { return p.m_S.startDelay; } set { p.m_S.startDelay = value; } }
            public MinMaxCurve startLifetime { get { return p.m_S.startLifetime; } set { p.m_S.startLifetime = value; } }
            public MinMaxCurve startSpeed { get { return p.m_S.startSpeed; } set { p.m_S.startSpeed = value; } }
            public MinMaxCurve startSize { get { return p.m_S.startSize; } set { p.m_S.startSize = value; } }
            public MinMaxCurve startRotation { get { return p.m_S.startRotation; } set { p.m_S.startRotation = value; } }
            public MinMaxCurve gravityModifier { get { return p.m_S.gravityModifier; } set { p.m_S.gravityModifier = value; } }
            public MinMaxGradient startColor { get { return p.m_S.startColor; } set { p.m_S.startColor = value; } }
            public float simulationSpeed { get { return p.m_S.simulationSpeed; } set { p.m_S.simulationSpeed = value; } }
            public int maxParticles { get { return p.m_S.maxParticles; } set { p.m_S.maxParticles = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return p.m_S.simulationSpace; } set { p.m_S.simulationSpace = value; } }
            public ParticleSystemScalingMode scalingMode { get { return p.m_S.scalingMode; } set { p.m_S.scalingMode = value; } }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem p;
            internal EmissionModule(ParticleSystem p) { this.p = p; }
            public bool enabled { get { return p.m_S.emissionEnabled; } set { p.m_S.emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return p.m_S.rateOverTime; } set { p.m_S.rateOverTime = value; } }
        }

        internal Settings m_S = new Settings
        {
            duration = 5f, simulationSpeed = 1f, loop = true, playOnAwake = true, emissionEnabled = true, startLifetime = 5f, startSpeed = 5f,
            startSize = 1f, rateOverTime = 10f, startColor = Color.white, maxParticles = 1000, scalingMode = ParticleSystemScalingMode.Local
        };
        bool m_Playing, m_Paused;
        float m_Start, m_PausedAt;

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        [Obsolete] public float duration { get { return m_S.duration; } }
        [Obsolete] public bool loop { get { return m_S.loop; } set { m_S.loop = value; } }
        [Obsolete] public bool playOnAwake { get { return m_S.playOnAwake; } set { m_S.playOnAwake = value; } }
        [Obsolete] public float startDelay { get { return m_S.startDelay.constant; } set { m_S.startDelay = value; } }
        [Obsolete] public float startLifetime { get { return m_S.startLifetime.constant; } set { m_S.startLifetime = value; } }
        [Obsolete] public float startSpeed { get { return m_S.startSpeed.constant; } set { m_S.startSpeed = value; } }
        [Obsolete] public float startSize { get { return m_S.startSize.constant; } set { m_S.startSize = value; } }
        [Obsolete] public Color startColor { get { return m_S.startColor.color; } set { m_S.startColor = value; } }
        [Obsolete] public float playbackSpeed { get { return m_S.simulationSpeed; } set { m_S.simulationSpeed = value; } }

        float Elapsed { get { return ((m_Paused ? m_PausedAt : Time.time) - m_Start) * m_S.simulationSpeed; } }
        /// <summary>Playing until the duration plus the particles' lifetime has passed (never ends when looping).</summary>
        public bool isPlaying { get { return m_Playing && !m_Paused && (m_S.loop || Elapsed < m_S.duration + m_S.startLifetime.constantMax); } }
        public bool isPaused { get { return m_Paused; } }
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
                if (p.m_Paused) { p.m_Start += Time.time - p.m_PausedAt; p.m_Paused = false; }
                else if (!p.isPlaying) p.m_Start = Time.time;
                p.m_Playing = true;
            }
        }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                p.m_Paused = false;
                p.m_Playing = false;
            }
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) if (p.m_Playing && !p.m_Paused) { p.m_Paused = true; p.m_PausedAt = Time.time; } }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (ParticleSystem p in Systems(withChildren)) { if (restart || !p.m_Playing) p.m_Start = Time.time; p.m_Start -= t; p.m_Playing = true; p.m_Paused = true; p.m_PausedAt = Time.time; }
        }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) if (p.isPlaying || p.m_Paused) return true; return false; }
    }
}
