/*
 * Builds a voice MemoryBuffer from a sample count, a channel count and a frequency using
 * VoiceHelper.ToBuffer, then stores it with VoiceRecognizerMgr. Start records the three values,
 * and ThreadRun reads them back from the fields.
 */
using System;
using Memory;
using UnityEngine;

namespace Voice
{
    /// <summary>
    /// 异步数据转换
    /// </summary>
    public class VoiceAsyncConvert : VoiceAsyncBase
    {
        /// <summary>
        /// These stay zero until Start sets them, and ThreadRun passes them to ToBuffer as they
        /// are.
        /// </summary>
        protected int m_samples = 0;
        protected int m_channels = 0;
        protected int m_frequency = 0;

        protected static VoiceAsyncConvert _instance;

        public VoiceAsyncConvert() : base()
        {
        }

        public static VoiceAsyncConvert Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VoiceAsyncConvert();
                }
                return _instance;
            }
        }

        protected override string ThreadRun()
        {
            string result = string.Empty;
            m_buffer = VoiceHelper.ToBuffer(m_samples, m_channels, m_frequency);
            // A null buffer from ToBuffer is reported as a failure and nothing is stored.
            if (m_buffer == null)
            {
                result = "Voice convert failed.";
            } else if (string.IsNullOrEmpty(result))
            {
                result = ExcuteData();
            }
            return result;
        }

        protected override string ExcuteData()
        {
            try
            {
                VoiceRecognizerMgr.Instance.SetBuffer(m_buffer);
            }
                catch (Exception ex)
            {
                return ex.Message;
            }
            return string.Empty;
        }

        /// <summary>
        /// Values are kept in fields before Run because ThreadRun takes no arguments. A second call
        /// while m_bIsStart is set is ignored, and its values are not used.
        /// </summary>
        public virtual void Start(int samples, int channels, int frequncey, Action<string> callback)
        {
            if (m_bIsStart)
            {
                return;
            }
            m_bIsStart = true;
            m_samples = samples;
            m_channels = channels;
            m_frequency = frequncey;
            m_callback = callback;
            Run();
        }
    }
}
