// Stand-in for the Unity engine (a host that is not rebuilt): legacy Animation with its states (time advancing each frame, wrap modes,
// cross-fades, queues, events), and AnimationClip with curves that SampleAnimation applies to a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public SendMessageOptions messageOptions { get; set; } = SendMessageOptions.RequireReceiver;
        public AnimationState animationState { get; internal set; }
    }

    public sealed class AnimationClip : Object
    {
        internal sealed class Binding { public string path, property; public Type type; public AnimationCurve curve; }
        readonly List<Binding> m_Curves = new List<Binding>();
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
        float m_Length;

        public AnimationClip() { Resources.Track(this); }

        /// <summary>The last key time of the curves (or of a stand-in length given by the host).</summary>
        public float length { get { return m_Length; } }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; } = WrapMode.Default;
        public bool legacy { get; set; } = true;
        public bool empty { get { return m_Curves.Count == 0; } }
        public Bounds localBounds { get; set; }
        public AnimationEvent[] events { get { return m_Events.ToArray(); } set { m_Events.Clear(); if (value != null) m_Events.AddRange(value); m_Events.Sort((a, b) => a.time.CompareTo(b.time)); } }
        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); m_Events.Sort((a, b) => a.time.CompareTo(b.time)); }
        internal List<AnimationEvent> EventList { get { return m_Events; } }
        /// <summary>Sets the length of a clip that has no curves (clips from bundles carry only a length).</summary>
        internal void SetLength(float length) { m_Length = length; }

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            m_Curves.RemoveAll(b => b.path == relativePath && b.type == type && b.property == propertyName);
            if (curve != null) m_Curves.Add(new Binding { path = relativePath, type = type, property = propertyName, curve = curve });
            m_Length = 0f;
            foreach (Binding b in m_Curves) if (b.curve.length > 0) m_Length = Mathf.Max(m_Length, b.curve[b.curve.length - 1].time);
        }
        public void ClearCurves() { m_Curves.Clear(); m_Length = 0f; }
        public void EnsureQuaternionContinuity() { }

        /// <summary>Applies the curves at the given time to the objects under go (Transform values and float members of components).</summary>
        public void SampleAnimation(GameObject go, float time)
        {
            foreach (Binding b in m_Curves)
            {
                Transform t = string.IsNullOrEmpty(b.path) ? go.transform : go.transform.Find(b.path);
                if (t == null) continue;
                float v = b.curve.Evaluate(time);
                string prop = b.property.StartsWith("m_") ? char.ToLowerInvariant(b.property[2]) + b.property.Substring(3) : b.property;
                int dot = prop.LastIndexOf('.');
                string member = dot < 0 ? prop : prop.Substring(0, dot), comp = dot < 0 ? null : prop.Substring(dot + 1);
                if (b.type == typeof(Transform) || typeof(Transform).IsAssignableFrom(b.type))
                {
                    if (member == "localPosition") t.localPosition = Set(t.localPosition, comp, v);
                    else if (member == "localScale") t.localScale = Set(t.localScale, comp, v);
                    else if (member == "localEulerAngles" || member == "localEulerAnglesRaw") t.localEulerAngles = Set(t.localEulerAngles, comp, v);
                    else if (member == "localRotation")
                    {
                        Quaternion q = t.localRotation;
                        if (comp == "x") q.x = v; else if (comp == "y") q.y = v; else if (comp == "z") q.z = v; else if (comp == "w") q.w = v;
                        t.localRotation = q;
                    }
                    continue;
                }
                Component c = t.GetComponent(b.type);
                if (c == null) continue;
                const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                PropertyInfo p = b.type.GetProperty(prop, f);
                if (p != null && p.CanWrite && p.PropertyType == typeof(float)) { p.SetValue(c, v); continue; }
                FieldInfo fi = b.type.GetField(prop, f);
                if (fi != null && fi.FieldType == typeof(float)) fi.SetValue(c, v);
            }
        }
        static Vector3 Set(Vector3 v, string comp, float value)
        {
            if (comp == "x") v.x = value; else if (comp == "y") v.y = value; else if (comp == "z") v.z = value;
            return v;
        }
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal float m_TargetWeight = 1f, m_FadeSpeed;
        internal bool m_StopWhenFaded;

        internal AnimationState(Animation owner, AnimationClip clip, string name) { m_Owner = owner; this.clip = clip; this.name = name; wrapMode = clip != null ? clip.wrapMode : WrapMode.Default; }

        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public float normalizedSpeed { get { return length > 0f ? speed / length : 0f; } set { speed = value * length; } }
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }

        internal WrapMode Wrap { get { WrapMode w = wrapMode != WrapMode.Default ? wrapMode : m_Owner.wrapMode; return w == WrapMode.Default ? WrapMode.Once : w; } }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> m_States = new List<AnimationState>();
        List<KeyValuePair<AnimationState, QueueMode>> m_Queue = new List<KeyValuePair<AnimationState, QueueMode>>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; } = WrapMode.Default;
        public AnimationCullingType cullingType { get; set; } = AnimationCullingType.AlwaysAnimate;
        public bool animatePhysics { get; set; }
        public Bounds localBounds { get; set; }
        [Obsolete] public bool animateOnlyIfVisible { get; set; }

        public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States).GetEnumerator(); }
        public int GetClipCount() { return m_States.Count; }
        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            AnimationState s = this[newName];
            if (s != null) { s.clip = clip; return; }
            m_States.Add(new AnimationState(this, clip, newName));
        }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddClip(clip, newName); }
        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }

        public bool isPlaying { get { return m_States.Exists(s => s.enabled); } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        AnimationState DefaultState()
        {
            if (clip == null) return null;
            AnimationState s = m_States.Find(x => x.clip == clip);
            if (s == null) { AddClip(clip, clip.name); s = this[clip.name]; }
            return s;
        }
        void StopOthers(AnimationState keep, PlayMode mode)
        {
            foreach (AnimationState s in m_States)
                if (s != keep && (mode == PlayMode.StopAll || s.layer == keep.layer)) { s.enabled = false; s.time = 0f; s.weight = 0f; }
        }
        void StartState(AnimationState s) { if (!s.enabled) { s.enabled = true; s.time = s.speed < 0f ? s.length : 0f; } s.m_StopWhenFaded = false; }

        public bool Play() { return Play(PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode)
        {
            AnimationState s = DefaultState();
            return s != null && Play(s.name, mode);
        }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) { Debug.LogWarning("The AnimationClip '" + animation + "' used by the Animation component '" + name + "' must be added first"); return false; }
            StopOthers(s, mode);
            StartState(s);
            s.weight = s.m_TargetWeight = 1f; s.m_FadeSpeed = 0f;
            return true;
        }
        public void CrossFade(string animation) { CrossFade(animation, 0.3f, PlayMode.StopSameLayer); }
        public void CrossFade(string animation, float fadeLength) { CrossFade(animation, fadeLength, PlayMode.StopSameLayer); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) { Debug.LogWarning("The AnimationState '" + animation + "' could not be played because it couldn't be found!"); return; }
            if (fadeLength <= 0f) { Play(animation, mode); return; }
            foreach (AnimationState o in m_States)
                if (o != s && o.enabled && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.m_TargetWeight = 0f; o.m_FadeSpeed = 1f / fadeLength; o.m_StopWhenFaded = true; }
            StartState(s);
            s.m_TargetWeight = 1f; s.m_FadeSpeed = 1f / fadeLength;
        }
        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f)
        {
            AnimationState s = this[animation];
            if (s == null) return;
            StartState(s);
            s.m_TargetWeight = targetWeight; s.m_FadeSpeed = fadeLength > 0f ? 1f / fadeLength : float.PositiveInfinity;
        }
        public AnimationState PlayQueued(string animation) { return Queue(animation, QueueMode.CompleteOthers, 0f); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return Queue(animation, queue, 0f); }
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode) { return Queue(animation, queue, 0f); }
        public AnimationState CrossFadeQueued(string animation) { return Queue(animation, QueueMode.CompleteOthers, 0.3f); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return Queue(animation, QueueMode.CompleteOthers, fadeLength); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return Queue(animation, queue, fadeLength); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return Queue(animation, queue, fadeLength); }
        AnimationState Queue(string animation, QueueMode queue, float fade)
        {
            AnimationState s = this[animation];
            if (s == null) return null;
            // Played now, the queued copy starts from the clip's beginning even while the clip is already playing.
            if (queue == QueueMode.PlayNow || !isPlaying) { if (s.enabled) s.time = s.speed < 0f ? s.length : 0f; CrossFade(animation, fade); return s; }
            s.m_FadeSpeed = fade > 0f ? 1f / fade : 0f;
            m_Queue.Add(new KeyValuePair<AnimationState, QueueMode>(s, queue));
            return s;
        }

        public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; s.weight = 0f; } m_Queue.Clear(); }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; s.weight = 0f; } }
        public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
        public void Sample() { foreach (AnimationState s in m_States) if (s.enabled && s.clip != null) s.clip.SampleAnimation(gameObject, s.time); }
        public void SyncLayer(int layer) { }

        void Awake()
        {
            if (clip != null) DefaultState();
        }
        void OnEnable()
        {
            if (playAutomatically && clip != null && !isPlaying) Play();
        }

        // Advances the playing states once a frame (called by the host's frame loop, as Unity's animation update).
        void Update()
        {
            float dt = Time.deltaTime;
            foreach (AnimationState s in m_States.ToArray())
            {
                if (!s.enabled) continue;
                if (s.m_FadeSpeed > 0f) s.weight = Mathf.MoveTowards(s.weight, s.m_TargetWeight, s.m_FadeSpeed * dt);
                else s.weight = s.m_TargetWeight;
                if (s.m_StopWhenFaded && s.weight <= 0f) { s.enabled = false; s.time = 0f; continue; }
                float before = s.time;
                s.time += dt * s.speed;
                FireEvents(s, before, s.time);
                if (!this) return;
                float len = s.length;
                WrapMode w = s.Wrap;
                if ((w == WrapMode.Once) && (s.speed >= 0f ? s.time >= len : s.time <= 0f)) { s.enabled = false; s.time = 0f; s.weight = 0f; continue; }
                if (w == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, len);
                if (s.clip != null && !s.clip.empty) s.clip.SampleAnimation(gameObject, w == WrapMode.Loop && len > 0f ? Mathf.Repeat(s.time, len) : w == WrapMode.PingPong && len > 0f ? Mathf.PingPong(s.time, len) : s.time);
            }
            if (m_Queue.Count > 0 && !isPlaying)
            {
                AnimationState next = m_Queue[0].Key;
                m_Queue.RemoveAt(0);
                float fade = next.m_FadeSpeed > 0f ? 1f / next.m_FadeSpeed : 0f;
                CrossFade(next.name, fade);
            }
        }
        void FireEvents(AnimationState s, float from, float to)
        {
            if (s.clip == null || s.clip.EventList.Count == 0 || to <= from) return;
            float len = s.length;
            foreach (AnimationEvent e in s.clip.EventList.ToArray())
            {
                bool hit = false;
                if (len > 0f && s.Wrap == WrapMode.Loop)
                {
                    for (float k = Mathf.Floor(from / len) * len; k <= to && !hit; k += len) hit = e.time + k > from && e.time + k <= to;
                }
                else hit = e.time > from && e.time <= to || (from == 0f && e.time == 0f);
                if (!hit) continue;
                e.animationState = s;
                object arg = e.objectReferenceParameter != null ? e.objectReferenceParameter : !string.IsNullOrEmpty(e.stringParameter) ? e.stringParameter : e.intParameter != 0 ? (object)e.intParameter : e.floatParameter != 0f ? (object)e.floatParameter : e;
                gameObject.SendMessage(e.functionName, arg, e.messageOptions);
            }
        }

        internal override void AfterClone()
        {
            var map = new Dictionary<AnimationState, AnimationState>();
            var states = new List<AnimationState>();
            foreach (AnimationState s in m_States)
            {
                var c = new AnimationState(this, s.clip, s.name) { wrapMode = s.wrapMode, speed = s.speed, layer = s.layer, enabled = s.enabled, time = s.time, weight = s.weight, blendMode = s.blendMode };
                map[s] = c; states.Add(c);
            }
            m_States = states;
            m_Queue = m_Queue.ConvertAll(p => new KeyValuePair<AnimationState, QueueMode>(map[p.Key], p.Value));
        }
    }
}
