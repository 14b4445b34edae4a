using System;
using UnityEngine;
using UnityEngine.Networking;

namespace Download
{
    /// <summary>
    /// One HTTP POST of a form, run by UploadManager. The callbacks get the item; call Destory
    /// when done with it.
    /// </summary>
    public abstract class UploadItemBase : IDownloadItem
    {
        protected internal string m_strUrl = string.Empty;
        protected internal UnityWebRequest m_request;
        protected internal Action<UploadItemBase> m_OnSuccess;
        protected internal Action<UploadItemBase, string> m_OnError;
        protected string m_strText = string.Empty;

        public string URL
        {
            get { return m_strUrl; }
        }

        /// <summary>
        /// The server's answer, once the upload has succeeded.
        /// </summary>
        public string GetText()
        {
            return m_strText;
        }

        /// <summary>
        /// Gives the item back to UploadManager; a running upload is dropped.
        /// </summary>
        public void Destory()
        {
            UploadManager.Instance.DestoryItem(this);
        }

        protected internal abstract WWWForm BuildForm();

        protected internal void Start()
        {
            m_request = UnityWebRequest.Post(m_strUrl, BuildForm());
            m_request.Send();
        }

        /// <summary>
        /// Keeps the answer text and frees the request; returns the error, or null.
        /// </summary>
        protected internal string Finish()
        {
            string error = m_request.error;
            if (string.IsNullOrEmpty(error) && m_request.downloadHandler != null)
                m_strText = m_request.downloadHandler.text;
            m_request.Dispose();
            m_request = null;
            return string.IsNullOrEmpty(error) ? null : error;
        }

        protected internal override void Init()
        {
            m_strText = string.Empty;
        }

        protected internal override void Release()
        {
            if (m_request != null)
            {
                m_request.Dispose();
                m_request = null;
            }
            m_strUrl = string.Empty;
            m_strText = string.Empty;
            m_OnSuccess = null;
            m_OnError = null;
        }
    }
}
