/*
 * Decompresses a voice buffer with ZIP's Decompress and gives VoiceRecognizerMgr its own copy of
 * the result. Both the input buffer and the decompressed buffer go back to MemoryAllocator inside
 * ThreadRun, so only the copy made in ExcuteData survives.
 */
using System;
using Memory;
using UnityEngine;
using ZIP;

namespace Voice
{
    /// <summary>
    /// 异步解压缩语音数据
    /// </summary>
    public class VoiceAsyncDecompress : VoiceAsyncBase
    {
        protected static VoiceAsyncDecompress _instance;

        public VoiceAsyncDecompress() : base()
        {
        }

        public static VoiceAsyncDecompress Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VoiceAsyncDecompress();
                }
                return _instance;
            }
        }

        protected override string ThreadRun()
        {
            string result = string.Empty;
            Decompress decompress = new Decompress();
            MemoryBuffer newBuffer = decompress.DecompressInternal(m_buffer);
            // The input buffer is recovered right after decompressing, whether or not that worked,
            // so a caller must not use it after Start.
            MemoryAllocator.Instance.RecoverBuffer(m_buffer);
            m_buffer = null;
            if (newBuffer == null)
            {
                result = "Voice bytes decompress failed.";
            }
            else
            {
                // 解压缩后数据
                m_buffer = newBuffer;
                // 同时发起数据存储
                if (string.IsNullOrEmpty(result))
                {
                    // ExcuteData reads m_buffer, which at this point is the decompressed buffer.
                    result = ExcuteData();
                }
                m_buffer = null;
            }
            // The decompressed buffer is recovered even on success, because the manager holds the
            // separate copy.
            MemoryAllocator.Instance.RecoverBuffer(newBuffer);
            return result;
        }

        protected override string ExcuteData()
        {
            try
            {
                // Exactly size bytes are copied into a new allocator buffer; for example, a size
                // of 3200 copies 3200 bytes even if the source array is longer.
                uint newSize = m_buffer.size;
                MemoryBuffer newBuffer = MemoryAllocator.Instance.GetBuffer(newSize);
                Array.ConstrainedCopy(m_buffer.bytes, 0, newBuffer.bytes, 0, (int) newSize);
                // 保存数据
                VoiceRecognizerMgr.Instance.SetBuffer(newBuffer);
            }
                catch (Exception ex)
            {
                return ex.Message;
            }
            return string.Empty;
        }

        public virtual void Start(MemoryBuffer buffer, Action<string> callback)
        {
            if (m_bIsStart)
            {
                return;
            }
            m_bIsStart = true;
            m_buffer = buffer;
            m_callback = callback;
            Run();
        }
    }
}
