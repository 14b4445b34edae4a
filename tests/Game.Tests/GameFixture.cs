global using static GameFixture;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game once for the whole test run, the way the Player does: the engine stand-in's paths
/// point into a temporary folder, Resources/CodeConfig points APK_CONFIG_URL at an UpdateServer on a
/// free port of 127.0.0.1, and a GameObject with LogicalInitialize runs through the frame loop. The
/// first attempt finds the server down, the second a bad MD5, the third boots; what each showed is kept.
/// </summary>
public sealed class GameFixture : IDisposable
{
    public readonly string Root, ServerRoot, RepoRoot;
    public readonly int Port;
    public UpdateServer.Server Server;
    public string BoxAfterServerDown, BoxAfterBadMd5;
    public int FramesToBoot;

    /// <summary>
    /// The test's Lua entry, with the globals the game's entry defines for C# to call: logical messages and
    /// Unity exceptions go on to the test's __OnLogicalMessage / __OnUnityException, and table rows come
    /// from __Tables[table name] (a list of rows with their id).
    /// </summary>
    const string GameEntryLua = @"
__BootCount = (__BootCount or 0) + 1
function __LogicalMessageToLuaNotify(kind, value) if __OnLogicalMessage then __OnLogicalMessage(kind, value) end end
function __UnityException(msg, stack) if __OnUnityException then __OnUnityException(msg, stack) end end
__Tables = {}
local function find(name, key)
    local rows = __Tables[name] or {}
    for i, r in ipairs(rows) do if r.id == key then return r, i - 1, #rows end end
    return nil, -1, #rows
end
function __OnTableDataGetEntry(name, key) return find(name, key) end
function __OnTableDataGetEntryFromIndex(name, index) local rows = __Tables[name] or {} return rows[index + 1], #rows end
function __OnTableDataGetEntryCount(name) return #(__Tables[name] or {}) end
function __OnTableDataGetEntryIndexFromKey(name, key) local _, i = find(name, key) return i end
";

