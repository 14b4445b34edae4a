/*
 * Drives key and mouse state frame by frame and checks what the game's input layer passes on,
 * mostly by reading back a comma-terminated log that Lua handlers build in the global __i_log.
 * Each test switches mouse and keyboard events on through UseMouseAndKeys, registers listeners
 * from Lua or C#, steps frames and compares the log with an exact expected string. The finally
 * blocks remove those listeners, switch events off and reset the cursor, so the other tests
 * sharing the Game collection start from the same input state.
 */
using UnityEngine;
using Xunit;

/// <summary>Key and mouse states set on the engine stand-in reach Lua as key callbacks, input events and click messages.</summary>
[Collection("Game")]
public class InputTests
{
    /// <summary>
    /// The fixture is not used here; asking for it makes xUnit create the Game collection's shared
    /// fixture before these tests run.
    /// </summary>
    public InputTests(GameFixture game) { }

    /// <summary>
    /// Handlers append entries such as 'down,' to this global, so an exact string compare also
    /// checks their order.
    /// </summary>
    static string Log() { return GameFixture.LuaGlobal<string>("__i_log"); }

    /// <summary>ModelDispatch boots with mouse and keyboard events off; Lua turns them on (and off again) through the wrap.</summary>
    static void UseMouseAndKeys(bool on)
    {
        // Both flags are always set to the same value in one Lua chunk.
        Lua("local ev = CS.InputSystem.InputManager.Instance.Event ev.bUseMouse = " + (on ? "true" : "false") + " ev.bUseKeyBoard = " + (on ? "true" : "false"));
    }

