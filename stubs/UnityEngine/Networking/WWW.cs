// Stand-in for the Unity engine (a host that is not rebuilt): the old WWW class, over UnityWebRequest (a plain absolute path reads the file).
using System;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest m_Request;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            this.url = url;
            m_Request = new UnityWebRequest(url, UnityWebRequest.kHttpVerbGET, new DownloadHandlerBuffer(), null);
            m_Request.SendWebRequest();
        }

        public string url { get; }
        public bool isDone { get { return m_Request.isDone; } }
        public string error { get { return m_Request.isDone ? m_Request.error : null; } }
        public byte[] bytes { get { return isDone ? m_Request.downloadHandler.data : new byte[0]; } }
        public string text { get { return isDone ? m_Request.downloadHandler.text : ""; } }
        public override bool keepWaiting { get { return !isDone; } }

        /// <summary>A new texture of the downloaded image (not decoded; a PNG's size is read).</summary>
        public Texture2D texture { get { var t = new Texture2D(2, 2); LoadImageIntoTexture(t); return t; } }
        public void LoadImageIntoTexture(Texture2D texture) { if (isDone && string.IsNullOrEmpty(error)) texture.LoadImage(bytes); }
        /// <summary>The downloaded WAV file as an AudioClip (other formats give an empty clip).</summary>
        public AudioClip GetAudioClip() { return GetAudioClip(true, false, AudioType.UNKNOWN); }
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(url ?? "");
            return AudioClip.FromWav(bytes, name) ?? AudioClip.Create(name, 1, 1, 44100, stream);
        }
        public AssetBundle assetBundle { get { return m_Bundle ?? (m_Bundle = isDone ? AssetBundle.LoadFromMemory(bytes) : null); } }

        public void Dispose() { m_Request.Dispose(); }
    }
}
