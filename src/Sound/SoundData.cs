/*
 * Holds the per-play state of a sound and the pooled object that plays it. SoundData keeps pitch
 * and volume in raw fields until an AudioSource exists, then forwards them to it; -1 marks a raw
 * value as unset. SoundObject.InitSound records the start time, sets Running and may load the
 * resource. SetAttachGameObject then picks up the AudioSource, starts playback, applies loop,
 * volume, pitch and mute, and parents the loaded object under the holder. Update ends the sound
 * once a non-negative Duration has passed. End stops it, runs the end callback once and releases
 * it, and RecoverSound returns the holder and resets the data for reuse.
 */
namespace Sound
{
    public class SoundData
    {
        public UnityEngine.AudioSource AudioObject
        {
            get
            {
                return audioSource;
            }
        }

        /// <summary>
        /// Before an AudioSource exists, writes are kept in rawPlayPitch and applied at attach;
        /// afterwards they go straight to the source and rawPlayPitch is left unchanged.
        /// </summary>
        public float Pitch
        {
            get
            {
                if (audioSource == null)
                    return rawPlayPitch;

                return audioSource.pitch;
            }
            set
            {
                if (audioSource != null)
                {
                    audioSource.pitch = value;
                    return;
                }

                rawPlayPitch = value;
            }
        }

        public float Volume
        {
            get
            {
                if (audioSource == null)
                    return rawVolume;

                return audioSource.volume;
            }
            set
            {
                if (audioSource != null)
                {
                    audioSource.volume = value;
                    return;
                }

                rawVolume = value;
            }
        }

        /// <summary>
        /// Returns every field to its initial value, with -1 again marking pitch and volume as
        /// unset.
        /// </summary>
        public void Reset()
        {
            audioSource = null;
            CallBackParam = null;
            fBeginTime = 0f;
            bIsEnable = true;
            bIsLoaded = false;
            fDuration = 0f;
            SoundEndCallBack = null;
            rawPlayPitch = -1;
            rawVolume = -1;
            bMute = false;
        }

        protected internal SoundEndCallback SoundEndCallBack = null;
        /// <summary>
        /// Seconds of play; a negative value means looping with no timed end.
        /// </summary>
        protected internal float fDuration = 0f;
        protected internal bool bIsLoaded = false;
        protected internal bool bIsEnable = true;
        /// <summary>
        /// Time.time when InitSound ran; used for the timed end and to tell whether the resource
        /// arrived in the same frame.
        /// </summary>
        protected internal float fBeginTime = 0f;
        protected internal object CallBackParam = null;
        protected internal UnityEngine.AudioSource audioSource = null;

        protected internal float rawPlayPitch = -1;

        protected internal float rawVolume = -1;

        protected internal bool bMute = false;
    }

    public class SoundObject : Logic.Mono.ModelObject
    {
        public SoundData Data
        {
            get
            {
                return m_soundData;
            }
        }

        /// <summary>
        /// Valid only after InitSound has set the holder.
        /// </summary>
        public UnityEngine.Vector3 Position
        {
            get
            {
                return m_RenderObject.transform.position;
            }
            set
            {
                m_RenderObject.transform.position = value;
            }
        }

        public float Duration
        {
            get
            {
                return m_soundData.fDuration;
            }
            set
            {
                // Loop is set here only when the source is already attached; otherwise
                // SetAttachGameObject applies it from fDuration.
                m_soundData.fDuration = value;
                if (m_soundData.audioSource != null)
                {
                    if (m_soundData.fDuration >= 0)
                        m_soundData.audioSource.loop = false;
                    else
                        m_soundData.audioSource.loop = true;
                }
            }
        }

        public bool Enable
        {
            get
            {
                return m_soundData.bIsEnable;
            }
            set
            {
                // Does nothing when the value is unchanged; otherwise it toggles the holder's
                // active state.
                if (m_soundData.bIsEnable == value)
                    return;

                m_soundData.bIsEnable = value;
                m_RenderObject.SetActive(m_soundData.bIsEnable);
            }
        }

        public bool Mute
        {
            get
            {
                return m_soundData.bMute;
            }
            set
            {
                if (m_soundData.bMute == value)
                    return;

                m_soundData.bMute = value;

                RefreshMute();
            }
        }

        protected internal void RefreshMute()
        {
            // The effective mute is this object's flag OR the controller's MuteAllSound.
            bool isMute = m_soundData.bMute || SoundController.Instance.MuteAllSound;
            if(m_soundData.audioSource !=null)
            {
                m_soundData.audioSource.mute = isMute;
            }
        }

