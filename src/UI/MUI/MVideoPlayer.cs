/*
 * Shows a video inside a raw-image UI control by having a Unity VideoPlayer render into a
 * RenderTexture that the control displays as its texture. Awake sizes that texture to the
 * control's rect and binds it to the player. OnAwake looks up the player and audio source on the
 * same GameObject when none are serialized, then hooks the player's prepare and end events to UI
 * event dispatches. Skin loading resolves a path from the skin bundle and sets it as the player's
 * URL. The other members pass through to the VideoPlayer or AudioSource, with int and string forms
 * of enum and bool settings for configuration that uses those types.
 */
using UnityEngine;
using UnityEngine.Video;

namespace UI.MUI
{
    public class MVideoPlayer : MRawImage
    {
        #region Content
        /// <summary>
        /// Created, resized and released by TryRefreshRenderTexture. The same object is both the
        /// player's render target and the image's displayed texture, so replacing it anywhere else
        /// leaves the two out of step.
        /// </summary>
        protected RenderTexture m_renderTexture = null;
        /// <summary>
        /// May be set in the inspector; if it is left null, OnAwake takes the VideoPlayer on the
        /// same GameObject.
        /// </summary>
        [SerializeField]
        protected VideoPlayer m_uVideoPlayer = null;
        /// <summary>
        /// Same fallback as the player: if this is null, OnAwake takes the AudioSource on the same
        /// GameObject. Every audio property below dereferences this field.
        /// </summary>
        [SerializeField]
        protected AudioSource m_uAudioSource = null;

        public MVideoPlayer()
            : base()
        {
            // Tags the control with UiTypeEnmu.videoplayer, whose value is 37.
            m_uiType = (int)UiTypeEnmu.videoplayer;
            m_canBeQuickFound = true;
        }

        protected override void Awake()
        {
            base.Awake();

            // Runs after the base Awake and dereferences uVideoPlayer, so the player has to be
            // assigned by then, either serialized or filled in by OnAwake.
            TryRefreshRenderTexture();
        }

        protected override void OnAwake()
        {
            base.OnAwake();

            // Falls back to component lookup only when nothing was serialized, so an inspector
            // reference always wins.
            if(m_uVideoPlayer == null) m_uVideoPlayer = GetComponent<VideoPlayer>();
            if(m_uAudioSource == null) m_uAudioSource = GetComponent<AudioSource>();

            // Preparation finishing is reported as ItemIndexChange and reaching the end as
            // ValueChange; see OnFrameEnd and OnLoopEnd.
            m_uVideoPlayer.prepareCompleted += OnVideoPlayerPrepareCompleted;
            m_uVideoPlayer.loopPointReached += OnVideoPlayerLoopPointReached;
        }

        public virtual VideoPlayer uVideoPlayer
        {
            get { return m_uVideoPlayer; }
            set { m_uVideoPlayer = value; }
        }
        protected AudioSource uAudioSource
        {
            get { return m_uAudioSource; }
            set { m_uAudioSource = value; }
        }
        #endregion

        #region Seek
        public virtual RenderTexture renderTexture
        {
            get { return m_renderTexture; }
            // Sets only the field; texture and targetTexture stay as they are until
            // TryRefreshRenderTexture runs, and that call releases this texture if its size
            // differs from the rect.
            set { m_renderTexture = value; }
        }

        public virtual void Play()
        {
            // Forwards straight to the VideoPlayer, so m_uVideoPlayer must be set. The same holds
            // for Stop and every video property below.
            m_uVideoPlayer.Play();
        }

