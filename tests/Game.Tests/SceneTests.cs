using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using UnityEngine;
using Xunit;

/// <summary>
/// The levels of the scene, path and camera tests, as the game's Lua sets them up after login: the
/// table rows (read through TableCallLua), a Lua listener of the logical messages, the resource
/// root and the server's version list; each level's files (configs, block data, bundles in the
/// stand-in's zip form) are published on the update server.
/// </summary>
public static class Levels
{
    public const int PathA = 9101, PathB = 9102, PathC = 9103, PathD = 9104, Town = 9201;
    static bool s_Started;

    /// <summary>All the rows of the tables these tests read (TableCallLua keeps a table's row count from its first read).</summary>
    const string TableRows = @"
        T('TableData.LevelMapTable', {
            { id = 9101, Name = 'pfa', ResName = 'pfa', mapCountryType = 0 },
            { id = 9102, Name = 'pfb', ResName = 'pfb', mapCountryType = 0 },
            { id = 9103, Name = 'pfc', ResName = 'pfc', mapCountryType = 0 },
            { id = 9104, Name = 'pfd', ResName = 'pfd', mapCountryType = 0 },
            { id = 9201, Name = 'town', ResName = 'town', mapCountryType = 0 } })
        T('TableData.LevelTransportTable', {
            { id = 9301, fromID = 9101, destID = '9102', xPos = 18.5, yPos = 18.5 } })
        T('TableData.LevelShadowTable', {
            { id = 9201, type = 2, projectorAngle = '50,30,0', factor = 0.6, bulerWidth = 0.2, width = 20, radius = 1,
              segment = 2, refreshTime = 2, refreshDis = 5, maxCount = 10, need3Sphere = 0 } })
        T('TableData.JumppointtrrigerDataTable', {
            { id = 9501, sceneID = 9103, postion = '4.5,0,10.5', sphereRadius = 0.8, startPoint = '4.5,0,10.5',
              endPoint = '14.5,0,10.5', startForward = '1,0,0', totleTime = 0.4, gravity = 9.8, effectPath = '' } })
        T('TableData.SceneeventtrrigerDataTable', {
            { id = 9401, sceneID = 9201, eventName = 'town_gate', postion = '5,0,5', sphereRadius = 1.5 } })
        T('TableData.CameraeventtrrigerDataTable', {
            { id = 9601, sceneID = 9201, postion = '-5,0,5', sphereRadius = 1.5, TotalTime = 0.2, DistFactorMin = 4, DistFactorMax = 4,
              FollowPitchMin = 60, FollowPitchMax = 60, FollowEulerY = 90, FollowFactor = 0.5, FollowOffsetMinY = 1, FollowOffsetMaxY = 1,
              easeType = CS.EEaseType.linear } })
        T('TableData.SlippointtrrigerDataTable', {})";

