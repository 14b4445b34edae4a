/*
 * Runs the game's logging against the booted game and reads the results back from Log.txt under
 * the fixture root, or from UI text. LogSystem queues lines and writes them in batches, on idle
 * time or on SaveAll, and the tests trigger each of these paths. Tests that count lines call
 * SaveAll first, so lines left queued by earlier tests do not mix in. Other tests cover the entry
 * config parser on a buffer longer than its text, and the debug window's log view, built from a
 * hand-made tab hierarchy.
 */
using System;
using System.IO;
using System.Text;
using GameEntry.SY;
using UnityEngine;
using Xunit;

/// <summary>
/// Log lines of the booted game reach LogData/Log.txt through the FileSystem hooks that
/// LogSystemManager plugs in, Unity exceptions reach Lua's __UnityException once login binds it,
/// and the CodeConfig keys are read through GlobalConfig.
/// </summary>
[Collection("Game")]
public class LoggingTests
{
    readonly string m_LogFile;
    public LoggingTests(GameFixture game) { m_LogFile = Path.Combine(game.Root, "Persistent", "LogData", "Log.txt"); }

    string LogText() { return File.Exists(m_LogFile) ? File.ReadAllText(m_LogFile) : string.Empty; }

    /// <summary>A MonoBehaviour of the scene that throws in Update, as a broken game script does.</summary>
    class Thrower : MonoBehaviour
    {
        /// <summary>
        /// This throws on every frame while the object exists, so the test destroys it as soon as
        /// its wait ends.
        /// </summary>
        void Update() { throw new InvalidOperationException("log update failed"); }
    }