        public virtual void Stop()
        {
            m_uVideoPlayer.Stop();
        }
        #endregion
        #region Callback
        /// <summary>
        /// Resolves uiSkin to a full path through the skin resource bundle. A missing resource data
        /// object or an empty path reports SkinLoadError. Otherwise the path becomes the player's
        /// URL and SkinLoaded is reported.
        /// </summary>
        protected override void DoTryLoadSkin()
        {
            string fullPath = null;
            if(m_skinResData == null)
            {
                SkinLoadError();
            }
            else
            {
                fullPath = m_skinResData.bundle.GetResFullPath(uiSkin);
            }
            if (string.IsNullOrEmpty(fullPath))
            {
                SkinLoadError();
            }
            else
            {
                videoUrl = fullPath;
                SkinLoaded();
            }
        }
        /// <summary>
        /// Left empty, so whatever the base class does here is not run for this control.
        /// </summary>
        protected override void RefreshShowSkinResData()
        {
        }

        /// <summary>
        /// Keeps one RenderTexture matching the control's rect, then binds it as both the displayed
        /// texture and the player's target. Call it again after the rect changes.
        /// </summary>
        public virtual void TryRefreshRenderTexture()
        {
            // A texture whose size no longer matches is released before it is dropped, so its GPU
            // memory is freed.
            if(m_renderTexture != null && (m_renderTexture.width != rect.width || m_renderTexture.height != rect.height))
            {
                m_renderTexture.Release();
                m_renderTexture = null;
            }
            if(m_renderTexture == null)
                m_renderTexture = new RenderTexture(Mathf.CeilToInt(rect.width), Mathf.CeilToInt(rect.height), 1);
            texture = m_renderTexture;
            uVideoPlayer.targetTexture = m_renderTexture;
        }

        /// <summary>
        /// Raised by the player once preparation finishes; the VideoPlayer argument is ignored.
        /// </summary>
        protected void OnVideoPlayerPrepareCompleted(VideoPlayer source)
        {
            OnFrameEnd();
        }

        protected virtual void OnFrameEnd()
        {
            // Dispatches ItemIndexChange with no data; subclasses can override this to change what
            // preparation completion reports.
            DispatchEvent(UiEvent.UiEvtEnum.ItemIndexChange, null, false);
        }

        protected virtual void OnVideoPlayerLoopPointReached(VideoPlayer source)
        {
            // Unity raises loopPointReached when playback reaches the end of the video, whether or
            // not looping is on.
            OnLoopEnd();
        }

        protected virtual void OnLoopEnd()
        {
            // Dispatches ValueChange with no data, so listeners get this once per pass through the
            // video.
            DispatchEvent(UiEvent.UiEvtEnum.ValueChange, null, false);
        }
        #endregion

