// Stand-in for the Unity engine (a host that is not rebuilt): AudioClip with real sample arrays (and WAV reading), AudioSource
// that keeps its settings and play state (no sound is output), the audio mixer group, and Microphone, whose clip the
// host or a test fills through EngineHost.FeedMicrophone.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }

    public sealed class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        float[] m_Data = new float[0];

        AudioClip() { Resources.Track(this); }

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return Create(name, lengthSamples, channels, frequency, stream, null, null); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback) { return Create(name, lengthSamples, channels, frequency, stream, pcmreadercallback, null); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback, PCMSetPositionCallback pcmsetpositioncallback)
        {
            if (channels < 1 || frequency < 1 || lengthSamples < 1) throw new ArgumentException("AudioClip.Create: length, channels and frequency must be greater than 0");
            var c = new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
            c.m_Data = new float[lengthSamples * channels];
            // The stream flag is not used here: the reader callback runs once at creation and
            // fills the whole clip, while Unity calls it again as a streamed clip plays.
            if (pcmreadercallback != null) { pcmreadercallback(c.m_Data); pcmsetpositioncallback?.Invoke(0); }
            return c;
        }

        /// <summary>Copies data.Length interleaved values from sample offsetSamples on, wrapping round the end as Unity does.</summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_Data.Length == 0) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++) data[i] = m_Data[(start + i) % m_Data.Length];
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_Data.Length == 0 || offsetSamples < 0 || offsetSamples >= samples) return false;
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++) m_Data[(start + i) % m_Data.Length] = data[i];
            return true;
        }

        /// <summary>Reads a RIFF/WAVE file (8, 16, 24, 32-bit PCM or 32-bit float); null when it is not one.</summary>
        internal static AudioClip FromWav(byte[] bytes, string name)
        {
            if (bytes == null || bytes.Length < 44 || bytes[0] != 'R' || bytes[1] != 'I' || bytes[8] != 'W') return null;
            int pos = 12, fmt = 1, ch = 1, rate = 44100, bits = 16;
            while (pos + 8 <= bytes.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(bytes, pos, 4);
                int size = BitConverter.ToInt32(bytes, pos + 4);
                pos += 8;
                if (id == "fmt ") { fmt = BitConverter.ToInt16(bytes, pos); ch = BitConverter.ToInt16(bytes, pos + 2); rate = BitConverter.ToInt32(bytes, pos + 4); bits = BitConverter.ToInt16(bytes, pos + 14); }
                else if (id == "data")
                {
                    size = Math.Min(size, bytes.Length - pos);
                    int bps = bits / 8, count = size / bps;
                    var data = new float[count];
                    for (int i = 0; i < count; i++)
                    {
                        int o = pos + i * bps;
                        data[i] = bits == 8 ? (bytes[o] - 128) / 128f
                            : bits == 16 ? BitConverter.ToInt16(bytes, o) / 32768f
                            : bits == 24 ? ((bytes[o] | (bytes[o + 1] << 8) | ((sbyte)bytes[o + 2] << 16))) / 8388608f
                            : fmt == 3 ? BitConverter.ToSingle(bytes, o) : BitConverter.ToInt32(bytes, o) / 2147483648f;
                    }
                    AudioClip clip = Create(name, Math.Max(1, count / Math.Max(1, ch)), Math.Max(1, ch), rate, false);
                    clip.SetData(data, 0);
                    return clip;
                }
                pos += size + (size & 1);
            }
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        float m_Time;
        bool m_Playing;

        public AudioClip clip { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public float reverbZoneMix { get; set; } = 1f;
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }

        public bool isPlaying { get { return m_Playing; } }
        public float time { get { return m_Time; } set { m_Time = Mathf.Max(0f, value); } }

        public void Play() { if (clip == null) return; m_Time = 0f; m_Playing = true; }
        /// <summary>
        /// The delay is ignored and playback starts at once, whereas Unity holds playback back by
        /// that many samples at 44.1 kHz.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void Stop() { m_Playing = false; m_Time = 0f; }

        void OnEnable() { if (playOnAwake && clip != null) Play(); }
        void OnDisable() { Stop(); }
        // Advances the play position by real time once a frame; a clip that is not looped ends.
        void Update()
        {
            if (!isPlaying || clip == null) return;
            m_Time += Time.unscaledDeltaTime * Mathf.Abs(pitch);
            if (m_Time < clip.length) return;
            if (loop && clip.length > 0f) m_Time %= clip.length; else { m_Playing = false; m_Time = 0f; }
        }
    }

    public static class Microphone
    {
        sealed class Recording { public AudioClip clip; public bool loop; public int position; }
        static readonly Dictionary<string, Recording> s_Recordings = new Dictionary<string, Recording>();
        /// <summary>
        /// One fixed device name is listed here, where Unity reports the machine's actual input
        /// devices.
        /// </summary>
        internal static string[] s_Devices = { "Stand-in Microphone" };

        static string Key(string deviceName) { return string.IsNullOrEmpty(deviceName) ? (s_Devices.Length > 0 ? s_Devices[0] : "") : deviceName; }

        /// <summary>A silent clip of lengthSec seconds that the host fills (EngineHost.FeedMicrophone) while recording.</summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            string key = Key(deviceName);
            if (Array.IndexOf(s_Devices, key) < 0) { Debug.LogError("Starting Microphone failed. Device '" + deviceName + "' not found"); return null; }
            AudioClip clip = AudioClip.Create("Microphone", Math.Max(1, lengthSec * frequency), 1, frequency, false);
            lock (s_Recordings) s_Recordings[key] = new Recording { clip = clip, loop = loop };
            return clip;
        }
        public static void End(string deviceName) { lock (s_Recordings) s_Recordings.Remove(Key(deviceName)); }
        /// <summary>
        /// The position moves only as the host feeds samples, not with elapsed time as it does in
        /// Unity while recording.
        /// </summary>
        public static int GetPosition(string deviceName) { lock (s_Recordings) return s_Recordings.TryGetValue(Key(deviceName), out Recording r) ? r.position : 0; }

        internal static void Feed(string deviceName, float[] samples)
        {
            lock (s_Recordings)
            {
                if (!s_Recordings.TryGetValue(Key(deviceName), out Recording r)) return;
                int total = r.clip.samples, n = r.loop ? samples.Length : Math.Min(samples.Length, total - r.position);
                if (n > 0) { var part = new float[n]; Array.Copy(samples, part, n); r.clip.SetData(part, r.position); }
                r.position += Math.Max(n, 0);
                if (r.position >= total) { if (r.loop) r.position %= total; else s_Recordings.Remove(Key(deviceName)); }
            }
        }
        internal static void Reset() { lock (s_Recordings) s_Recordings.Clear(); }
    }

    public static partial class EngineHost
    {
        /// <summary>Writes mono samples into the clip of a running Microphone.Start (null or "" = the first device) and moves its position on;
        /// a recording that does not loop ends when its clip is full.</summary>
        public static void FeedMicrophone(string deviceName, float[] samples) { Microphone.Feed(deviceName, samples); }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// The group has no members in this stub, unlike Unity's, which exposes the mixer that owns it.
    /// </summary>
    public class AudioMixerGroup : Object
    {
    }
}
