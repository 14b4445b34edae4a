// Stand-in for the Unity engine (a host that is not rebuilt): legacy Animation with its states (time advancing each frame, wrap modes,
// cross-fades, queues, events), and AnimationClip (a length and events).
using System.Collections;
using System.Collections.Generic;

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
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
        float m_Length;

        public AnimationClip() { Resources.Track(this); }

        public float length { get { return m_Length; } }
        public WrapMode wrapMode { get; set; } = WrapMode.Default;
        public AnimationEvent[] events { get { return m_Events.ToArray(); } set { m_Events.Clear(); if (value != null) m_Events.AddRange(value); m_Events.Sort((a, b) => a.time.CompareTo(b.time)); } }
        internal List<AnimationEvent> EventList { get { return m_Events; } }
        /// <summary>Sets the length (clips from bundles carry only a length).</summary>
        internal void SetLength(float length) { m_Length = length; }

        /// <summary>Clips carry no curves here, so sampling changes nothing.</summary>
        public void SampleAnimation(GameObject go, float time) { }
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

        internal WrapMode Wrap { get { WrapMode w = wrapMode != WrapMode.Default ? wrapMode : m_Owner.wrapMode; return w == WrapMode.Default ? WrapMode.Once : w; } }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> m_States = new List<AnimationState>();
        List<KeyValuePair<AnimationState, QueueMode>> m_Queue = new List<KeyValuePair<AnimationState, QueueMode>>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; } = WrapMode.Default;
        /// <summary>
        /// The culling type is stored but never read: every enabled state advances each frame as
        /// with AlwaysAnimate. Unity, under BasedOnRenderers, stops updating while the renderers
        /// are not visible.
        /// </summary>
        public AnimationCullingType cullingType { get; set; } = AnimationCullingType.AlwaysAnimate;

        public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States).GetEnumerator(); }
        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            AnimationState s = this[newName];
            if (s != null) { s.clip = clip; return; }
            m_States.Add(new AnimationState(this, clip, newName));
        }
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
                if (s != keep && (mode == PlayMode.StopAll || s.layer == keep.layer)) StopState(s);
        }
        void StartState(AnimationState s) { if (!s.enabled) { s.enabled = true; s.time = s.speed < 0f ? s.length : 0f; } s.m_StopWhenFaded = false; }
        static void StopState(AnimationState s) { s.enabled = false; s.time = 0f; s.weight = 0f; }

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
        /// <summary>
        /// Unlike Unity, which plays a queued animation on a new copy of its state, this returns
        /// and queues the clip's own state. Queuing the same name twice therefore enqueues one
        /// shared state.
        /// </summary>
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return Queue(animation, queue, fadeLength); }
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

        public void Stop() { foreach (AnimationState s in m_States) StopState(s); m_Queue.Clear(); }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) StopState(s); }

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
                if ((w == WrapMode.Once) && (s.speed >= 0f ? s.time >= len : s.time <= 0f)) { StopState(s); continue; }
                if (w == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, len);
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
                // Unity hands the receiver the parameter that matches its method's signature. This
                // stub picks the first one set, in the order object reference, non-empty string,
                // non-zero int, non-zero float, and otherwise the event itself. A receiver taking
                // a float therefore gets the string when both are set, and a zero int or float is
                // never passed as a number.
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
