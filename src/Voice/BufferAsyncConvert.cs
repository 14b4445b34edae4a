/*
 * Turns a proto buffer into voice data with VoiceHelper.GetVoiceDataFromBuffer, driven by the
 * VoiceAsyncBase run path and reporting through a string result.
 */
using Memory;
using System;
using UnityEngine;

namespace Voice
{
    /// <summary>
    /// 异步proto数据转换为Voice数据
    /// </summary>
    public class BufferAsyncConvert: VoiceAsyncBase
    {
        protected static BufferAsyncConvert _instance;

        public BufferAsyncConvert() : base()
        {
        }

        public static BufferAsyncConvert Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BufferAsyncConvert();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The thread body is just ExcuteData; there is no extra step for this conversion.
        /// </summary>
        protected override string ThreadRun()
        {
            return ExcuteData();
        }

        /// <summary>
        /// An exception becomes its message, so an empty string is the only success result.
        /// </summary>
        protected override string ExcuteData()
        {
            try
            {
                VoiceHelper.GetVoiceDataFromBuffer(m_buffer);
            }
                catch (Exception ex)
            {
                return ex.Message;
            }
            return string.Empty;
        }

        public virtual void Start(MemoryBuffer buffer, Action<string> callback)
        {
            // A call made while m_bIsStart is set is dropped, and that call's callback is never
            // stored.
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
