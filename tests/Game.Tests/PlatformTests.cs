/*
 * Checks the Lua-facing platform bridge against Java answers the test registers. The constructor
 * logs in and registers an answer for each Java call the bridge makes: activity, wifi service and
 * info, activity manager, model name, free memory and the meminfo line. It also installs a Lua
 * __OnLogicalMessage handler that records phone-state, SDK and pause messages in Lua globals.
 * Dispose resets the battery values, removes the handler and clears the activity answer. Tests
 * call through Lua or C# and read back Lua globals or the recorded Java call list.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The platform bridge as the game's Lua uses it: calls go to the Android stand-in (the activity and
/// services answer what the test registers), and what the native side sends back through
/// UnitySendMessage, the back key and pauses come to Lua as logical messages.
/// </summary>
[Collection("Game")]
public class PlatformTests : IDisposable
{
    public PlatformTests(GameFixture game)
    {
        GameFixture.Login();
        var activity = new AndroidJavaObject("stand-in.PlatformActivity");
        var wifi = new AndroidJavaObject("stand-in.WifiManager");
        var info = new AndroidJavaObject("stand-in.WifiInfo");
        var am = new AndroidJavaObject("stand-in.ActivityManager");
        EngineHost.SetAndroidAnswer("com.unity3d.player.UnityPlayer", "currentActivity", a => activity);
        // getSystemService answers by its first argument: "wifi" gives the wifi manager,
        // "activity" the activity manager, and anything else null.
        EngineHost.SetAndroidAnswer("stand-in.PlatformActivity", "getSystemService", a => (string)a[0] == "wifi" ? wifi : (string)a[0] == "activity" ? am : null);
        EngineHost.SetAndroidAnswer("stand-in.WifiManager", "getConnectionInfo", a => info);
        // The lambda reads m_Rssi at call time, so a test that changes the field changes every
        // later getRssi answer.
        EngineHost.SetAndroidAnswer("stand-in.WifiInfo", "getRssi", a => m_Rssi);
        EngineHost.SetAndroidAnswer("stand-in.PlatformActivity", "GetDeviceModelName", a => "StandIn Phone");
        EngineHost.SetAndroidAnswer("android.app.ActivityManager$MemoryInfo", "availMem", a => 2147483648L);
        // SystemMemory keeps only the number from this line: "3915364 kB" is asserted below as
        // 3915364.
        EngineHost.SetAndroidAnswer("java.io.BufferedReader", "readLine", a => "MemTotal:        3915364 kB");
        Lua(@"
            __pf_got = {}
            function __OnLogicalMessage(kind, value)
                if kind == 'PhoneStateChange' then
                    __pf_state = tostring(value.isCharging) .. ',' .. value.batteryLevel .. ',' .. tostring(value.isWifi) .. ',' .. value.wifiSignalLevel
                elseif kind == 'GameSDK' or kind == 'OnApplicationPause' then
                    __pf_got[#__pf_got + 1] = kind .. '=' .. tostring(value)
                end
            end");
    }

    /// <summary>
    /// The default of -60 falls in the band for wifi level 2, as WifiLevelsFollowTheSignalBands
    /// shows.
    /// </summary>
    int m_Rssi = -60;

    public void Dispose()
    {
        SystemInfo.batteryLevel = -1f;
        SystemInfo.batteryStatus = BatteryStatus.Unknown;
        Lua("__OnLogicalMessage = nil");
        EngineHost.SetAndroidAnswer("com.unity3d.player.UnityPlayer", "currentActivity", a => null);
    }

    static bool Called(string call) { lock (EngineHost.androidCalls) return EngineHost.androidCalls.Contains(call); }

    [Fact]
    public void LuaNativeCallsReachTheStandInAndNativeMessagesComeBackAsLogicalMessages()
    {
        Lua(@"
            local mc = CS.Platform.MobileCommunicator.Instance
            mc:CallMethod('ShowToast', 'saved')
            __pf_model = mc:GetDeviceModelName()
            __pf_wifi = mc:GetWifiLevel()
            __pf_mem = mc:GetAvailableMemory()
            __pf_total = CS.SystemSetting.SystemMemory");
        Assert.True(Called("stand-in.PlatformActivity.ShowToast(saved)"));
        Assert.Equal("StandIn Phone", G<string>("__pf_model"));
        Assert.Equal(2, G<int>("__pf_wifi"));
        // The availMem answer of 2147483648 comes back divided by 1024: 2147483648 / 1024 =
        // 2097152.
        Assert.Equal(2097152L, G<long>("__pf_mem"));
        Assert.Equal(3915364, G<int>("__pf_total"));

        // The phone's state is polled each second and told once when it changes.
        SystemInfo.batteryLevel = 0.57f;
        SystemInfo.batteryStatus = BatteryStatus.Charging;
        Lua("__pf_state = nil");
        // Up to 80 frames are allowed for the once-a-second poll to see the new battery values.
        Assert.True(GameFixture.RunUntil(() => G<string>("__pf_state") != null, 80) >= 0);
        // Battery level 0.57 becomes 57 and Charging gives true. The wifi service answering gives
        // true, and rssi -60 gives level 2.
        Assert.Equal("true,57,true,2", G<string>("__pf_state"));
        Lua("__pf_state = nil");
        // Nothing has changed, so 60 more frames must bring no further PhoneStateChange message.
        Frames(60);
        Assert.Null(G<string>("__pf_state"));

        // What the native side sends, the back key and a pause.
        GameObject.Find("MobileCommunicator").SendMessage("OnRecvMobileMsg", "GameSDK|login:ok");
        EngineHost.SendPause(true);
        // Escape is held for one frame and then released. The ExitGame() call asserted at the end
        // is its effect.
        EngineHost.SetKey(KeyCode.Escape, true);
        Frames(1);
        EngineHost.SetKey(KeyCode.Escape, false);
        EngineHost.SendPause(false);
        Lua("__pf_all = table.concat(__pf_got, ';')");
        // The list is in delivery order: the SDK message first, then pause true, then pause false.
        Assert.Equal("GameSDK=login:ok;OnApplicationPause=true;OnApplicationPause=false", G<string>("__pf_all"));
        Assert.True(Called("stand-in.PlatformActivity.ExitGame()"));
    }

    [Fact]
    public void WifiLevelsFollowTheSignalBands()
    {
        // Band edges: 0 and -50 give 3, -51 and -70 give 2, -71 and -100 give 1, and anything
        // below -100 gives 0.
        int[] rssi = { 0, -50, -51, -70, -71, -100, -200, -120 };
        int[] want = { 3, 3, 2, 2, 1, 1, 0, 0 };
        for (int i = 0; i < rssi.Length; i++)
        {
            m_Rssi = rssi[i];
            Assert.Equal(want[i], Platform.MobileCommunicator.Instance.GetWifiLevel());
        }
    }

    [Fact]
    public void LuaClipboardTextGoesToTheAndroidClipboardAndComesBack()
    {
        string copied = null;
        // The set answer stores the text in copied and the get answer returns it. The Lua round
        // trip can only pass if SetText hands the text over unchanged and GetText reads it back.
        EngineHost.SetAndroidAnswer("com.seltevel.ClipboardManager", "setclipboardtext", a => { copied = (string)a[0]; return null; });
        EngineHost.SetAndroidAnswer("com.seltevel.ClipboardManager", "getclipboardtext", a => copied);
        Lua("local c = CS.ClipboardManager() c:SetText('gift 42') __pf_clip = c:GetText()");
        Assert.Equal("gift 42", copied);
        Assert.Equal("gift 42", G<string>("__pf_clip"));
    }
}