        #region Video
        public virtual VideoSource source   //允许设置视频源是内容片段还是URL
        {
            get { return m_uVideoPlayer.source; }
            set { m_uVideoPlayer.source = value; }
        }
        /// <summary>
        /// Exposes the enum as an int for numeric configuration. The setter casts without a range
        /// check, so an int that matches no VideoSource member is passed to the player unchanged.
        /// </summary>
        public virtual int sourceNum
        {
            get { return (int)source; }
            set { source = (VideoSource)value; }
        }
        public virtual VideoClip videoClip //允许更改在视频播放器中播放的视频。
        {
            get { return m_uVideoPlayer.clip; }
            set { m_uVideoPlayer.clip = value; }
        }
        public virtual string videoUrl   // 视频播放视频的URL
        {
            get { return m_uVideoPlayer.url; }
            set { m_uVideoPlayer.url = value; }
        }
        public virtual bool videoPlayOnAwake // 判断视频播放器是否在启用时开始播放。
        {
            get { return m_uVideoPlayer.playOnAwake; }
            set { m_uVideoPlayer.playOnAwake = value; }
        }
        /// <summary>
        /// String form of the bool, converted through the base class's ConvertBoolToStr and
        /// ConvertStrToBool. Every *Str property in this class uses this same pair.
        /// </summary>
        public virtual string videoPlayOnAwakeStr
        {
            get { return ConvertBoolToStr(videoPlayOnAwake); }
            set { videoPlayOnAwake = ConvertStrToBool(value); }
        }
        public virtual bool waitForFirstFrame    //它提供了一种机制来确保视频播放器在播放视频之前等待第一帧。
        {
            get { return m_uVideoPlayer.waitForFirstFrame; }
            set { m_uVideoPlayer.waitForFirstFrame = value; }
        }
        public virtual string waitForFirstFrameStr
        {
            get { return ConvertBoolToStr(waitForFirstFrame); }
            set { waitForFirstFrame = ConvertStrToBool(value); }
        }
        public virtual bool videoIsLooping   //判断视频播放器是否循环
        {
            get { return m_uVideoPlayer.isLooping; }
            set { m_uVideoPlayer.isLooping = value; }
        }
        public virtual string dideoIsLoopingStr
        {
            get { return ConvertBoolToStr(videoIsLooping); }
            set { videoIsLooping = ConvertStrToBool(value); }
        }
        public virtual float playbackSpeed   //控制视频播放速度
        {
            get { return m_uVideoPlayer.playbackSpeed; }
            set { m_uVideoPlayer.playbackSpeed = value; }
        }
        public virtual VideoRenderMode renderMode  //视频返回视频播放器当前使用的渲染模式。
        {
            get { return m_uVideoPlayer.renderMode; }
            set { m_uVideoPlayer.renderMode = value; }
        }
        /// <summary>
        /// Int form of renderMode; as with sourceNum, the cast does no range check.
        /// </summary>
        public virtual int renderModeNum
        {
            get { return (int)renderMode; }
            set { renderMode = (VideoRenderMode)value; }
        }
        public virtual Camera targetCamera    //查看目标相机，视频播放器在渲染模式设置为相机周围时正在渲染到这个相机。
        {
            get { return m_uVideoPlayer.targetCamera; }
            set { m_uVideoPlayer.targetCamera = value; }
        }
        public virtual float targetCameraAlpha    //视频播放器返回一个0-1的分数，用于确定视频播放器渲染到目标相机上的前景视频的量。
        {
            get { return m_uVideoPlayer.targetCameraAlpha; }
            set { m_uVideoPlayer.targetCameraAlpha = value; }
        }
        public virtual VideoAspectRatio aspectRatio   //视频播放器当前用于调整视频图像的长宽比。
        {
            get { return m_uVideoPlayer.aspectRatio; }
            set { m_uVideoPlayer.aspectRatio = value; }
        }
        public virtual int aspectRatioNum
        {
            get { return (int)aspectRatio; }
            set { aspectRatio = (VideoAspectRatio)value; }
        }
        public virtual VideoAudioOutputMode audioOutputMode    //视频返回视频播放器当前使用的音频输出模式。
        {
            get { return m_uVideoPlayer.audioOutputMode; }
            set { m_uVideoPlayer.audioOutputMode = value; }
        }
        public virtual int audioOutputModeNum
        {
            get { return (int)audioOutputMode; }
            set { audioOutputMode = (VideoAudioOutputMode)value; }
        }
        /// <summary>
        /// Sets how many audio tracks the player controls. Track indices passed to
        /// SetTargetAudioSource are counted within this number.
        /// </summary>
        public virtual ushort controlledAudioTrackCount  //获取视频播放器可以控制的音频轨道数量
        {
            get { return m_uVideoPlayer.controlledAudioTrackCount; }
            set { m_uVideoPlayer.controlledAudioTrackCount = value; }
        }
        /// <summary>
        /// Routes one audio track to the given source. That source may differ from m_uAudioSource,
        /// and this method does not touch that field.
        /// </summary>
        public virtual void SetTargetAudioSource(ushort trackIndex, AudioSource source)   //设置要接受视频播放器发出的音频的音频源。
        {
            m_uVideoPlayer.SetTargetAudioSource(trackIndex, source);
        }
        #endregion