    [Fact]
    public void KeyAndMouseStatesBecomeKeyCallbacksAndInputEvents()
    {
        UseMouseAndKeys(true);
        // Registers five listeners. F has a down callback through LocalPlayerInput and up and held
        // callbacks on the key manager. An any-key listener logs whether the key was F or G. An
        // input-event handler is added first in the chain and names each event type.
        Lua(@"
            __i_log = ''
            local K = CS.UnityEngine.KeyCode
            local T = CS.InputSystem.InputEventType
            local names = { [T.LeftMouseDown] = 'LDown', [T.LeftMouse] = 'LHeld', [T.LeftMouseUp] = 'LUp', [T.LeftMouseDoubleClick] = 'LDouble', [T.MouseMove] = 'Move' }
            local keys = CS.InputSystem.InputManager.Instance.Event.KeyMgr
            CS.LocalPlayerInput.AddKeyEvent(K.F, function(k) __i_log = __i_log .. 'down,' end)
            keys:AddKeyUpEvent(K.F, function(k) __i_log = __i_log .. 'up,' end)
            keys:AddKeyEvent(K.F, function(k) __i_log = __i_log .. 'held,' end)
            function __i_any(k) __i_log = __i_log .. 'any:' .. tostring(k == K.F or k == K.G) .. ',' end
            CS.LocalPlayerInput.AddAllKeyEvent(__i_any)
            -- First in the chain; 0 keeps the events from the handlers after it (the scene picking needs a camera).
            function __i_event(t, touch) __i_log = __i_log .. (names[t] or '?') .. ',' return 0 end
            CS.InputSystem.InputManager.Instance.Event:AddInputEvent(__i_event, true)");
        try
        {
            // One frame, then a cleared log, so nothing left over from registration or earlier
            // frames is counted.
            Frames(1);
            Lua("__i_log = ''");
            EngineHost.SetKey(KeyCode.F, true);
            Frames(2);
            EngineHost.SetKey(KeyCode.F, false);
            Frames(1);
            // F is held for two frames. The press frame gives down, any:true and held, the second
            // frame gives held again, and the release gives up, so held fires on every frame the
            // key is down.
            Assert.Equal("down,any:true,held,held,up,", Log());

            // Without focus nothing is heard.
            Lua("__i_log = '' CS.InputSystem.InputManager.Instance:SetFocus(false)");
            EngineHost.SetKey(KeyCode.G, true);
            Frames(1);
            EngineHost.SetKey(KeyCode.G, false);
            // Focus comes back only after G is already released, so no frame with focus ever sees
            // G down.
            Lua("CS.InputSystem.InputManager.Instance:SetFocus(true)");
            Frames(1);
            Assert.Equal("", Log());

            // A click, then a second one within the double-click time (0.5 s; a frame here is 0.02 s).
            Frames(30);
            EngineHost.SetMouseButton(0, true);
            Frames(2);
            // The cursor moves in the same frame as the release, so that frame logs LUp and then
            // Move.
            EngineHost.SetMousePosition(new Vector3(10, 20, 0));
            EngineHost.SetMouseButton(0, false);
            Frames(1);
            // This second press comes three frames, or 0.06 s, after the first release, well
            // within 0.5 s, so its release adds LDouble after LUp.
            EngineHost.SetMouseButton(0, true);
            Frames(1);
            EngineHost.SetMouseButton(0, false);
            Frames(1);
            // The listeners for all keys hear the mouse button too.
            Assert.Equal("LDown,any:false,LHeld,LUp,Move,LDown,any:false,LUp,LDouble,", Log());
        }
        finally
        {
            // The remove calls take the same function values that were registered, which is why
            // __i_any and __i_event were kept in globals.
            Lua(@"
                local K = CS.UnityEngine.KeyCode
                local keys = CS.InputSystem.InputManager.Instance.Event.KeyMgr
                CS.LocalPlayerInput.RemoveKeyEvent(K.F)
                keys:RemoveKeyUpEvent(K.F)
                keys:RemoveKeysEvent(K.F)
                CS.LocalPlayerInput.RemoveAllKeyEvent(__i_any)
                CS.InputSystem.InputManager.Instance.Event:RemoveInputEvent(__i_event)");
            UseMouseAndKeys(false);
            // The cursor goes back to the origin and a frame runs, so the next test does not start
            // with a pending move.
            EngineHost.SetMousePosition(Vector3.zero);
            Frames(1);
        }
    }

    [Fact]
    public void AClickOnTheGroundBecomesAClickObjectMessageAndIsNotPassedOn()
    {
        // The only main camera, held still (no player's follow camera moves it), looking down on a ground far
        // from anything else in the world.
        var others = new System.Collections.Generic.List<Behaviour>();
        // Every camera tagged MainCamera and every enabled ThirdPersonCamera is kept in others, so
        // finally re-enables exactly the behaviours switched off here.
        foreach (Camera c in Camera.allCameras) if (c.CompareTag("MainCamera")) others.Add(c);
        foreach (ThirdPersonCamera f in Object.FindObjectsOfType<ThirdPersonCamera>()) if (f.enabled) others.Add(f);
        foreach (Behaviour b in others) b.enabled = false;
        var cam = new GameObject("t4Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        // The camera sits 10 units above x 5000, and Euler(90,0,0) points it straight down, so a
        // ray through the screen centre meets the ground box.
        cam.transform.position = new Vector3(5000, 10, 0);
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        var ground = new GameObject("t4Ground") { layer = LayerMask.NameToLayer("Floor") };
        ground.transform.position = new Vector3(5000, 0, 0);
        // A 20 by 1 by 20 box centred at y 0 has its top face at y 0.5, the height in the expected
        // hit point (5000.0, 0.5, 0.0).
        ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        UseMouseAndKeys(true);
        // __OnLogicalMessage logs the ClickObject payload (whether its flag is the scene cursor
        // level, and the hit point obj1) and the scene down and up messages. Init runs before
        // __i_after is added, so __i_after only sees what LocalPlayerInput lets through.
        Lua(@"
            __i_log = ''
            function __OnLogicalMessage(kind, value)
                if kind == 'ClickObject' then
                    __i_log = __i_log .. string.format('Click:%s:%.1f,%.1f,%.1f,', tostring(value.flag == CS.ECursorLevel.Scene), value.obj1.x, value.obj1.y, value.obj1.z)
                elseif kind == 'SceneLeftMouseDown' or kind == 'SceneLeftMouseUp' then
                    __i_log = __i_log .. kind .. ','
                end
            end
            CS.LocalPlayerInput.Instance:Init()
            -- After LocalPlayerInput: hears only what it lets through.
            function __i_after(t, touch) if t == CS.InputSystem.InputEventType.LeftMouseDown then __i_log = __i_log .. 'after,' end return 1 end
            CS.InputSystem.InputManager.Instance.Event:AddInputEvent(__i_after)");
        try
        {
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
            Frames(1);
            EngineHost.SetMouseButton(0, true);
            Frames(1);
            EngineHost.SetMouseButton(0, false);
            Frames(1);
            // A hit gives the scene down message, the click with the hit point, then the scene up,
            // and no 'after' entry because the down event stopped at LocalPlayerInput.
            Assert.Equal("SceneLeftMouseDown,Click:true:5000.0,0.5,0.0,SceneLeftMouseUp,", Log());

            // Off the ground nothing is hit: no click message, and the event goes on down the chain.
            Lua("__i_log = ''");
            EngineHost.SetMousePosition(new Vector3(5, 5, 0));
            // Euler(-90,0,0) turns the camera straight up, away from the ground, so no ray from it
            // can reach the box.
            cam.transform.rotation = Quaternion.Euler(-90, 0, 0);
            Frames(1);
            EngineHost.SetMouseButton(0, true);
            Frames(1);
            EngineHost.SetMouseButton(0, false);
            Frames(1);
            Assert.Equal("SceneLeftMouseDown,after,SceneLeftMouseUp,", Log());
        }
        finally
        {
            Lua("CS.InputSystem.InputManager.Instance.Event:RemoveInputEvent(__i_after) __OnLogicalMessage = nil");
            UseMouseAndKeys(false);
            Object.Destroy(cam);
            Object.Destroy(ground);
            // A destroyed Unity object converts to false, so only behaviours that still exist are
            // re-enabled.
            foreach (Behaviour b in others) if (b) b.enabled = true;
            EngineHost.SetMousePosition(Vector3.zero);
            Frames(1);
        }
    }

    /// <summary>A platform input source (as the Windows hook is): it reports F held from frame 1 and counts its frame ends.</summary>
    [Fact]
    public void TheWindowsPluginReadsKeysAndCursorThroughUser32()
    {
        // The Windows build installs WindowsInputPlugin (internal to the game) as InputManager's plugin;
        // its InputWindowsHook asks user32's GetKeyState and GetCursorPos (here the native stand-in).
        var plugin = (InputSystem.InputPlugin)System.Activator.CreateInstance(typeof(InputWindowsHook).Assembly.GetType("WindowsInputPlugin"), true);
        var input = InputSystem.InputManager.Instance;
        string heard = "";
        input.Event.KeyMgr.AddKeyDownEvent(KeyCode.F5, k => heard += "down,");
        input.Event.KeyMgr.AddKeyUpEvent(KeyCode.F5, k => heard += "up,");
        input.Event.bUseKeyBoard = true;
        // Only after this does InputManager read input through the plugin; finally sets it back to
        // null and undoes the keyboard flag and the listeners.
        input.plugin = plugin;
        try
        {
            EngineHost.SetKey(KeyCode.F5, true);
            Frames(2);
            EngineHost.SetKey(KeyCode.F5, false);
            Frames(2);
            // Each state lasts two frames, yet down and up are each expected exactly once.
            Assert.Equal("down,up,", heard);

            EngineHost.SetMousePosition(new Vector3(100, 100, 0));
            Frames(1);
            // This result is discarded, and the next call is expected to report only the last
            // move: (130,90) minus (100,100) gives (30,-10,0).
            input.GetMouseMoveDelta();
            EngineHost.SetMousePosition(new Vector3(130, 90, 0));
            Frames(1);
            Assert.Equal(new Vector3(30, -10, 0), input.GetMouseMoveDelta());
        }
        finally
        {
            input.plugin = null;
            input.Event.bUseKeyBoard = false;
            input.Event.KeyMgr.RemoveKeyDownEvent(KeyCode.F5);
            input.Event.KeyMgr.RemoveKeyUpEvent(KeyCode.F5);
        }
    }
}
