/*
 * Loads test levels and checks what a load brings: the order of scene-load logical messages,
 * downloaded files, the active scene, block data, event triggers, additive scene pieces and
 * portals. Each test hooks logical messages before loading. It unhooks in finally and also removes
 * any trigger notify or portal it created from Lua, so later tests in the collection start without
 * them.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class SceneTests
{
    public SceneTests(GameFixture game) { Levels.Start(game); }

    [Fact]
    public void LuaLoadsALevelWithItsDownloadsBundlesSceneMessagesAndTriggers()
    {
        Levels.Player();
        // The kind is wrapped in commas and searched with a plain find, the fourth argument being
        // true. Only whole names from the list match, never parts of longer names.
        Levels.Hook(@"
            if string.find(',RequestSceneLoad,SceneLevelIDChange,LoadingShow,SceneLoadBegin,BlockDataReady,SceneLoadEnd,LoadEndSceneName,LoadingHide,', ',' .. kind .. ',', 1, true) then
                __l_kinds = __l_kinds .. kind .. ','
            end");
        try
        {
            // AddNotify2 returns an id, kept in __l_gate_id, so the finally block removes exactly
            // this notify. The callback stores the trigger state as a string.
            LuaManager.Instance.DoString(@"
                __l_kinds, __l_gate = '', nil
                __l_gate_id = CS.ScenceEventTriggerNotify.Instance:AddNotify2('town_gate', function(obj, state) __l_gate = tostring(state) end, nil)");
            Levels.Load(Levels.Town);
            // Only the part from the last RequestSceneLoad onward is compared, so messages from
            // any earlier load in the run do not count.
            Assert.Equal("RequestSceneLoad,SceneLevelIDChange,LoadingShow,SceneLoadBegin,BlockDataReady,SceneLoadEnd,LoadEndSceneName,LoadingHide,",
                G<string>("__l_kinds").Substring(G<string>("__l_kinds").LastIndexOf("RequestSceneLoad")));
            // The predownload list and the preload list (its race-0 entry) came with their dependencies.
            Assert.True(FileSystem.Instance.Exists("scene/town_props") && FileSystem.Instance.Exists("scene/town_tex"));
            Assert.True(FileSystem.Instance.Exists("scene/town_npc"));
            // elf_guard must not have been downloaded by this load.
            Assert.False(FileSystem.Instance.Exists("scene/elf_guard"));
            Assert.Equal("town", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("town_root"));
            // Width 10 and the blocked cell (9, 3) are read from the town's block data, which is
            // ready once BlockDataReady has been sent.
            Assert.Equal(10, SceneBlockData.Instance.GetSceneWidth());
            Assert.True(SceneBlockData.Instance.IsBlock(9, 3));
            Assert.NotNull(GameObject.Find("SceneEvectTrriger_9401"));

            // The local player walks into the event trigger.
            LuaManager.Instance.DoString("CS.PlayerObject.LocalPlayer:SetPosition(CS.UnityEngine.Vector3(5, 0, 5.5))");
            // Only 5 frames are allowed, so the trigger must fire almost as soon as the player
            // stands at (5, 0, 5.5).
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

            // Loading another level must unload the piece. Within 3 frames the controller reports
            // the unload done, the scene is no longer loaded and no loaded bundle still holds
            // town_part.unity.
            Levels.Load(Levels.PathB);
            Frames(3);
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
            // The start (1.5, 0, 1.5) and the walk target (8.5, 0, 8.5) lie on one diagonal
            // through the portal at (6.5, 0, 6.5), so the walk passes over it.
            Levels.Player().SetPosition(new Vector3(1.5f, 0, 1.5f));
            LuaManager.Instance.DoString(@"
                __pt_in = nil
                __pt_portal = CS.LogicObjectManager.Instance:CreatePortal(9301, 99302, 'lv_portal')
                __pt_portal:SetPosition(CS.UnityEngine.Vector3(6.5, 0, 6.5))");
            // Portals ignore the player for half a second after it arrives.
            Frames(30);
            LuaManager.Instance.DoString("CS.Action.ActionInterface.Instance:MoveTo(CS.PlayerObject.LocalPlayer, CS.UnityEngine.Vector3(8.5, 0, 8.5), 0, true, false)");
            // The hook records the portal's TableID from the Transport_Object message.
            Assert.True(GameFixture.RunUntil(() => G<object>("__pt_in") != null, 200) >= 0, "the portal was never entered");
            Assert.Equal(9301, G<int>("__pt_in"));
            // The player must be within 2 of the portal. The walk target is about 2.83 away from
            // it (the square root of 2² + 2²), so reaching the target would fail this check.
            Assert.True(Vector3.Distance(PlayerObject.LocalPlayer.GetPosition(), new Vector3(6.5f, 0, 6.5f)) < 2f, "the player did not stop at the portal");
        }
        finally
        {
            Levels.Unhook();
            // The nil check covers a chunk that failed before the portal was created.
            LuaManager.Instance.DoString("if __pt_portal then __pt_portal:Release() end");
        }
    }
}
