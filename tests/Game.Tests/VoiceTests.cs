/*
 * Drives voice recording, upload, download and playback through Lua calls into the game, then
 * checks the results on the fixture's file server and on the VoiceManager's AudioSource. The
 * constructor logs in and installs a Lua message hook that stores the recognized text, the local
 * path and the upload URL in Lua globals. It also loads the voice server config once per process
 * and answers the Android recognizer calls by recording the microphone and writing a 16-bit WAV.
 * Record ties these together for each test, and Dispose stops the microphone and removes the
 * activity answer and the Lua hook between tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Voice chat as the game's Lua drives it: the voice server settings come with the server config
/// that the entry downloads, the native recognizer is the Android stand-in (it records the stand-in
/// microphone and answers through UnitySendMessage), uploads and downloads go to the update server.
/// </summary>
[Collection("Game")]
public class VoiceTests : IDisposable
{
    /// <summary>
    /// Sample rate in Hz for the microphone, the WAV header and the clip checks; the WAV byte rate
    /// is derived from it as Rate * 2 for mono 16-bit.
    /// </summary>
    const int Rate = 16000;
    readonly GameFixture m_Game;
    /// <summary>
    /// Static so that the config download and the recognizer Init run once across all instances,
    /// since xUnit builds a new instance for each test.
    /// </summary>
    static bool s_ConfigLoaded;

    public VoiceTests(GameFixture game)
    {
        m_Game = game;
        GameFixture.Login();
        // The hook keeps only two message kinds; the globals it sets are what Record and the tests
        // read back.
        Lua(@"
            function __OnLogicalMessage(kind, value)
                if kind == 'OnVoiceRecognizeRztEnd' then __v_text, __v_local = value[0], value[1] end
                if kind == 'VoiceUploadSuccess' then __v_url = value[1] end
            end");
        // Once: the server config with the voice settings is downloaded and the recognizer set up.
        if (!s_ConfigLoaded)
        {
            s_ConfigLoaded = true;
            // The config points the voice server at this fixture's own port, so uploads land under
            // ServerRoot, where the tests can inspect them.
            File.WriteAllText(Path.Combine(game.ServerRoot, "ServerConfig"), "VoiceRootUrl=http://127.0.0.1:" + game.Port + "/\nVoiceUploadUrl=voice/upload\n");
            Lua(@"
                __v_cfg = nil
                local url = 'http://' .. CS.GlobalConfig.GetValue('APK_CONFIG_URL') .. '/' .. CS.CoreScript.GetServerConfigName()
                CS.Download.DownloadManager.Instance:DownloadForURL(url, function(item)
                    CS.GameEntry.SY.GameEntryConfig.Instance:Parser(item.Data.bData)
                    item:Destory()
                    CS.Voice.VoiceRecognizerMgr.Instance:Init()
                    __v_cfg = 'ok'
                end, function(item, err) __v_cfg = err end, nil, true, 100)");
            // Either callback sets __v_cfg, so the wait ends on success or on error; the next
            // assert tells the two apart.
            Assert.True(GameFixture.RunUntil(() => G<string>("__v_cfg") != null, 200) >= 0);
            Assert.Equal("ok", G<string>("__v_cfg"));
        }

        // The recognizer: the activity records the microphone while recognising, writes msc/iat.wav and answers.
        var activity = new AndroidJavaObject("stand-in.VoiceActivity");
        EngineHost.SetAndroidAnswer("com.unity3d.player.UnityPlayer", "currentActivity", a => activity);
        // Recording starts with a non-looping 10-second buffer at Rate, so it holds 160000 samples
        // at most.
        EngineHost.SetAndroidAnswer("stand-in.VoiceActivity", "StartVoiceRecognize", a => m_Mic = Microphone.Start(null, false, 10, Rate));
        EngineHost.SetAndroidAnswer("stand-in.VoiceActivity", "EndVoiceRecognize", a =>
        {
            // GetPosition gives the number of samples recorded, so the array holds just what was
            // fed; an empty recording leads to an empty answer text.
            float[] data = new float[Microphone.GetPosition(null)];
            m_Mic.GetData(data, 0);
            Microphone.End(null);
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "msc"));
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "msc", "iat.wav"), Wav(data));
            // Record relays this string to MobileCommunicator; the text is "hello" only when
            // samples were heard.
            m_Answer = "VoiceRecognizer|5:" + (data.Length > 0 ? "hello" : "");
            return null;
        });
    }

    /// <summary>
    /// Set by the StartVoiceRecognize answer and read by the EndVoiceRecognize answer, so the two
    /// calls must come in that order.
    /// </summary>
    AudioClip m_Mic;
    /// <summary>
    /// Record clears this before ending, so a null afterwards means the recognizer never answered.
    /// </summary>
    string m_Answer;

    public void Dispose()
    {
        // Ends any recording that a failed test left running before the next constructor starts
        // another.
        Microphone.End(null);
        EngineHost.SetAndroidAnswer("com.unity3d.player.UnityPlayer", "currentActivity", a => null);
        Lua("__OnLogicalMessage = nil");
    }

    static AudioSource Source() { return GameObject.Find("VoiceManager").GetComponent<AudioSource>(); }

    /// <summary>
    /// Builds a mono 16-bit PCM WAV. The RIFF size is 36 header bytes plus 2 bytes per sample, so
    /// 1600 samples give 3236. Each float is scaled by 32767 and truncated to a short.
    /// </summary>
    static byte[] Wav(float[] samples)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write("RIFF".ToCharArray()); w.Write(36 + samples.Length * 2); w.Write("WAVEfmt ".ToCharArray());
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(Rate); w.Write(Rate * 2); w.Write((short)2); w.Write((short)16);
        w.Write("data".ToCharArray()); w.Write(samples.Length * 2);
        foreach (float s in samples) w.Write((short)(s * 32767));
        w.Flush();
        return ms.ToArray();
    }

    /// <summary>
    /// Sine samples at half amplitude; step is the phase advance per sample in radians, so a step
    /// of 0.05 repeats about every 126 samples.
    /// </summary>
    static float[] Tone(int count, double step)
    {
        var s = new float[count];
        for (int i = 0; i < count; i++) s[i] = (float)Math.Sin(i * step) * 0.5f;
        return s;
    }

    /// <summary>Lua records: start, the microphone hears the samples, end; the recognizer answers. Returns whether an upload came back.</summary>
    bool Record(float[] samples)
    {
        // __v_url is cleared first, so the wait at the end sees only the URL from this recording's
        // upload.
        Lua("__v_url = nil CS.Voice.VoiceRecognizerMgr.Instance:StartVoiceRecognize()");
        // Fed between start and end, so the EndVoiceRecognize answer reads these samples back.
        EngineHost.FeedMicrophone(null, samples);
        m_Answer = null;
        Lua("CS.Voice.VoiceRecognizerMgr.Instance:EndVoiceRecognize()");
        if (m_Answer == null) return false;
        GameObject.Find("MobileCommunicator").SendMessage("OnRecvMobileMsg", m_Answer);
        // The relayed answer leads to the upload, whose success message sets __v_url through the
        // hook.
        return GameFixture.RunUntil(() => G<string>("__v_url") != null, 200) >= 0;
    }

    [Fact]
    public void LuaRecordingIsUploadedAndTheDownloadedVoicePlays()
    {
        // 1600 samples at 16000 Hz give a tenth of a second of tone.
        float[] tone = Tone(1600, 0.05);
        Assert.True(Record(tone));
        string url = G<string>("__v_url");
        Assert.Equal("hello", G<string>("__v_text"));
        Assert.StartsWith("http://127.0.0.1:" + m_Game.Port + "/uploads/", url);
        Assert.EndsWith("1.voice", url);
        // The part of the URL from "uploads/" on maps onto ServerRoot, which shows that the file
        // reached the fixture's server.
        Assert.True(File.Exists(Path.Combine(m_Game.ServerRoot, url.Substring(url.IndexOf("uploads/")))));

        // Played by its link: not cached, so it is downloaded, unpacked and played; the callback comes at its end.
        Lua("__v_end = nil CS.Voice.VoiceManager.Instance:PlayVoice(__v_url, false, function(p) __v_end = p end, 'played', 1, false)");
        Assert.True(GameFixture.RunUntil(() => Source().isPlaying, 200) >= 0);
        AudioClip clip = Source().clip;
        Assert.Equal(url, clip.name);
        // The played clip keeps the recording's length, channel count and rate.
        Assert.Equal(new[] { tone.Length, 1, Rate }, new[] { clip.samples, clip.channels, clip.frequency });
        float[] back = new float[clip.samples];
        clip.GetData(back, 0);
        // Every 97th sample is compared, with a tolerance well above one 16-bit step of about
        // 3e-5.
        for (int i = 0; i < tone.Length; i += 97) Assert.InRange(back[i] - tone[i], -1e-3f, 1e-3f);
        Assert.True(GameFixture.RunUntil(() => G<string>("__v_end") != null, 50) >= 0);
        Assert.Equal("played", G<string>("__v_end"));
    }

    [Fact]
    public void AVoiceThatInterruptsAnotherEndsOnceAtItsOwnEnd()
    {
        // Rate samples make one second of tone, so the uploaded voice plays for about a second.
        Assert.True(Record(Tone(Rate, 0.03)));
        Lua(@"
            __v_a, __v_b = {}, {}
            local vm = CS.Voice.VoiceManager.Instance
            vm:PlayVoice(__v_local, true, function(p) __v_a[#__v_a + 1] = CS.UnityEngine.Time.time end, nil, 1, false)
            __v_t0 = CS.UnityEngine.Time.time");
        Frames(10);
        // The uploaded copy is not cached: it downloads and interrupts the local one, which ends at once.
        Lua(@"CS.Voice.VoiceManager.Instance:PlayVoice(__v_url, false, function(p) __v_b[#__v_b + 1] = CS.UnityEngine.Time.time end, nil, 1, false)");
        Assert.True(GameFixture.RunUntil(() => Source().clip.name == G<string>("__v_url"), 200) >= 0);
        Lua("__v_bt0 = CS.UnityEngine.Time.time __v_na = #__v_a");
        // By the time the new clip is on the source, the interrupted voice's callback has fired
        // exactly once.
        Assert.Equal(1, G<int>("__v_na"));
        // These frames must cover the new clip's one second for its callback to be counted.
        Frames(80);
        Lua("__v_nb = #__v_b __v_bt = __v_b[1] or -1");
        Assert.Equal(1, G<int>("__v_nb"));
        // The callback may come no earlier than the clip's length after the new clip took over;
        // 0.99 rather than 1 leaves room for frame timing.
        Assert.True(G<float>("__v_bt") >= G<float>("__v_bt0") + 0.99f, "the new voice's callback came before its end");
    }

    [Fact]
    public void AVoiceThatCannotBeUnpackedIsNotPlayedAndTheNextOneIs()
    {
        Assert.True(Record(Tone(800, 0.07)));
        Lua("CS.Voice.VoiceManager.Instance:PlayVoice(__v_url, false, nil, nil, 1, false)");
        Assert.True(GameFixture.RunUntil(() => Source().isPlaying && Source().clip.name == G<string>("__v_url"), 200) >= 0);

        // A broken file: nothing is played under its link, and the next download still works.
        Directory.CreateDirectory(Path.Combine(m_Game.ServerRoot, "uploads"));
        // Bytes that the voice unpacking is expected to reject, written under uploads so that the
        // server serves them like a real upload.
        File.WriteAllBytes(Path.Combine(m_Game.ServerRoot, "uploads", "broken.voice"), new byte[] { 93, 0, 0, 1, 0, 200, 0, 0, 0, 1, 2, 3, 4, 5 });
        string broken = "http://127.0.0.1:" + m_Game.Port + "/uploads/broken.voice";
        Lua("CS.Voice.VoiceManager.Instance:PlayVoice('" + broken + "', false, nil, nil, 1, false)");
        Frames(40);
        // The source still holds a clip from another link, so the broken voice never got onto it.
        Assert.NotEqual(broken, Source().clip.name);

        string url = G<string>("__v_url");
        // A byte copy of a good upload under a new name, so it is not cached and has to be
        // downloaded again.
        File.Copy(Path.Combine(m_Game.ServerRoot, url.Substring(url.IndexOf("uploads/"))), Path.Combine(m_Game.ServerRoot, "uploads", "copy.voice"), true);
        string copy = "http://127.0.0.1:" + m_Game.Port + "/uploads/copy.voice";
        Lua("CS.Voice.VoiceManager.Instance:PlayVoice('" + copy + "', false, nil, nil, 1, false)");
        Assert.True(GameFixture.RunUntil(() => Source().clip.name == copy, 200) >= 0);
    }

    [Fact]
    public void ARecordingLongerThanTheBufferIsUploadedCutToIt()
    {
        // 130000 samples are more than the upload keeps; the clip comes back with 120000, which is
        // 7.5 seconds at 16000 Hz.
        float[] tone = Tone(130000, 0.05);
        Assert.True(Record(tone));
        Lua("CS.Voice.VoiceManager.Instance:PlayVoice(__v_url, false, nil, nil, 1, false)");
        Assert.True(GameFixture.RunUntil(() => Source().isPlaying && Source().clip.name == G<string>("__v_url"), 200) >= 0);
        Assert.Equal(120000, Source().clip.samples);
    }

    [Fact]
    public void AnIncomingVoiceConvertedDuringAnUploadLeavesBothTheirOwnSamples()
    {
        // Two clips differing in length and tone, so a mix-up of their data shows in either the
        // sample count or the values.
        AudioClip a = AudioClip.Create("a", 100, 1, Rate, false), b = AudioClip.Create("b", 200, 1, Rate, false);
        a.SetData(Tone(100, 0.1), 0);
        b.SetData(Tone(200, 0.3), 0);
        // The calls that follow interleave saving one voice with unpacking another on
        // VoiceHelper's static methods, to check that each keeps its own data.
        Voice.VoiceHelper.SaveVoiceData(b);
        Memory.MemoryBuffer incoming = Voice.VoiceHelper.ToBuffer(200, 1, Rate);

        // A recording is saved, then an incoming voice unpacked before the recording is packed.
        Voice.VoiceHelper.SaveVoiceData(a);
        Voice.VoiceHelper.GetVoiceDataFromBuffer(incoming);
        Memory.MemoryBuffer upload = Voice.VoiceHelper.ToBuffer(100, 1, Rate);
        // An incoming voice is unpacked, then a recording saved before the voice's clip is made.
        Voice.VoiceHelper.GetVoiceDataFromBuffer(incoming);
        Voice.VoiceHelper.SaveVoiceData(a);
        float[] played = new float[200];
        // ToVoice by name must still return b's 200 samples even though a was saved after b was
        // unpacked.
        Voice.VoiceHelper.ToVoice("b").GetData(played, 0);
        Assert.Equal(Tone(200, 0.3), played);

        Voice.VoiceHelper.GetVoiceDataFromBuffer(upload);
        float[] sent = new float[100];
        Voice.VoiceHelper.ToVoice("a").GetData(sent, 0);
        Assert.Equal(Tone(100, 0.1), sent);
    }
}
