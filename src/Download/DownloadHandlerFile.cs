/*
 * Streams an HTTP response body straight into a temp file, using a preallocated pooled buffer as
 * Unity's receive buffer. The constructor opens the file for append when resuming and fresh
 * otherwise. Write failures only set a flag, which DownloadItem polls through IsHappenError.
 * Progress counts the bytes from earlier attempts plus this response against the expected total.
 * Release returns the buffer and closes the file; it runs when the announced length is reached,
 * when content completes, or when the owner calls it.
 */
using System;
using System.IO;
using Memory;
using UnityEngine.Networking;

namespace Download
{
    /// <summary>
    /// 用于替换Http请求的默认Handler,默认Handler会找不到http请求会导致UnityWebRequest.isDone不会置位
    /// </summary>
    public class DownloadHandlerFile : DownloadHandlerScript, IDownloadHandler
    {
        public float progress
        {
            get
            {
                return GetProgress();
            }
        }

        #region 需要自动释放
        protected string m_strFileName = string.Empty;
        protected BinaryWriter m_writer;
        protected MemoryBuffer m_preAllocBuffer = null;
        #endregion
        protected int m_lContentLength = 0;
        protected int m_iPosition = 0;
        protected bool m_bHappenError = false;
        protected bool m_bUseNet = false;
        /// <summary>
        /// Set by Release; after that, ReceiveData refuses further data.
        /// </summary>
        protected bool isRelease = false;

        /// <summary>
        /// Bytes already in the temp file from an earlier attempt, while m_iRealSize is the total
        /// expected size.
        /// </summary>
        protected int m_iDownloadSize = 0;
        protected int m_iRealSize = 0;

        public DownloadHandlerFile(string fileName, MemoryBuffer preAllocBuffer, bool isContinue, bool useNet,int downloadSize,int realSize)
            : base(preAllocBuffer.bytes)
        {
            // The pooled buffer's bytes become the base class's receive buffer, so the buffer has
            // to stay alive until Release returns it.
            m_iRealSize = realSize;
            m_iDownloadSize = downloadSize;
            m_bUseNet = useNet;
            m_strFileName = fileName;
            m_preAllocBuffer = preAllocBuffer;
            // A resume appends after the bytes already written; otherwise the file is opened
            // fresh.
            if (isContinue)
            {
                if (!FileSystem.Instance.AppendBinaryWriter(fileName, out m_writer))
                {
                    // A failed open is recorded, not thrown, so the first ReceiveData returns
                    // false.
                    m_bHappenError = true;
                }
            }
            else
            {
                if (!FileSystem.Instance.OpenBinaryWriter(fileName, out m_writer, false))
                {
                    m_bHappenError = true;
                }
            }
        }
        
        protected override bool ReceiveData(byte[] data, int datalength)
        {
            if (isRelease) {
                // Returning false tells Unity to stop the transfer.
                return false;
            }
            // Received bytes are counted before the error check, so traffic is tallied even for
            // data that is not written.
            if (m_bUseNet) DownloadGlobal.DownloadActualSize += datalength;
            if (m_bHappenError)
            {
                return false;
            }
            m_iPosition += datalength;
            LogSystem.Instance.Assert(m_lContentLength > 0 && !(m_iPosition > m_lContentLength), "Position out of range");
            
            try
            {
                m_writer.Write(data, 0, datalength);
            }
            catch (Exception e)
            {
				UnityEngine.Debug.LogError (e.Message);
                m_bHappenError = true;
            }
            // Reaching the announced length closes the file at once rather than waiting for
            // CompleteContent.
            if (m_lContentLength > 0 && m_iPosition >= m_lContentLength )
            {
                Release();
            }
            return true;
        }

        protected override void ReceiveContentLength(int contentLength)
        {
            // For a ranged request this is the size of the slice, not the whole file.
            m_lContentLength = contentLength;
            if (m_bUseNet) DownloadGlobal.DownloadRequestSize += m_lContentLength;
            LogSystem.Instance.Assert(m_iRealSize <= 0 || (m_iRealSize > 0 && !(m_iRealSize < m_lContentLength)), "Content size not equals." + m_iRealSize.ToString() + " " + m_lContentLength.ToString());
            // With no expected total, the announced length becomes the total; otherwise the length
            // must not exceed it.
            if (!(m_iRealSize > 0)) m_iRealSize = m_lContentLength;
        }

        /// <summary>
        /// A response without a content length is closed when the request has it all.
        /// </summary>
        protected override void CompleteContent()
        {
            Release();
        }

        protected override float GetProgress()
        {
            // Returns 0 until a size is known, which avoids dividing by zero.
            if (m_iRealSize == 0) return 0;
            // Example: 200 bytes from a previous attempt, a 500-byte range and 150 bytes received
            // now give (150 + 200) / 500 = 0.7.
            return (m_iPosition + m_iDownloadSize) * 1f / m_iRealSize;
        }

        /// <summary>
        /// 错误标记
        /// </summary>
        /// <returns></returns>
        public bool IsHappenError()
        {
            return m_bHappenError;
        }

        /// <summary>
        /// 主动释放,必须调用
        /// </summary>
        public void Release()
        {
            // Calling this more than once is harmless, because both releases are skipped after the
            // first.
            isRelease = true;
            if (m_preAllocBuffer != null)
            {
                MemoryAllocator.Instance.RecoverBuffer(m_preAllocBuffer);
                m_preAllocBuffer = null;
            }
            if (!string.IsNullOrEmpty(m_strFileName) && m_writer != null)
            {
                FileSystem.Instance.CloseOpeningFile(m_strFileName, m_writer.BaseStream);
                m_writer.Close();
                m_strFileName = string.Empty;
                m_writer = null;
            }
        }
    }

}