    [Fact]
    public void LuaLogLinesReachTheLogFileAndUnityExceptionsReachLua()
    {
        GameFixture.Login();
        // This logs LogSaveNum + 1 lines, one more than a batch, so the queue is large enough to
        // be written out; the last of them is what the wait looks for.
        LuaManager.Instance.DoString(@"
            function __OnUnityException(msg, stack) __LastUnityException = msg end
            for i = 1, tonumber(CS.GlobalConfig.GetValue('LogSaveNum')) + 1 do CS.LogSystem.Instance:Log('log line ' .. i) end");
        GameObject go = new GameObject("log thrower");
        go.AddComponent<Thrower>();
        string last = "log line " + (int.Parse(GlobalConfig.GetValue("LogSaveNum")) + 1) + "\n";
        // The result is checked to be at least zero below, so a negative count means 50 frames
        // passed without both the file line and the Lua exception.
        int frames = GameFixture.RunUntil(() => LogText().Contains(last) && GameFixture.LuaGlobal<string>("__LastUnityException") != null, 50);
        // The thrower is destroyed before the asserts, so a failing assert does not leave it
        // throwing in later tests.
        UnityEngine.Object.DestroyImmediate(go);
        Assert.True(frames >= 0, "log lines or exception missing");
        Assert.Contains("log update failed", GameFixture.LuaGlobal<string>("__LastUnityException"));
    }

    [Fact]
    public void EntriesWaitForMoreThanABatchThenGoFiveAnUpdateOrAllAfterTenIdleSeconds()
    {
        LogSystem log = LogSystem.Instance;
        int batch = int.Parse(GlobalConfig.GetValue("LogSaveNum"));
        // This empties whatever earlier tests left queued, so the counts below start from zero.
        log.SaveAll();
        for (int i = 1; i <= batch; i++) log.Log("batch " + i);
        // A queue of exactly LogSaveNum lines is not written yet.
        log.Update();
        Assert.DoesNotContain("batch 1", LogText());
        log.Log("batch " + (batch + 1));
        log.Update();
        Assert.DoesNotContain("batch 1", LogText());
        // The second Update after the queue exceeds a batch writes the first five lines, and
        // 'batch 5\n' cannot match 'batch 50'.
        log.Update();
        Assert.Contains("batch 5\n", LogText());
        Assert.DoesNotContain("batch 6", LogText());
        for (int i = 5; i < batch + 1; i += 5) log.Update();
        Assert.Contains("batch " + (batch + 1) + "\n", LogText());

        log.Log("idle line");
        log.Update();
        Assert.DoesNotContain("idle line", LogText());
        // A single frame of 10.5 s passes the ten idle seconds, after which the line still queued
        // is written.
        EngineHost.Frame(10.5f);
        Assert.Contains("idle line", LogText());
    }

    [Fact]
    public void ALogFileOverTheClearSizeIsStartedAgainAndASmallerOneAppendedTo()
    {
        LogSystem log = LogSystem.Instance;
        log.SaveAll();
        // After a flush the file is replaced with a known head, so the next save has to append
        // after it.
        File.WriteAllText(m_LogFile, "kept head\n");
        log.Log("appended line");
        log.SaveAll();
        Assert.StartsWith("kept head\n", LogText());
        Assert.Contains("appended line", LogText());

        using (FileStream fs = File.OpenWrite(m_LogFile))
            fs.SetLength(int.Parse(GlobalConfig.GetValue("LogClearSize")) * 1024L * 1024L + 1);
        log.Log("fresh line");
        log.SaveAll();
        Assert.True(new FileInfo(m_LogFile).Length < 1024 * 1024);
        Assert.StartsWith("fresh line", LogText());
    }

    [Fact]
    public void ConfigLinesAreKeyEqualsValueTrimmedAndUnquotedWithinTheBufferSize()
    {
        // The lines cover spaces around the separator, both CRLF and LF endings, padding, a quoted
        // value, an empty value, a line without '=', and a blank line before a last key.
        string text = "logUrl = http://127.0.0.1/v?a=b\r\nlogCount=42\nlogOn=True\r\n  logScale = 1.5  \r\n"
            + "logName=\"two words\"\r\nlogEmpty=\r\nlog no separator\r\n\r\nlogAfter=1\r\n";
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        // A pooled buffer is longer than the file it holds: only its first size bytes count.
        Memory.MemoryBuffer buffer = Buffer(bytes);
        byte[] junk = Encoding.UTF8.GetBytes("\r\nlogJunk=1\r\n");
        // The bytes past the text repeat a line that would define logJunk, so a false HaveKey for
        // logJunk shows that the parser stops at the buffer's size.
        for (int i = bytes.Length; i < buffer.bytes.Length; i++) buffer.bytes[i] = junk[i % junk.Length];

        GameEntryConfig config = GameEntryConfig.Instance;
        config.Parser(buffer);
        Assert.Equal("http://127.0.0.1/v?a=b", config.GetString("logUrl"));
        Assert.Equal(42, config.GetInt("logCount"));
        Assert.True(config.GetBool("logOn"));
        Assert.Equal(1.5f, config.GetFloat("logScale"));
        Assert.Equal("two words", config.GetString("logName"));
        // An empty value leaves the key undefined.
        Assert.False(config.HaveKey("logEmpty"));
        // logAfter comes after the malformed line and the blank line, so reading it shows that
        // parsing carries on past both.
        Assert.True(config.HaveKey("logAfter"));
        Assert.False(config.HaveKey("logJunk"));
    }

    /// <summary>The log tab of the debug window, as its prefab lays it out.</summary>
    static GameObject LogTab()
    {
        // The tab gets five buttons, each with a Text child, and a ScrollRect whose content holds
        // LogText; the test later finds Error and Scroll View/Content/LogText by these names.
        GameObject tab = new GameObject("LogTab", typeof(RectTransform));
        foreach (string name in new[] { "Stack", "Collapse", "Log", "Error", "Clear" })
        {
            GameObject button = new GameObject(name, typeof(RectTransform), typeof(UnityEngine.UI.Button));
            button.transform.SetParent(tab.transform, false);
            new GameObject("Text", typeof(RectTransform), typeof(UnityEngine.UI.Text)).transform.SetParent(button.transform, false);
        }
        GameObject scroll = new GameObject("Scroll View", typeof(RectTransform), typeof(UnityEngine.UI.ScrollRect));
        scroll.transform.SetParent(tab.transform, false);
        GameObject content = new GameObject("Content", typeof(RectTransform));
        content.transform.SetParent(scroll.transform, false);
        scroll.GetComponent<UnityEngine.UI.ScrollRect>().content = content.GetComponent<RectTransform>();
        new GameObject("LogText", typeof(RectTransform), typeof(UnityEngine.UI.Text)).transform.SetParent(content.transform, false);
        return tab;
    }

    [Fact]
    public void TheLogViewShowsErrorsNewestFirstAndEveryLineAfterItsErrorButton()
    {
        GameObject tab = LogTab();
        DebugUI.LogView view = new DebugUI.LogView(tab);
        LogSystemManager.Instance.SetLogView(view);
        view.Show();
        LogSystem.Instance.Log("log view info");
        LogSystem.Instance.LogError("log view error 1");
        LogSystem.Instance.LogError("log view error 2");
        UnityEngine.UI.Text text = tab.transform.Find("Scroll View/Content/LogText").GetComponent<UnityEngine.UI.Text>();
        GameFixture.RunUntil(() => text.text.Contains("log view error 2"), 20);
        // Errors are shown in red with the newest first, and while only errors are shown the info
        // line is left out.
        Assert.StartsWith("<color=#ff0000>log view error 2", text.text);
        Assert.Contains("log view error 1", text.text);
        Assert.DoesNotContain("log view info", text.text);

        // Invoking onClick acts as a click on the Error button, after which info lines appear in
        // green.
        tab.transform.Find("Error").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        GameFixture.RunUntil(() => text.text.Contains("log view info"), 20);
        // The view is detached from LogSystemManager before its tab is destroyed.
        LogSystemManager.Instance.SetLogView(null);
        view.Hide();
        UnityEngine.Object.DestroyImmediate(tab);
        Assert.Contains("<color=#00ff00>log view info", text.text);
    }
}
