// Stand-in for the Unity engine (a host that is not rebuilt): the old WWW class, over UnityWebRequest (a plain absolute path reads the file).
using System;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest m_Request;
        AssetBundle m_Bundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            m_Request = new UnityWebRequest(url, postData == null ? UnityWebRequest.kHttpVerbGET : UnityWebRequest.kHttpVerbPOST, new DownloadHandlerBuffer(), postData == null ? null : new UploadHandlerRaw(postData) { contentType = "application/x-www-form-urlencoded" });
            if (headers != null)
                foreach (var h in headers)
                {
                    if (postData != null && string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) m_Request.uploadHandler.contentType = h.Value;
                    else m_Request.SetRequestHeader(h.Key, h.Value);
                }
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