        public void InitSound(UnityEngine.GameObject go, bool isLoad)
        {
            m_RenderObject = go;
            m_soundData.fBeginTime = UnityEngine.Time.time;

            // The state is Running before loading starts, so SoundController keeps the node while
            // the resource is still loading.
            SetState(Logic.Mono.ModelObjectState.Running);

            if (isLoad && SoundController.Instance.IsLoadEnable) LoadModel(Name);
        }

        public override void SetAttachGameObject(UnityEngine.GameObject obj)
        {
            LogSystem.Instance.Assert(m_MainBody == null, "Repet load sound.");

            base.SetAttachGameObject(obj);

            if (obj == null) return;

            m_soundData.audioSource = obj.GetComponent<UnityEngine.AudioSource>();
            if (m_soundData.audioSource != null)
            {
                m_soundData.audioSource.Play();
                if (m_soundData.fDuration >= 0)
                    m_soundData.audioSource.loop = false;
                else
                    m_soundData.audioSource.loop = true;
                
                // A negative raw value means unset, so writing the property back keeps the
                // AudioSource's own setting; otherwise the value set before loading is applied.
                if(m_soundData.rawVolume < 0)
                    m_soundData.Volume = m_soundData.Volume;
                else
                    m_soundData.Volume = m_soundData.rawVolume;
            
                if (m_soundData.rawPlayPitch < 0)
                    m_soundData.Pitch = m_soundData.Pitch;
                else
                    m_soundData.Pitch = m_soundData.rawPlayPitch;
            }

            LogSystem.Instance.Assert(m_RenderObject != null, "Load sound resource.");

            // A resource that arrives in the same frame as InitSound is shown. A timed sound that
            // arrives later is disabled, and its holder is deactivated below. A looping sound
            // keeps its current Enable state.
            if (m_soundData.fBeginTime == UnityEngine.Time.time)
                Enable = true;
            else if (Duration >= 0)
                Enable = false;

            obj.transform.parent = m_RenderObject.transform;
            obj.transform.localPosition = UnityEngine.Vector3.zero;
            obj.transform.localEulerAngles = UnityEngine.Vector3.zero;

            // Gives the loaded object the holder's layer.
            PhysicsUtil.SetLayerRecursively(obj, m_RenderObject.layer);

            if (!m_soundData.bIsEnable)
            {
                m_RenderObject.SetActive(false);
            }

            RefreshMute();
        }

        public override void Update()
        {
            base.Update();

            if (m_State != Logic.Mono.ModelObjectState.Running)
                return;
            
            // Example: a sound that began at 10.0 with Duration 2 ends on the first Update after
            // Time.time passes 12.0.
            if (Duration >= 0 && UnityEngine.Time.time - m_soundData.fBeginTime > Duration)
            {
                End();
            }
        }

        public void End()
        {
            if (m_soundData.audioSource != null) m_soundData.audioSource.Stop();
            // The callback is cleared after it runs, so a second End does not call it again.
            if (m_soundData.SoundEndCallBack != null)
            {
                m_soundData.SoundEndCallBack(m_soundData.CallBackParam);
                m_soundData.SoundEndCallBack = null;
            }
            Release();
        }

        protected override void OnAttachRelease(object value, object attachParam)
        {
            m_RenderObject.transform.parent = null;
            base.OnAttachRelease(value, attachParam);
        }

        public override void Release()
        {
            // Ignores objects not started or already destroyed; the holder is hidden and detached
            // but stays assigned until RecoverSound.
            if (m_State == Logic.Mono.ModelObjectState.Destory || m_State == Logic.Mono.ModelObjectState.None)
                return;

            base.Release();

            m_RenderObject.transform.parent = null;
            m_RenderObject.SetActive(false);
        }

        /// <summary>
        /// Called from SoundController.Update after the node leaves m_SoundList. It returns the
        /// holder to GameObjectPool, runs the base destroy and resets SoundData so the next
        /// PlaySound starts from defaults.
        /// </summary>
        public void RecoverSound()
        {
            Logic.Mono.GameObjectPool.Instance.RecoverNode(m_RenderObject, m_modelData.bCanPool, "SoundObject");

            base.Destory();
            m_soundData.Reset();
            m_RenderObject = null;
        }

        protected SoundData m_soundData = new SoundData();
    }
}
