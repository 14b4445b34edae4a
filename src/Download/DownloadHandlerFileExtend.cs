/*
 * Streams an HTTP download straight into a file through Unity's script download handler, using a
 * MemoryBuffer from the allocator as the chunk buffer. The constructor opens the target file,
 * appending for a resumed download or opening it fresh. ReceiveContentLength records the size, and
 * each ReceiveData chunk is written and counted. Release returns the buffer and closes the file
 * once the content length is reached or CompleteContent fires. Once an error or a release has been
 * flagged, ReceiveData returns false, which makes Unity abort the request.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.IO;
using Memory;

namespace Download
{
    public class DownloadHandlerFileExtend : DownloadHandlerScript, IDownloadHandler
    {
        protected MemoryBuffer m_preAllocBuffer;
        protected int m_lContentLength;
        protected int m_iPosition;

        protected string m_strFileName = string.Empty;
        protected BinaryWriter m_writer;
        protected bool m_bHappenError = false;
        protected bool m_bUseNet;
        protected bool isRelease = false;
        protected int m_iDownloadSize;
        protected int m_iRealSize;
        /// <summary>
        /// downloadSize is the byte count already present from earlier runs and counts toward
        /// progress. realSize is the full expected size, or zero or less to take it from the
        /// response. If opening the file fails, the error flag is set and the first chunk aborts
        /// the download.
        /// </summary>
        public DownloadHandlerFileExtend(string fileName, MemoryBuffer preAllocBuffer, bool isContinue, bool useNet, int downloadSize, int realSize)
            : base(preAllocBuffer.bytes)
        {
            m_iRealSize = realSize;
            m_iDownloadSize = downloadSize;
            m_bUseNet = useNet;
            m_strFileName = fileName;
            m_preAllocBuffer = preAllocBuffer;
            if (isContinue)
            {
                if (!FileSystem.Instance.AppendBinaryWriter(fileName, out m_writer))
                {
                    m_bHappenError = true;
                }
            }
            else if (!FileSystem.Instance.OpenBinaryWriter(fileName, out m_writer, false))
            {
                m_bHappenError = true;
            }
        }

        public float progress
        {
            get
            {
                return GetProgress();
            }
        }

        protected override bool ReceiveData(byte[] data, int datalength) {
			if(isRelease)
			{
				return false;
			}
            if(m_bUseNet)
            {
                // The global actual-size counter is increased before the error check, so it also
                // counts chunks that arrive after a failure and are not written.
                DownloadGlobal.DownloadActualSize += datalength;
            }
            if(m_bHappenError)
            {
                return false;
            }
            m_iPosition += datalength;
            // A zero content length (no Content-Length header) fails this assert, which only logs.
            LogSystem.Instance.Assert(m_lContentLength > 0 && m_iPosition <= m_lContentLength, "Position out of range");
            try
            {
                m_writer.Write(data, 0, datalength); 
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.Message);
                m_bHappenError = true;
            }
            // Reaching the content length closes the file right away, and any later chunk then
            // hits the release check and returns false.
            if (m_lContentLength > 0 && m_iPosition >= m_lContentLength)
            {
                Release();
            }
            return true;
        }

        protected override void ReceiveContentLength(int contentLength)
        {
            m_lContentLength = contentLength;
            if (m_bUseNet)
            {
                DownloadGlobal.DownloadRequestSize += m_lContentLength;
            }
            LogSystem.Instance.Assert(m_iRealSize <= 0 || m_iRealSize > 0 && m_iRealSize >= m_lContentLength, "Content size not equals." + m_iRealSize.ToString() + " " + m_lContentLength.ToString());
            // When no size was given, the content length becomes the total used for progress.
            // Example: on a resumed download, realSize 1000 with content length 600 passes the
            // assert, and the total stays 1000.
            if (m_iRealSize <= 0)
            { 
                m_iRealSize = m_lContentLength;
            }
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
            if (m_iRealSize == 0)
            {
                return 0;
            }
            // Example: 400 bytes already downloaded, 100 received now and realSize 1000 give (100
            // + 400) / 1000 = 0.5.
            return ((m_iPosition + m_iDownloadSize) * 1.0f) / m_iRealSize;
        }

        public bool IsHappenError()
        {
            return m_bHappenError;
        }
        /// <summary>
        /// The buffer and writer steps each check for null or an empty name first, so repeated
        /// calls from ReceiveData and CompleteContent only set the flag again after the first.
        /// </summary>
        public void Release()
        {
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
