/*
 * Handler for a HEAD request: it records only the announced content length, which stays -1 until a
 * length arrives, and refuses any body data.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Download
{
    /// <summary>
    /// HeadMethod的Handler用于获取文件size
    /// </summary>
    public class DownloadHandlerSize : DownloadHandlerScript
    {
        protected internal int GetSize()
        {
            return m_lContentLength;
        }
        protected int m_lContentLength = -1;
        /// <summary>
        /// A small shared buffer is enough, since no data is kept.
        /// </summary>
        protected static byte[] buffer = new byte[10];

        public DownloadHandlerSize() : base(buffer)
        {

        }

        protected override bool ReceiveData(byte[] data, int datalength)
        {
            return false;
        }

        protected override void ReceiveContentLength(int contentLength)
        {
            m_lContentLength = contentLength;
        }
    }

}
