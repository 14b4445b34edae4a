/*
 * LZMA-compresses a voice buffer and hands the compressed copy to VoiceRecognizerMgr. Start stores
 * the buffer and callback, then Run leads to ThreadRun, which compresses, calls ExcuteData with
 * m_buffer swapped to the compressed buffer, and clears m_buffer afterwards. Failures come back as
 * a message string, and an empty string means success.
 */
using System;
using System.IO;
using Memory;
using SevenZip.Compression.LZMA;
using UnityEngine;

namespace Voice
{
    /// <summary>
    /// 异步压缩语音数据
    /// </summary>
    public class VoiceAsyncCompress : VoiceAsyncBase
    {
        protected static VoiceAsyncCompress _instance;

        public VoiceAsyncCompress() : base()
        {
        }

        public static VoiceAsyncCompress Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VoiceAsyncCompress();
                }
                return _instance;
            }
        }

        protected override string ThreadRun()
        {
            string result = string.Empty;
            MemoryBuffer dest = CompressInternal(m_buffer);
            if (dest == null)
            {
                result = "Voice compress failed.";
            }
            else
            {
                // 压缩后数据
                m_buffer = dest;
                // 同时发起数据存储
                if (string.IsNullOrEmpty(result))
                {
                    result = ExcuteData();
                }
                // Cleared so the instance no longer refers to the buffer now held by the manager.
                m_buffer = null;
            }
            return result;
        }

        protected override string ExcuteData()
        {
            try
            {
                // 保存数据
                VoiceRecognizerMgr.Instance.SetBuffer(m_buffer);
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

        private MemoryBuffer CompressInternal(MemoryBuffer buffer)
        {
            // SetLength trims the stream to size, because the byte array can be longer than the
            // valid data.
            MemoryStream inStream = new MemoryStream(buffer.bytes);
            inStream.SetLength(buffer.size);
            inStream.Seek(0, SeekOrigin.Begin);
            Encoder encoder = new Encoder();
            MemoryStream outStream = new MemoryStream();
            // The output is laid out as the encoder properties, then the original size in 4 bytes,
            // then the coded stream. For example, a 1000-byte input yields the 5 property bytes,
            // the 4 bytes for 1000 and then the LZMA data.
            encoder.WriteCoderProperties(outStream);
            // This reads m_buffer, not the parameter; from ThreadRun the two are the same buffer.
            // The byte order is the platform's BitConverter order.
            outStream.Write(System.BitConverter.GetBytes(m_buffer.size), 0, 4);
            encoder.Code(inStream, outStream, m_buffer.size, -1, null);
            outStream.Flush();
            outStream.Close();
            byte[] ret = outStream.ToArray();
            // The result is copied into an allocator buffer of exactly the output length.
            MemoryBuffer newBuffer = MemoryAllocator.Instance.GetBuffer((uint) ret.Length);
            Array.ConstrainedCopy(ret, 0, newBuffer.bytes, 0, ret.Length);
            return newBuffer;
        }
    }
}