    /// <summary>Boots the logic (GamePlayer.Init and, after login, InitLoginAfter) once, with the rows above, and publishes the levels.</summary>
    public static void Start(GameFixture game)
    {
        World.Start();
        if (s_Started) return;
        s_Started = true;
        LuaManager.Instance.DoString(@"
            if not __LogicalMessageToLuaNotify then
                function __LogicalMessageToLuaNotify(kind, value) if __OnLogicalMessage then __OnLogicalMessage(kind, value) end end
            end
            if not __Tables then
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
            end
            local function T(name, rows) __Tables[name] = rows end
            " + TableRows + @"
            if not __WorldSystemsInit then
                __WorldSystemsInit = true
                CS.GroundMesh.GroundMeshSystem.Instance:Init()
                CS.LineEffect.LineSystem.Instance:Init()
            end
            CS.GamePlayer.Instance:InitLoginAfter()
            CS.Download.DownloadDispatch.Instance:SetResRoot('http://127.0.0.1:" + game.Port + @"/')");
        Manifest("level/town: town_tex", "town_props: town_tex", "town_npc: town_tex");
        Publish(game,
            ("LevelPreDownload/9201.txt", Text("town_props\r\n")),
            ("LevelPreload/9201.txt", Text("town_npc\t2\t3\t0\t0\r\nelf_guard\t2\t3\t0\t7")),
            ("LevelBlockData/town.dat", BlockData(10, 10, (x, y) => x == 9)),
            ("LevelBlockData/town.dyn", DynData()),
            ("scene/level/town", Bundle(("town.unity", "town_root/ground\nMain Light"))),
            ("scene/town_tex", Bundle(("stone.txt", "grey"))),
            ("scene/town_props", Bundle(("tree.prefab", "trunk"))),
            ("scene/town_npc", Bundle(("town_npc.prefab", "body"))),
            ("scene/elf_guard", Bundle(("elf_guard.prefab", "body"))),
            ("scene/town_part", Bundle(("town_part.unity", "part_house/door"))));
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

    /// <summary>A bundle in the stand-in's zip form.</summary>
    static byte[] Bundle(params (string entry, string text)[] entries)
    {
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var (entry, text) in entries)
                using (var w = new StreamWriter(zip.CreateEntry(entry).Open())) w.Write(text);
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
            ("scene/level/" + name, Bundle((name + ".unity", name + "_root"))));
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

[Collection("Game")]
public class SceneTests
{
    public SceneTests(GameFixture game) { Levels.Start(game); }

    static T G<T>(string name) { return GameFixture.LuaGlobal<T>(name); }

    [Fact]
    public void LuaLoadsALevelWithItsDownloadsBundlesSceneMessagesAndTriggers()
    {
        Levels.Player();
        Levels.Hook(@"
            if string.find(',RequestSceneLoad,SceneLevelIDChange,LoadingShow,SceneLoadBegin,BlockDataReady,SceneLoadEnd,LoadEndSceneName,LoadingHide,', ',' .. kind .. ',', 1, true) then
                __l_kinds = __l_kinds .. kind .. ','
            end");
        try
        {
            LuaManager.Instance.DoString(@"
                __l_kinds, __l_gate = '', nil
                __l_gate_id = CS.ScenceEventTriggerNotify.Instance:AddNotify2('town_gate', function(obj, state) __l_gate = tostring(state) end, nil)");
            Levels.Load(Levels.Town);
            Assert.Equal("RequestSceneLoad,SceneLevelIDChange,LoadingShow,SceneLoadBegin,BlockDataReady,SceneLoadEnd,LoadEndSceneName,LoadingHide,",
                G<string>("__l_kinds").Substring(G<string>("__l_kinds").LastIndexOf("RequestSceneLoad")));
            // The predownload list and the preload list (its race-0 entry) came with their dependencies.
            Assert.True(FileSystem.Instance.Exists("scene/town_props") && FileSystem.Instance.Exists("scene/town_tex"));
            Assert.True(FileSystem.Instance.Exists("scene/town_npc"));
            Assert.False(FileSystem.Instance.Exists("scene/elf_guard"));
            Assert.Equal("town", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("town_root"));
            Assert.Equal(10, SceneBlockData.Instance.GetSceneWidth());
            Assert.True(SceneBlockData.Instance.IsBlock(9, 3));
            Assert.NotNull(GameObject.Find("SceneEvectTrriger_9401"));

            // The local player walks into the event trigger.
            LuaManager.Instance.DoString("CS.PlayerObject.LocalPlayer:SetPosition(CS.UnityEngine.Vector3(5, 0, 5.5))");
            Assert.True(GameFixture.RunUntil(() => G<string>("__l_gate") != null, 5) >= 0, "the event trigger never fired");
            Assert.Equal("ENTER", G<string>("__l_gate"));
        }
        finally
        {
            Levels.Unhook();
            LuaManager.Instance.DoString("CS.ScenceEventTriggerNotify.Instance:RemoveNotify2('town_gate', __l_gate_id)");
        }
    }

    [Fact]
    public void ASplitSceneRootLoadsItsAdditivePieceWhichTheNextLevelUnloads()
    {
        Levels.Hook();
        try
        {
            Levels.Load(Levels.Town);
            // The level's scene holds this root; its Start hands the piece to AdditiveSceneController.
            var root = new GameObject("town_split").AddComponent<SplitMonoRootData>();
            root.assetType = 2;
            root.bundleName = "town_part";
            root.sceneAssetName = "town_part";
            root.sceneBaseName = "Town";
            Assert.True(GameFixture.RunUntil(() => GameObject.Find("part_house") != null, 200) >= 0, "the additive piece never loaded");
            Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("town_part").isLoaded);

            Levels.Load(Levels.PathB);
            GameFixture.RunUntil(() => false, 3);
            Assert.True(AdditiveSceneController.Instance.IsAdditiveSceneUnLoadEnd());
            Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("town_part").isLoaded);
            Assert.DoesNotContain(AssetBundle.GetAllLoadedAssetBundles(), ab => Array.IndexOf(ab.GetAllScenePaths(), "town_part.unity") >= 0);
        }
        finally { Levels.Unhook(); }
    }

    [Fact]
    public void TheLocalPlayerWalkingIntoAPortalEntersIt()
    {
        Levels.Hook("if kind == 'Transport_Object' then __pt_in = value.TableID end");
        try
        {
            Levels.Load(Levels.PathB);
            Levels.Player().SetPosition(new Vector3(1.5f, 0, 1.5f));
            LuaManager.Instance.DoString(@"
                __pt_in = nil
                __pt_portal = CS.LogicObjectManager.Instance:CreatePortal(9301, 99302, 'lv_portal')
                __pt_portal:SetPosition(CS.UnityEngine.Vector3(6.5, 0, 6.5))");
            // Portals ignore the player for half a second after it arrives.
            GameFixture.RunUntil(() => false, 30);
            LuaManager.Instance.DoString("CS.Action.ActionInterface.Instance:MoveTo(CS.PlayerObject.LocalPlayer, CS.UnityEngine.Vector3(8.5, 0, 8.5), 0, true, false)");
            Assert.True(GameFixture.RunUntil(() => G<object>("__pt_in") != null, 200) >= 0, "the portal was never entered");
            Assert.Equal(9301, G<int>("__pt_in"));
            Assert.True(Vector3.Distance(PlayerObject.LocalPlayer.GetPosition(), new Vector3(6.5f, 0, 6.5f)) < 2f, "the player did not stop at the portal");
        }
        finally
        {
            Levels.Unhook();
            LuaManager.Instance.DoString("if __pt_portal then __pt_portal:Release() end");
        }
    }
}
