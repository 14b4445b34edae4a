// Stand-in for the Unity engine (a host that is not rebuilt): UnityEngine.Video — VideoPlayer keeps its settings, prepares on the next
// frame, advances its time each frame and raises its events (no video is decoded or drawn), VideoClip and the enums.
namespace UnityEngine.Video
{
    /// <summary>
    /// Play on an unprepared player sets m_PlayWhenPrepared and calls Prepare; the next Update
    /// marks it prepared and starts it, and later Updates advance time.
    /// </summary>
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }
    public enum VideoAspectRatio { NoScaling = 0, FitVertically = 1, FitHorizontally = 2, FitInside = 3, FitOutside = 4, Stretch = 5 }
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }

    public sealed class VideoClip : Object
    {
        /// <summary>
        /// Settable here, unlike Unity, where a VideoClip's length, frameRate, width and height are
        /// read-only and come from the imported video.
        /// </summary>
        public double length { get; set; }
        public double frameRate { get; set; } = 30.0;
        public uint width { get; set; } = 1280;
        public uint height { get; set; } = 720;
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        public event EventHandler prepareCompleted, loopPointReached, started;
        public event ErrorEventHandler errorReceived;
        public event FrameReadyEventHandler frameReady;

        /// <summary>The length the stand-in gives a video played from a URL (it reads no file): 0 ends it on the first frame.</summary>
        public static double urlVideoLength = 0.0;

        bool m_Preparing, m_Prepared, m_Playing, m_PlayWhenPrepared;

        public VideoSource source { get; set; } = VideoSource.VideoClip;
        public VideoClip clip { get; set; }
        public string url { get; set; } = "";
        public bool playOnAwake { get; set; } = true;
        public bool waitForFirstFrame { get; set; } = true;
        public bool isLooping { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public VideoRenderMode renderMode { get; set; } = VideoRenderMode.CameraFarPlane;
        public Camera targetCamera { get; set; }
        public float targetCameraAlpha { get; set; } = 1f;
        public RenderTexture targetTexture { get; set; }
        public VideoAspectRatio aspectRatio { get; set; } = VideoAspectRatio.FitHorizontally;
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.AudioSource;
        public ushort controlledAudioTrackCount { get; set; } = 1;
        public bool sendFrameReadyEvents { get; set; }

        public bool isPlaying { get { return m_Playing; } }
        public double time { get; set; }
        public double length { get { return source == VideoSource.VideoClip ? (clip != null ? clip.length : 0.0) : urlVideoLength; } }
        public double frameRate { get { return clip != null ? clip.frameRate : 30.0; } }
        public long frame { get { return (long)(time * frameRate); } set { time = value / frameRate; } }

        /// <summary>
        /// The body is empty: Unity routes the given audio track to the AudioSource, but this stub
        /// plays no sound.
        /// </summary>
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }

        bool HasContent { get { return source == VideoSource.VideoClip ? clip != null : !string.IsNullOrEmpty(url); } }
        public void Prepare()
        {
            if (m_Prepared || m_Preparing) return;
            if (!HasContent) { errorReceived?.Invoke(this, "VideoPlayer has no " + (source == VideoSource.VideoClip ? "clip" : "url")); return; }
            m_Preparing = true;
        }
        public void Play()
        {
            if (m_Playing) return;
            if (!m_Prepared) { m_PlayWhenPrepared = true; Prepare(); return; }
            m_Playing = true;
            started?.Invoke(this);
        }
        public void Stop() { m_Playing = m_Preparing = m_Prepared = m_PlayWhenPrepared = false; time = 0.0; }

        void OnEnable() { if (playOnAwake && HasContent) Play(); }
        void OnDisable() { Stop(); }
        // Once a frame: finishes a pending Prepare, then advances a playing video and raises loopPointReached at its end.
        void Update()
        {
            if (m_Preparing)
            {
                m_Preparing = false; m_Prepared = true;
                prepareCompleted?.Invoke(this);
                if (!this) return;
                if (m_PlayWhenPrepared) { m_PlayWhenPrepared = false; m_Playing = true; started?.Invoke(this); }
                return;
            }
            if (!isPlaying) return;
            time += Time.deltaTime * playbackSpeed;
            if (sendFrameReadyEvents) frameReady?.Invoke(this, frame);
            if (time < length) return;
            if (isLooping) time = length > 0.0 ? time % length : 0.0; else { m_Playing = false; time = 0.0; }
            loopPointReached?.Invoke(this);
        }
        internal override void AfterClone()
        {
            prepareCompleted = loopPointReached = started = null;
            errorReceived = null; frameReady = null;
        }
    }
}
