/*
 * Drives the in-game debug window, the profiler data file and the GM key socket from Lua, then
 * checks what each shows or delivers after frames of the game run. The constructor brings up the
 * UI only on the first call; later tests just clear its error list. Clicks go through Ui.Click,
 * which runs a frame around each mouse step so the input module sees them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class DebugToolsTests
{
    public DebugToolsTests(GameFixture game) { Ui.Start(game); }

    [Fact]
    public void TheDebugWindowOpensWithItsProfilerTabsShowingFigures()
    {
        LuaManager.Instance.DoString("CS.DebugUI.DebugView.Instance:Init():Show()");
        Transform window = GIU.panelCtrl.GetInfoLayerTf().Find("DebugWindow(Clone)");
        Assert.True(window.gameObject.activeInHierarchy);
        Text fps = window.Find("FPS").GetComponent<Text>();
        // RunUntil returns -1 when the condition never holds within the frame limit, so >= 0 means
        // the text appeared. The current text is the failure message.
        Assert.True(GameFixture.RunUntil(() => fps.text.StartsWith("FPS:"), 60) >= 0, fps.text);
        Assert.False(window.Find("LogTab").gameObject.activeSelf);

        // Opened: the log tab shows the errors logged since.
        Ui.Click(window.Find("OpenCloseButton"));
        Assert.True(window.Find("LogTab").gameObject.activeSelf);
        Assert.True(window.Find("ProfilerButton").gameObject.activeSelf);
        LuaManager.Instance.DoString("CS.UnityEngine.Debug.LogError('debug window test error')");
        Text log = window.Find("LogTab/Scroll View/Viewport/Content/LogText").GetComponent<Text>();
        Assert.True(GameFixture.RunUntil(() => log.text.Contains("debug window test error"), 30) >= 0, log.text);

        // The profiler tab: its memory tab fills with figures.
        Ui.Click(window.Find("ProfilerButton"));
        Assert.False(window.Find("LogTab").gameObject.activeSelf);
        Assert.True(window.Find("ProfilerTab").gameObject.activeSelf);
        Ui.Click(window.Find("ProfilerTab/Memory"));
        Text memory = window.Find("ProfilerTab/Scroll View/Viewport/Content/Memory/Memory_Text").GetComponent<Text>();
        Assert.True(GameFixture.RunUntil(() => memory.text.StartsWith("Total:"), 60) >= 0, memory.text);
        Assert.Contains("Texture:", memory.text);

        // The Lua memory tab asks Lua for its snapshot.
        LuaManager.Instance.DoString("function __get_lua_snapshot(n) __snapshotCount = n end");
        Ui.Click(window.Find("ProfilerTab/LuaMemory"));
        Assert.False(memory.transform.parent.gameObject.activeSelf);
        Ui.Click(window.Find("ProfilerTab/Scroll View/Viewport/Content/Lua/Record_Button"));
        Assert.Equal(10, GameFixture.LuaGlobal<int>("__snapshotCount"));

        Ui.Click(window.Find("OpenCloseButton"));
        Assert.False(window.Find("ProfilerTab").gameObject.activeSelf);
        LuaManager.Instance.DoString("CS.DebugUI.DebugView.Instance:Hide()");
        Assert.False(window.gameObject.activeSelf);
    }

    [Fact]
    public void ProfilerSamplesTakenInAFrameAreAppendedToTheProfilerFile()
    {
        string file = FileSystem.Instance.DataPath + "ProfilerData/profiler.txt";
        // Samples are appended, so the file is deleted first; the expected lines then hold exactly
        // this test's two records.
        if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
        LuaManager.Instance.DoString(@"
            CS.ProfilerManager.Instance:Init()
            function __sample(name, line)
                CS.GIU.gUpdateMgr:DoOnce(0, function() CS.ProfilerManager.Instance:AddData(name, 'ui/bag.lua', 3, line, 0.25) end, nil, 0, false)
            end
            __sample('OpenBag', 12)");
        // DoOnce with a delay of 0 defers AddData to the update loop, so each sample is taken
        // inside a frame. Running two frames after each call lets the sample run and be written
        // before the next one starts.
        Frames(2);
        LuaManager.Instance.DoString("__sample('CloseBag', 40)");
        Frames(2);
        string[] lines = System.IO.File.ReadAllLines(file);
        // Each record follows a dashed separator line and carries the name, count 3, time 0.25,
        // source path and line passed to AddData.
        Assert.Equal(new[] { "-----------------------------------------------------------------",
            "Name = OpenBag    Count = 3    UseTime = 0.25    SourcePath = ui/bag.lua    Line = 12",
            "-----------------------------------------------------------------",
            "Name = CloseBag    Count = 3    UseTime = 0.25    SourcePath = ui/bag.lua    Line = 40" }, lines);
    }

    [Fact]
    public void KeysSentByTheGmToolReachLuaAsKeyboardEvents()
    {
        // The GM tool listens on the port KeyboardTest names; Lua gives the address (this machine).
        var gm = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 6789);
        // The listener must be running before startGmTest, or the game's connection would find
        // nothing on the port.
        gm.Start();
        try
        {
            LuaManager.Instance.DoString(@"
                function __OnLogicalMessage(kind, value)
                    if kind == 'KeyboardEvent' then __gmKey = value.type .. ':' .. value.keyValue end
                end
                CS.KeyboardTest.Instance:startGmTest('127.0.0.1')");
            // AcceptTcpClient blocks until the game, started above, connects to the listener.
            using (var tool = gm.AcceptTcpClient())
            {
                // The wait stays inside the using block so the connection is still open while
                // frames run and the game reads the five bytes. They must reach Lua as type 2 and
                // key value 65.
                tool.GetStream().Write(new byte[] { 2, 65, 0, 0, 0 }, 0, 5);
                Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<string>("__gmKey") != null, 100) >= 0);
            }
            Assert.Equal("2:65", GameFixture.LuaGlobal<string>("__gmKey"));
        }
        finally
        {
            // Stopping the listener and clearing the hook keeps later tests' logical messages out
            // of this test's handler.
            gm.Stop();
            LuaManager.Instance.DoString("__OnLogicalMessage = nil");
        }
    }
}
