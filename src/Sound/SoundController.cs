/*
 * Plays sounds as pooled SoundObject nodes and drives them every frame. Each PlaySound takes a
 * node from m_SoundPool and a holder GameObject from GameObjectPool under the "SoundObject" key,
 * starts the node Running and adds it to m_SoundList. Update, registered by Init, ticks running
 * sounds and collects nodes in any other state into m_RemoveList. On the following Update those
 * nodes leave the list, their holders are recovered and the nodes go back to the pool.
 */
using System.Collections.Generic;

namespace Sound
{
    public class SoundController
    {
        private static SoundController s_Instance;

        public static SoundController Instance
        {
            get
            {
                if (s_Instance == null) s_Instance = new SoundController();
                return s_Instance;
            }
        }

        /// <summary>
        /// When false, PlaySound by name still creates the node and holder but InitSound skips
        /// loading the resource.
        /// </summary>
        public bool IsLoadEnable
        {
            get
            {
                return m_IsLoadEnable;
            }
            set
            {
                m_IsLoadEnable = value;
            }
        }

        public bool MuteAllSound
        {
            get
            {
                return m_MuteAllSound;
            }
            set
            {
                m_MuteAllSound = value;
                // Pushes the new global mute to every listed sound; each sound combines it with
                // its own Mute flag.
                for (int i = 0; i < m_SoundList.Count; ++i)
                {
                    m_SoundList[i].RefreshMute();
                }
            }
        }

        public void Init()
        {
            LogicBaseGlobal.RegisterUpdate(Update, "SoundController");
        }

        public void ClearPool()
        {
            m_SoundPool.Clear();
            // Trims list capacity to the current counts once the pool is emptied.
            m_SoundList.Capacity = m_SoundList.Count;
            m_RemoveList.Capacity = m_RemoveList.Count;
        }

        protected UnityEngine.GameObject GetSoundGameObject(string name)
        {
            UnityEngine.GameObject go = Logic.Mono.GameObjectPool.Instance.GetGameObject("SoundObject");
            go.SetActive(true);
            go.name = name;
            return go;
        }

        protected SoundObject GetSoundNode(string name, SoundEndCallback callback, object callbackParam, bool bCanPool = false)
        {
            SoundObject so = m_SoundPool.GetNode();
            so.Data.SoundEndCallBack = callback;
            so.Data.CallBackParam = callbackParam;
            so.Name = name;
            so.MData.bCanPool = bCanPool;

            return so;
        }

        /// <summary>
        /// Loads the named resource at a world position; a negative duration makes the sound loop
        /// with no timed end.
        /// </summary>
        public SoundObject PlaySound(string name, UnityEngine.Vector3 vPos, float duration, SoundEndCallback callback, object callbackParam, bool bCanPool = true)
        {
            SoundObject so = GetSoundNode(name, callback, callbackParam, bCanPool);

            so.InitSound(GetSoundGameObject(name), true);
            so.Position = vPos;
            so.Duration = duration;

            m_SoundList.Add(so);

            return so;
        }

        /// <summary>
        /// Attaches an existing GameObject instead of loading a resource, and bCanPool keeps its
        /// default of false.
        /// </summary>
        public SoundObject PlaySound(UnityEngine.GameObject go, float duration, SoundEndCallback callback, object callbackParam)
        {
            SoundObject so = GetSoundNode(go.name, callback, callbackParam);

            so.InitSound(GetSoundGameObject(go.name), false);
            so.Duration = duration;
            so.SetAttachGameObject(go);

            m_SoundList.Add(so);

            return so;
        }

        /// <summary>
        /// Removal from m_SoundList happens in a later Update, once the object's state is no longer
        /// Running.
        /// </summary>
        public void ReleaseSound(SoundObject sound)
        {
            if (sound == null) return;
            sound.Release();
        }

        public void Update()
        {
            for (int i = 0; i < m_RemoveList.Count; ++i)
            {
                // A node that has already left the list is skipped, so it is not recovered twice.
                int index = m_SoundList.IndexOf(m_RemoveList[i]);

                if (index < 0)
                    continue;

                m_SoundList.RemoveAt(index);
                m_RemoveList[i].RecoverSound();
                m_SoundPool.RecoverNode(m_RemoveList[i]);
            }

            m_RemoveList.Clear();

            for (int i = 0; i < m_SoundList.Count; ++i)
            {
                // Nodes that are not Running wait one frame in m_RemoveList before they are
                // recovered.
                if (m_SoundList[i].State == Logic.Mono.ModelObjectState.Running)
                {
                    m_SoundList[i].Update();
                }
                else
                {
                    m_RemoveList.Add(m_SoundList[i]);
                }
            }
        }

        private List<SoundObject> m_SoundList = new List<SoundObject>();
        private List<SoundObject> m_RemoveList = new List<SoundObject>();
        protected SimpleObjectPoll<SoundObject> m_SoundPool = new SimpleObjectPoll<SoundObject>();

        protected bool m_MuteAllSound = false;

        private bool m_IsLoadEnable = true;
    }
}
