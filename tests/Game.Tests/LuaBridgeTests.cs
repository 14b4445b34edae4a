/*
 * Drives the booted game's Lua state from C# and checks each direction of the bridge. It covers
 * Lua building C# objects and calling statics with enums and Vector3 values, and Lua functions
 * handed to C# as timer callbacks and typed delegates. It also covers require finding buffers
 * loaded beforehand, errors crossing both ways, and C# pushing logical messages into a Lua global.
 * Each test runs a chunk through Lua(...), then reads back the __b_ globals it set with
 * GameFixture.LuaGlobal<T>. Timers and handlers a test installs are cleared in finally blocks,
 * because every class of the Game collection shares the same fixture.
 */
using System.Text;
using UnityEngine;
using XLua;
using Xunit;

/// <summary>Lua scripts of the booted game reach C# and back through LuaManager.</summary>
[Collection("Game")]
public class LuaBridgeTests
{
    /// <summary>
    /// Taking GameFixture is how xUnit hands the Game collection's shared fixture to this class;
    /// the body needs nothing from it.
    /// </summary>
    public LuaBridgeTests(GameFixture game) { }

    [Fact]
    public void LuaCallsStaticsCreatesObjectsAndPassesEnumsAndVector3s()
    {
        // __b_vec packs the vector read back into one number, 1 + 2*10 + 3*100 = 321, so a swapped
        // or lost component shows up in one assertion. The ease call expects linear easing from 2
        // to 10 at 0.25, that is 2 + 8*0.25 = 4, and the distance from zero is sqrt(1 + 4 + 9).
        Lua(@"
            local e = CS.CreatureNpcEntry()
            e.BirthPosition = CS.UnityEngine.Vector3(1, 2, 3)
            local p = e.BirthPosition
            __b_entry = e
            __b_vec = p.x + p.y * 10 + p.z * 100
            __b_kind = e.EDatableType == CS.EDatableType.CreatureNpc and e.EDatableType ~= CS.EDatableType.LevelMap
            __b_ease = CS.EaseUtils.Instance:GetValue(2, 10, 0.25, CS.EEaseType.linear)
            __b_dist = CS.UnityEngine.Vector3.Distance(p, CS.UnityEngine.Vector3.zero)
            __b_contains = CS.CoreScript.StringContains('abcdef', 'cd')");
        // Reading __b_entry as CreatureNpcEntry checks that the object Lua constructed is a real
        // C# instance carrying the property Lua set.
        Assert.Equal(new Vector3(1, 2, 3), GameFixture.LuaGlobal<CreatureNpcEntry>("__b_entry").BirthPosition);
        Assert.Equal(321.0, GameFixture.LuaGlobal<double>("__b_vec"));
        Assert.True(GameFixture.LuaGlobal<bool>("__b_kind"));
        Assert.Equal(4f, GameFixture.LuaGlobal<float>("__b_ease"));
        Assert.Equal(Mathf.Sqrt(14f), GameFixture.LuaGlobal<float>("__b_dist"), 4);
        Assert.True(GameFixture.LuaGlobal<bool>("__b_contains"));
    }

    [Fact]
    public void LuaFunctionsBecomeDelegatesThatCSharpCallsAndRemoves()
    {
        // Both DoFrameLoop calls pass the same Lua function with the same arguments; the function
        // records the timer object it is handed so the test can check its C# type.
        Lua(@"
            __b_ticks, __b_arg = 0, nil
            function __b_tick(timer, arg) __b_ticks = __b_ticks + 1 __b_arg = arg __b_timer = timer end
            CS.IU.gUpdateMgr:DoFrameLoop(1, __b_tick, 'looped')
            CS.IU.gUpdateMgr:DoFrameLoop(1, __b_tick, 'looped')
            function __b_row(name, key) return { id = key, Name = name }, 4, 9 end");
        try
        {
            // Runs up to 50 frames until three ticks are seen; a negative result from RunUntil is
            // taken as the limit running out.
            Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<int>("__b_ticks") >= 3, 50) >= 0);
            Assert.Equal("looped", GameFixture.LuaGlobal<string>("__b_arg"));
            Assert.IsType<UI.UIGUpdate.TimerHandler>(GameFixture.LuaGlobal<object>("__b_timer"));

            // Each frame ran the loop once: the second DoFrameLoop covered the first (same function, same key).
            int before = GameFixture.LuaGlobal<int>("__b_ticks");
            // Exactly three more ticks over three frames means one loop is running, not two.
            Frames(3);
            Assert.Equal(before + 3, GameFixture.LuaGlobal<int>("__b_ticks"));

            // A new delegate of the same function removes the timer.
            Lua("CS.IU.gUpdateMgr:ClearUpdateTimerFunc(__b_tick)");
            // With the timer removed, three more frames must leave the count unchanged.
            before = GameFixture.LuaGlobal<int>("__b_ticks");
            Frames(3);
            Assert.Equal(before, GameFixture.LuaGlobal<int>("__b_ticks"));
        }
        finally { Lua("CS.IU.gUpdateMgr:ClearUpdateTimerFunc(__b_tick)"); }

        // A Lua global read as a delegate with out parameters (TableCallLua's form) fills them from the extra results.
        var row = GameFixture.LuaGlobal<TableCallLua.GetEntryForInt>("__b_row");
        int index, count;
        // __b_row returns the table plus 4 and 9; the delegate's out parameters take those extra
        // results in order, and Cast turns the table into a LevelMapEntry, giving id 3, index 4
        // and count 9.
        LevelMapEntry entry = (LevelMapEntry)row("LevelMap", 3, out index, out count).Cast(typeof(LevelMapEntry));
        Assert.Equal(new[] { 3, 4, 9 }, new[] { entry.id, index, count });
        Assert.Equal("LevelMap", entry.Name);
        // Reading the same global as the same delegate type twice yields the identical delegate
        // instance.
        Assert.Same(row, GameFixture.LuaGlobal<TableCallLua.GetEntryForInt>("__b_row"));
    }