    public GameFixture()
    {
        RepoRoot = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(RepoRoot, "Game.csproj"))) RepoRoot = Path.GetDirectoryName(RepoRoot);
        Root = Path.Combine(Path.GetTempPath(), "gametests-" + Guid.NewGuid().ToString("N"));
        ServerRoot = Path.Combine(Root, "server");
        Port = FreePort();

        string resources = Path.Combine(Root, "Resources");
        CopyFolder(Path.Combine(RepoRoot, "Resources"), resources);
        string config = Path.Combine(resources, "CodeConfig.txt");
        File.WriteAllText(config, File.ReadAllText(config).Replace("APK_CONFIG_URL=127.0.0.1:18080", "APK_CONFIG_URL=127.0.0.1:" + Port));
        Directory.CreateDirectory(Path.Combine(ServerRoot, "LuaE"));
        File.WriteAllText(Path.Combine(ServerRoot, "LuaE", "GameEntry.lua"), GameEntryLua);

        EngineHost.Reset();
        EngineHost.printLog = false;
        EngineHost.dataPath = Dir("Data");
        EngineHost.persistentDataPath = Dir("Persistent");
        EngineHost.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); // the shipped first UI bundle
        EngineHost.temporaryCachePath = Dir("Temp");
        EngineHost.resourcesPath = resources;

        // Server down: the retry/quit box.
        new GameObject("LogicalInitialize").AddComponent<LogicalInitialize>();
        RunUntil(() => UI.SimpleMesBox.Current != null, 600);
        BoxAfterServerDown = UI.SimpleMesBox.Current?.TipsText;

        // A package whose MD5 does not match: retried, then the box again.
        Server = new UpdateServer.Server(ServerRoot, Port);
        string package = Path.Combine(ServerRoot, "LuaE.bytes.md5");
        byte[] good = File.ReadAllBytes(package);
        byte[] bad = (byte[])good.Clone();
        bad[bad.Length - 1] ^= 0xFF;
        File.WriteAllBytes(package, bad);
        UI.SimpleMesBox.Current.ClickOk();
        RunUntil(() => UI.SimpleMesBox.Current != null, 1200);
        BoxAfterBadMd5 = UI.SimpleMesBox.Current?.TipsText;

        // The right package: Retry boots the Lua entry.
        File.WriteAllBytes(package, good);
        UI.SimpleMesBox.Current?.ClickOk();
        FramesToBoot = RunUntil(() => LuaGlobal<int>("__BootCount") > 0, 600);
    }

    static bool s_LoggedIn;

    /// <summary>
    /// What the game's Lua does at login, once: GamePlayer.Init (the logic managers), the Inits of the
    /// systems only Lua starts, the manifest of the scene/ bundle root, the rows of the tables read at
    /// login or by several test files (TableCallLua keeps a table's row count from its first read; the
    /// levels are those of Levels), then GamePlayer.InitLoginAfter, which binds the entry's functions.
    /// </summary>
    public static void Login()
    {
        if (s_LoggedIn) return;
        s_LoggedIn = true;
        World.Bundle("scene", ("manifest.txt", ""));
        LuaManager.Instance.DoString(@"
            package.loaded['^LogicalInitialize'] = true
            CS.GamePlayer.Instance:Init()
            CS.GroundMesh.GroundMeshSystem.Instance:Init()
            CS.LineEffect.LineSystem.Instance:Init()
            CS.FootHalo.FootHaloSystem.Instance:Init()
            CS.Effect.EffectController.Instance:Init()
            CS.BuffTextureController.Instance:Init()
            CS.Action.Controller.RotateController.Instance:Init()
            CS.Sound.SoundController.Instance:Init()
            CS.Skill.SkillS2CEffectController.Instance:Init()
            CS.Logic.Others.Path.PathManager.Instance:Init()
            CS.Logic.Other.Patrol.PatrolManager.Instance:Init()
            CS.ResLoadManifest.RegisterManifestByPath('scene/', 'scene')
            __Tables['TableData.LevelMapTable'] = {
                { id = 9101, Name = 'pfa', ResName = 'pfa', mapCountryType = 0 },
                { id = 9102, Name = 'pfb', ResName = 'pfb', mapCountryType = 0 },
                { id = 9103, Name = 'pfc', ResName = 'pfc', mapCountryType = 0 },
                { id = 9104, Name = 'pfd', ResName = 'pfd', mapCountryType = 0 },
                { id = 9201, Name = 'town', ResName = 'town', mapCountryType = 0 } }
            __Tables['TableData.LevelTransportTable'] = {
                { id = 9301, fromID = 9101, destID = '9102', xPos = 18.5, yPos = 18.5 } }
            __Tables['TableData.LevelShadowTable'] = {
                { id = 9201, type = 2, projectorAngle = '50,30,0', factor = 0.6, bulerWidth = 0.2, width = 20, radius = 1,
                  segment = 2, refreshTime = 2, refreshDis = 5, maxCount = 10, need3Sphere = 0 } }
            __Tables['TableData.JumppointtrrigerDataTable'] = {
                { id = 9501, sceneID = 9103, postion = '4.5,0,10.5', sphereRadius = 0.8, startPoint = '4.5,0,10.5',
                  endPoint = '14.5,0,10.5', startForward = '1,0,0', totleTime = 0.4, gravity = 9.8, effectPath = '' } }
            __Tables['TableData.SceneeventtrrigerDataTable'] = {
                { id = 9401, sceneID = 9201, eventName = 'town_gate', postion = '5,0,5', sphereRadius = 1.5 } }
            __Tables['TableData.CameraeventtrrigerDataTable'] = {
                { id = 9601, sceneID = 9201, postion = '-5,0,5', sphereRadius = 1.5, TotalTime = 0.2, DistFactorMin = 4, DistFactorMax = 4,
                  FollowPitchMin = 60, FollowPitchMax = 60, FollowEulerY = 90, FollowFactor = 0.5, FollowOffsetMinY = 1, FollowOffsetMaxY = 1,
                  easeType = CS.EEaseType.linear } }
            __Tables['TableData.SlippointtrrigerDataTable'] = {}
            CS.GamePlayer.Instance:InitLoginAfter()");
    }

    /// <summary>A bundle in the stand-in's zip form: its entries, of text or bytes.</summary>
    public static byte[] Zip(params (string entry, object content)[] entries)
    {
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var (entry, content) in entries)
                using (var s = zip.CreateEntry(entry).Open())
                {
                    byte[] b = content as byte[] ?? System.Text.Encoding.UTF8.GetBytes((string)content);
                    s.Write(b, 0, b.Length);
                }
        return ms.ToArray();
    }

    /// <summary>A Lua global read through LuaManager, as the game's C# reads them.</summary>
    public static T LuaGlobal<T>(string name)
    {
        LuaManager.Instance.Global.Get(name, out T value);
        return value;
    }

    // The tests' short names (every test file has them through the global using static above).
    public static T G<T>(string name) { return LuaGlobal<T>(name); }
    public static void Lua(string chunk) { LuaManager.Instance.DoString(chunk); }
    public static void Frames(int n) { RunUntil(() => false, n); }

    /// <summary>A buffer from the pool, as downloads get one (its array may be longer than its size).</summary>
    public static Memory.MemoryBuffer Buffer(byte[] data)
    {
        Memory.MemoryAllocator.Instance.RecoverBuffer(Memory.MemoryAllocator.Instance.GetBuffer((uint)data.Length + 100));
        Memory.MemoryBuffer b = Memory.MemoryAllocator.Instance.GetBuffer((uint)data.Length);
        Array.Copy(data, b.bytes, data.Length);
        return b;
    }

    /// <summary>The creature's current action, by its class name.</summary>
    public static string NowAction(CreatureObject co) { return co.GetNowAction().GetType().Name; }

    public static void Near(Vector3 expected, Vector3 actual, float eps)
    {
        Assert.True(Vector3.Distance(expected, actual) < eps, "expected " + expected + " got " + actual);
    }

    string Dir(string name)
    {
        string d = Path.Combine(Root, name);
        Directory.CreateDirectory(d);
        return d;
    }

    /// <summary>Runs frames of 20 ms until the condition holds or maxFrames pass; returns the frames run.</summary>
    public static int RunUntil(Func<bool> done, int maxFrames)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (done()) return i;
            EngineHost.Frame(0.02f);
            System.Threading.Thread.Sleep(5);
        }
        return done() ? maxFrames : -1;
    }

    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, f));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(f, target, true);
        }
    }

    public void Dispose()
    {
        Server?.Dispose();
        try { Directory.Delete(Root, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }

/// <summary>Model bundles in the stand-in's zip form under the data folder's scene/ root, whose manifest the login registers; the main camera.</summary>
public static class World
{
    /// <summary>Writes a bundle (zip of entries) as scene/name in the data folder.</summary>
    public static void Bundle(string name, params (string entry, object content)[] entries) { Ui.Bundle("scene/" + name, entries); }

    /// <summary>The level's main camera, made unless there is one (a scene object: the next level load destroys it).</summary>
    public static Camera MainCamera()
    {
        if (Camera.main != null) return Camera.main;
        var go = new GameObject("Main Camera") { tag = "MainCamera" };
        return go.AddComponent<Camera>();
    }
}

/// <summary>
/// The UI as the game's Lua starts it after boot: UIMgr.Init, the screen roots, the panel layers and the
/// config from the first UI bundle; UI bundles are written in the stand-in's zip form under the data folder.
/// </summary>
public static class Ui
{
    static bool s_Started;
    /// <summary>Exceptions logged since the start (or since the last test's Start call).</summary>
    public static System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();

    public static void Start(GameFixture game)
    {
        if (s_Started) { Errors.Clear(); return; }
        s_Started = true;
        Application.logMessageReceived += (c, st, t) => { if (t == LogType.Exception) Errors.Add(c + "\n" + st); };
        LuaManager.Instance.DoString(@"
            local GIU = CS.GIU
            CS.UIMgr.Instance:Init()
            GIU.screenMgr:Init()
            GIU.panelCtrl.layerMaxNum = 5
            GIU.panelCtrl:Init()
            for i = 0, 4 do
                GIU.panelCtrl:SetLayerTf(i, GIU.panelCtrl:CreateUILayer('UILayer' .. i, GIU.screenMgr.mainUICon, i * 1000))
            end
            CS.GameEntry.Base.GameEntryUtils.LoadABToUI('ui/firstbundle/firstbundle1')
            CS.UIMgr.Instance:ParseUiCfg()");
        Frames(1);
    }

    /// <summary>Where that UI object is on the screen, as the UI camera shows it.</summary>
    public static Vector2 OnScreen(Transform ui) { return RectTransformUtility.WorldToScreenPoint(GIU.screenMgr.uiCamera, ui.position); }

    /// <summary>A left click of the stand-in's mouse at the middle of that UI object, as the input module reads it.</summary>
    public static void Click(Component ui)
    {
        Frames(1);
        EngineHost.SetMousePosition(OnScreen(ui.transform));
        Frames(1);
        EngineHost.SetMouseButton(0, true);
        Frames(1);
        EngineHost.SetMouseButton(0, false);
        Frames(1);
    }

    /// <summary>Writes a bundle (zip of entries, text or bytes) at that path of the data folder.</summary>
    public static void Bundle(string path, params (string entry, object content)[] entries)
    {
        string full = FileSystem.Instance.GetFullPath(path);
        Directory.CreateDirectory(Path.GetDirectoryName(full));
        File.WriteAllBytes(full, GameFixture.Zip(entries));
    }

    /// <summary>A blank placeholder image: the PNG signature and a header of that size.</summary>
    public static byte[] Png(int w, int h)
    {
        var b = new byte[24];
        new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(b, 0);
        b[18] = (byte)(w >> 8); b[19] = (byte)w; b[22] = (byte)(h >> 8); b[23] = (byte)h;
        return b;
    }
}

/// <summary>
/// The levels of the scene, path and camera tests, as the game's Lua sets them up after login (their
/// table rows are the login's): a Lua listener of the logical messages, the resource root and the
/// server's version list; each level's files (configs, block data, bundles in the stand-in's zip form)
/// are published on the update server.
/// </summary>
public static class Levels
{
    public const int PathA = 9101, PathB = 9102, PathC = 9103, PathD = 9104, Town = 9201;
    static bool s_Started;

    /// <summary>After the login (which holds the levels' table rows): the resource root and, once, the levels published.</summary>
    public static void Start(GameFixture game)
    {
        GameFixture.Login();
        if (s_Started) return;
        s_Started = true;
        LuaManager.Instance.DoString("CS.Download.DownloadDispatch.Instance:SetResRoot('http://127.0.0.1:" + game.Port + "/')");
        Manifest("level/town: town_tex", "town_props: town_tex", "town_npc: town_tex");
        Publish(game,
            ("LevelPreDownload/9201.txt", Text("town_props\r\n")),
            ("LevelPreload/9201.txt", Text("town_npc\t2\t3\t0\t0\r\nelf_guard\t2\t3\t0\t7")),
            ("LevelBlockData/town.dat", BlockData(10, 10, (x, y) => x == 9)),
            ("LevelBlockData/town.dyn", DynData()),
            ("scene/level/town", GameFixture.Zip(("town.unity", "town_root/ground\nMain Light"))),
            ("scene/town_tex", GameFixture.Zip(("stone.txt", "grey"))),
            ("scene/town_props", GameFixture.Zip(("tree.prefab", "trunk"))),
            ("scene/town_npc", GameFixture.Zip(("town_npc.prefab", "body"))),
            ("scene/elf_guard", GameFixture.Zip(("elf_guard.prefab", "body"))),
            ("scene/town_part", GameFixture.Zip(("town_part.unity", "part_house/door"))));
        // pfa: a wall along x = 10 from y = 0 to 15; pfb: open; pfc: water in columns 9 and 10 (the jump
        // point crosses it); pfd: a wall along x = 6 whose door, cells (6, 5) and (6, 6), is dynamic block 3.
        PublishBlocks(game, "pfa", BlockData(20, 20, (x, y) => x == 10 && y <= 15), DynData());
        PublishBlocks(game, "pfb", BlockData(10, 10, (x, y) => false), DynData());
        PublishBlocks(game, "pfc", BlockData(20, 20, (x, y) => x == 9 || x == 10), DynData());
        PublishBlocks(game, "pfd", BlockData(12, 12, (x, y) => x == 6 && y != 5 && y != 6), DynData((3, new[] { (6, 5), (6, 6) })));
        World.Bundle("lv_portal", ("lv_portal.prefab", "ring"));
    }

    static byte[] Text(string s) { return System.Text.Encoding.UTF8.GetBytes(s); }

    /// <summary>
    /// The test's Lua hook of the logical messages: it turns the loaded level into SceneLoadEnd, as the
    /// game's Lua does, then runs body with (kind, value). Unhook() at the end of the test.
    /// </summary>
    public static void Hook(string body = "")
    {
        LuaManager.Instance.DoString(@"
            function __OnLogicalMessage(kind, value)
                if kind == 'LoadEndSceneName' then __LevelLoaded = true CS.LogicalMessageNotify.Instance:Notify('SceneLoadEnd', nil) end
                " + body + @"
            end");
    }

    public static void Unhook() { LuaManager.Instance.DoString("__OnLogicalMessage = nil"); }

    /// <summary>Registers the manifest of the scene root (lines "bundle: dep ..."), in place of the one registered before.</summary>
    static void Manifest(params string[] lines)
    {
        World.Bundle("levels_manifest", ("manifest.txt", string.Join("\n", lines)));
        LuaManager.Instance.DoString(@"
            CS.ResourceLoad.ResourceLoadGlobal.UnRegisterAssetBundleManifest('scene/')
            CS.ResLoadManifest.RegisterManifestByPath('scene/', 'levels_manifest')");
    }

    static PlayerObject s_Player;
    static int s_PlayerId = 99000;

    /// <summary>The local player (made from Lua, with a model bundle and a collider, unless it still is), standing at the origin.</summary>
    public static PlayerObject Player()
    {
        if (s_Player == null || PlayerObject.LocalPlayer != s_Player || s_Player.MainBody == null)
        {
            World.Bundle("lv_hero", ("lv_hero.prefab", "renderer: body\nBip01/head"));
            LuaManager.Instance.DoString(@"
                __lv_hero = CS.LogicObjectManager.Instance:CreatePlayer(1, " + (++s_PlayerId) + @", true, 'lv_hero')
                __lv_hero:SetMoveSpeed(5)");
            s_Player = GameFixture.LuaGlobal<PlayerObject>("__lv_hero");
            Assert.True(GameFixture.RunUntil(() => s_Player.MainBody != null, 100) >= 0, "the player's model never attached");
            LuaManager.Instance.DoString("__lv_hero:AutoAddCollider()");
        }
        s_Player.SetPosition(Vector3.zero);
        return s_Player;
    }

    /// <summary>A .dat block file: 1-unit cells from the origin; blocked cells hold float.MaxValue, others the ground height 0.</summary>
    static byte[] BlockData(int w, int h, Func<int, int, bool> blocked)
    {
        var ms = new MemoryStream();
        var bw = new BinaryWriter(ms);
        bw.Write(w); bw.Write(h); bw.Write(0f); bw.Write(0f); bw.Write(0f); bw.Write(1f);
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
                bw.Write(blocked(x, y) ? float.MaxValue : 0f);
        return ms.ToArray();
    }

    /// <summary>A .dyn file: per block its id, its byte length and its cells as uint16 x, y.</summary>
    static byte[] DynData(params (byte id, (int x, int y)[] cells)[] blocks)
    {
        var ms = new MemoryStream();
        var bw = new BinaryWriter(ms);
        foreach (var (id, cells) in blocks)
        {
            bw.Write(id); bw.Write(cells.Length * 4);
            foreach (var (x, y) in cells) { bw.Write((ushort)x); bw.Write((ushort)y); }
        }
        return ms.ToArray();
    }

    /// <summary>Puts the files on the update server and adds them to the server's version list.</summary>
    static void Publish(GameFixture game, params (string name, byte[] bytes)[] files)
    {
        var ms = new MemoryStream();
        var bw = new BinaryWriter(ms);
        bw.Write(files.Length);
        foreach (var (name, bytes) in files)
        {
            string path = Path.Combine(game.ServerRoot, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
            bw.Write(name); bw.Write((byte)Download.DownloadResVersion.EFileFlag.PublishFile); bw.Write(1); bw.Write(bytes.Length);
            bw.Write(Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant());
        }
        ms.Position = 0;
        Download.DownloadResVersion.Instance.ParseServerVersionBeifen(new BinaryReader(ms), false);
    }

    /// <summary>A level with only its block data (no configs, a level bundle with its scene).</summary>
    static void PublishBlocks(GameFixture game, string name, byte[] dat, byte[] dyn)
    {
        Publish(game, ("LevelBlockData/" + name + ".dat", dat), ("LevelBlockData/" + name + ".dyn", dyn),
            ("scene/level/" + name, GameFixture.Zip((name + ".unity", name + "_root"))));
    }

    /// <summary>
    /// Lua loads the level (with the hook set; from another level when it is the current one); frames
    /// run until the scene is open. The local player is there first, as after entering the game (the
    /// preload list reads its race).
    /// </summary>
    public static void Load(int id)
    {
        if (PlayerObject.LocalPlayer == null) Player();
        if (SceneLoadManager.Instance.LevelID == id) Load(id == PathB ? PathA : PathB);
        LuaManager.Instance.DoString("__LevelLoaded = false CS.SceneLoadManager.Instance:LoadScene(" + id + ", 0)");
        Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<bool>("__LevelLoaded"), 500) >= 0, "level " + id + " never loaded");
    }
}