        #region  Audio
        /// <summary>
        /// The audio block reads and writes m_uAudioSource directly, so each of its properties
        /// needs that field to be non-null.
        /// </summary>
        public virtual AudioClip audioClip //获取当前附加到源的音频剪辑。
        {
            get { return m_uAudioSource.clip; }
            set { m_uAudioSource.clip = value; }
        }
        public virtual UnityEngine.Audio.AudioMixerGroup outputAudioMixerGroup  // 获取或设置音频源的输出路由。
        {
            get { return m_uAudioSource.outputAudioMixerGroup; }
            set { m_uAudioSource.outputAudioMixerGroup = value; }
        }
        public virtual bool mute //获取或设置音频源是否静音。
        {
            get { return m_uAudioSource.mute; }
            set { m_uAudioSource.mute = value; }
        }
        public virtual string muteStr
        {
            get { return ConvertBoolToStr(mute); }
            set { mute = ConvertStrToBool(value); }
        }
        public virtual bool bypassEffects //获取或设置源是否禁用或启用特效处理(ReverbZone除外)。
        {
            get { return m_uAudioSource.bypassEffects; }
            set { m_uAudioSource.bypassEffects = value; }
        }
        public virtual string bypassEffectsStr
        {
            get { return ConvertBoolToStr(bypassEffects); }
            set { bypassEffects = ConvertStrToBool(value); }
        }
        public virtual bool bypassListenerEffects //获取或设置连接到AudioListener的全局效果是否对此源禁用。
        {
            get { return m_uAudioSource.bypassListenerEffects; }
            set { m_uAudioSource.bypassListenerEffects = value; }
        }
        public virtual string bypassListenerEffectsStr
        {
            get { return ConvertBoolToStr(bypassListenerEffects); }
            set { bypassListenerEffects = ConvertStrToBool(value); }
        }
        public virtual bool bypassReverbZones //获取或设置源是否禁用或启用自定义反射效果AudioReverbZone s(不过效果是应用的但ReverbZone没有效果发送)。
        {
            get { return m_uAudioSource.bypassReverbZones; }
            set { m_uAudioSource.bypassReverbZones = value; }
        }
        public virtual string bypassReverbZonesStr
        {
            get { return ConvertBoolToStr(bypassReverbZones); }
            set { bypassReverbZones = ConvertStrToBool(value); }
        }
        public virtual bool audioPlayOnAwake
        {
            get { return m_uAudioSource.playOnAwake; }
            set { m_uAudioSource.playOnAwake = value; }
        }
        public virtual string audioPlayOnAwakeStr
        {
            get { return ConvertBoolToStr(audioPlayOnAwake); }
            set { audioPlayOnAwake = ConvertStrToBool(value); }
        }
        public virtual bool audioLoop
        {
            get { return m_uAudioSource.loop; }
            set { m_uAudioSource.loop = value; }
        }
        public virtual string audioLoopStr
        {
            get { return ConvertBoolToStr(audioLoop); }
            set { audioLoop = ConvertStrToBool(value); }
        }
        /// <summary>
        /// Writes the int straight to the AudioSource without clamping it here.
        /// </summary>
        public virtual int audioPriority //获取或设置场景中音频源的优先级。0为最高优先级256为最低优先级(默认128)。
        {
            get { return m_uAudioSource.priority; }
            set { m_uAudioSource.priority = value; }
        }
        public virtual float audioVolume //来源的音量大小。
        {
            get { return m_uAudioSource.volume; }
            set { m_uAudioSource.volume = value; }
        }
        public virtual float audioPitch //音频来源的音调。
        {
            get { return m_uAudioSource.pitch; }
            set { m_uAudioSource.pitch = value; }
        }
        public virtual float panStereo //设置立体声声相水平，使声音来自左，右或列于两者之间。
        {
            get { return m_uAudioSource.panStereo; }
            set { m_uAudioSource.panStereo = value; }
        }
        public virtual float spatialBlend   //设置场景中受3D引擎影响的音频源的程度。
        {
            get { return m_uAudioSource.spatialBlend; }
            set { m_uAudioSource.spatialBlend = value; }
        }
        public virtual float reverbZoneMix //设置音频源的输出中有多少信号将被发送到混响室。
        {
            get { return m_uAudioSource.reverbZoneMix; }
            set { m_uAudioSource.reverbZoneMix = value; }
        }
        #endregion
    }
}
