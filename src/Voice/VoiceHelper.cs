using UnityEngine;
using System;
using System.IO;

namespace Voice
{
    /// <summary>
    /// 语音数据转换装置
    /// </summary>
    public class VoiceHelper
    {
        static int m_samples;//采样数
        static int m_channels;//声道
        static int m_frequency;//采样频率
        static uint m_clipDataSize;//语音数据大小

        /// <summary>
        /// 语音的数据缓冲
        /// </summary>
        static int m_maxSize = 120000;
        /// <summary>
        /// SaveVoiceData fills this buffer for upload; playback has its own, m_playData, so a
        /// recording and an incoming voice can be converted at the same time.
        /// </summary>
        static float[] m_clipData = new float[m_maxSize];
        static float[] m_playData = new float[m_maxSize];
        public VoiceHelper()
        {

        }

        public static bool SaveVoiceData(AudioClip clip)
        {
            if (clip == null) { return false; }
            try
            {
                // GetData copies from the clip's first sample into the fixed 120000-float buffer;
                // of a longer clip only the first 120000 values are copied, and ToBuffer keeps those.
                return 
                clip.GetData(m_clipData, 0);
            }
            catch (Exception e)
            {
                LogSystem.Instance.LogError("保存clip失败:" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 数据写入Buffer
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="channels"></param>
        /// <param name="frequency"></param>
        /// <returns></returns>
        public static Memory.MemoryBuffer ToBuffer(int samples, int channels, int frequency)
        {
            // A recording longer than the buffer is cut to the samples that SaveVoiceData kept.
            if ((long)samples * channels > m_maxSize)
                samples = m_maxSize / channels;
            // Sample values, not frames: 1000 samples in stereo gives 2000 floats, so the buffer
            // needs (2000+3)*4 = 8012 bytes.
            uint dataSize= (uint)(samples * channels);
            //语音的大小加上3个语音属性的int值，4*(N+3),N:语音数据大小
            Memory.MemoryBuffer memoryBuffer=Memory.MemoryAllocator.Instance.GetBuffer((dataSize+3)*4);
            // Layout is three Int32 headers (samples, channels, frequency) followed by
            // little-endian floats; GetVoiceDataFromBuffer reads it back in exactly this order.
            BinaryWriter w = new BinaryWriter(new MemoryStream(memoryBuffer.bytes));
            w.Write(samples);
            w.Write(channels);
            w.Write(frequency);
            for (int i=0;i<dataSize;i++)
            {
                w.Write(m_clipData[i]);
            }
            w.Close();
            return memoryBuffer;
        }

        /// <summary>
        /// 从Buffer中获取语音数据
        /// </summary>
        /// <param name="buffer"></param>
        public static void GetVoiceDataFromBuffer(Memory.MemoryBuffer buffer)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(buffer.bytes, 0, (int)buffer.size));
            int samples = r.ReadInt32();
            int channels = r.ReadInt32();
            int frequency = r.ReadInt32();
            // Multiplied as long so a large header cannot wrap around before the range check.
            long dataSize = (long)samples * channels;
            if (samples < 0 || channels < 0 || dataSize > m_maxSize)
            {
                r.Close();
                throw new InvalidDataException("语音数据大小超出范围:" + samples + "x" + channels);
            }
            m_samples = samples;
            m_channels = channels;
            m_frequency = frequency;
            m_clipDataSize = (uint)dataSize;
            for (int i=0;i<m_clipDataSize;i++)
            {
                m_playData[i]=r.ReadSingle();
            }
            // Zeroes the tail, so no samples of a longer earlier clip stay in the buffer.
            Array.Clear(m_playData, (int)m_clipDataSize, m_maxSize-(int)m_clipDataSize);
            r.Close();
        }
        /// <summary>
        /// 获取AudioClip
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static AudioClip ToVoice(string name)
        {
            try
            {
                // Uses the header fields stored by the last GetVoiceDataFromBuffer call, so that
                // call must come first.
                AudioClip c = AudioClip.Create(name, m_samples, m_channels, m_frequency, false);
                // Only the clip's own values: SetData writes the whole array, wrapping round the clip.
                float[] data = new float[m_clipDataSize];
                Array.Copy(m_playData, data, data.Length);
                c.SetData(data, 0);
                return c;
            }catch(Exception e)
            {
                LogSystem.Instance.LogError(e.ToString());
                return null;
            }
        }
    }
}