    [Fact]
    public void RequireFindsTheBufferLoadedWithLoadBuffer()
    {
        // The chunk paths decide the require names below: '~BridgeModule' finds the buffer under
        // LuaE/ and '^ui/BridgePanel' the one under LuaF/.
        LuaManager.Instance.LoadBuffer("LuaE/BridgeModule.lua", Encoding.UTF8.GetBytes("return { answer = 6 * 7 }"));
        LuaManager.Instance.LoadBuffer("LuaF/ui/BridgePanel.lua", Encoding.UTF8.GetBytes("return 'panel'"));
        Lua("__b_answer = require('~BridgeModule').answer __b_panel = require '^ui/BridgePanel'");
        Assert.Equal(42, GameFixture.LuaGlobal<int>("__b_answer"));
        Assert.Equal("panel", GameFixture.LuaGlobal<string>("__b_panel"));
        // A module name with no loaded buffer makes require fail, and the Lua error reaches C# as
        // LuaException.
        Assert.Throws<LuaException>(() => Lua("require '~BridgeMissing'"));
    }

    [Fact]
    public void ErrorsCrossTheBridgeBothWays()
    {
        var e = Assert.Throws<LuaException>(() => Lua("error('bridge boom')"));
        Assert.Contains("bridge boom", e.Message);

        // pcall keeps both C# failures inside Lua: '%%%' is not valid Base64, so the
        // FormatException text comes back as the error, and DoFrameNext(42) matches no overload,
        // which the bridge reports as invalid arguments naming the method.
        Lua(@"function __b_fail(name) error('failed with ' .. name) end
            __b_ok, __b_err = pcall(CS.CoreScript.GetTextFromBase64, '%%%')
            __b_ok2, __b_err2 = pcall(function() return CS.IU.gUpdateMgr:DoFrameNext(42) end)");
        Assert.False(GameFixture.LuaGlobal<bool>("__b_ok"));
        Assert.Contains("FormatException", GameFixture.LuaGlobal<string>("__b_err"));
        Assert.False(GameFixture.LuaGlobal<bool>("__b_ok2"));
        Assert.Contains("invalid arguments to UI.UIGUpdate.GUpdateMgr.DoFrameNext", GameFixture.LuaGlobal<string>("__b_err2"));

        // A Lua function read as a C# delegate raises its Lua error as LuaException when C# calls
        // it.
        var fail = GameFixture.LuaGlobal<TableCallLua.GetEntryCount>("__b_fail");
        Assert.Contains("failed with LevelMap", Assert.Throws<LuaException>(() => fail("LevelMap")).Message);
    }

    [Fact]
    public void GameCSharpCallsTheLuaNotifyGlobal()
    {
        // The handler flattens a Vector3 userdata to x + 10y + 100z, so (1, 2, 3) becomes 321.0,
        // and tostring turns a missing value into nil; the expected string below relies on both.
        Lua(@"
            __b_got = {}
            function __OnLogicalMessage(kind, value)
                if type(value) == 'userdata' then value = value.x + value.y * 10 + value.z * 100 end
                __b_got[#__b_got + 1] = kind .. '=' .. tostring(value)
            end");
        try
        {
            CoreScript.LogicalMessageNotifyLua("MapDrawStateChange", true);
            CoreScript.LogicalMessageNotifyLua("LoadingProgressValue", 0.5f);
            CoreScript.LogicalMessageNotifyLua("AutoMoveStartMove", new Vector3(1, 2, 3));
            CoreScript.LogicalMessageNotifyLua("SceneLoadBegin");
            Lua("__b_all = table.concat(__b_got, ',')");
            Assert.Equal("MapDrawStateChange=true,LoadingProgressValue=0.5,AutoMoveStartMove=321.0,SceneLoadBegin=nil", GameFixture.LuaGlobal<string>("__b_all"));
        }
        finally { Lua("__OnLogicalMessage = nil"); }
    }
}
