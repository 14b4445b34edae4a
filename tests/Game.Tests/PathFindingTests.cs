/*
 * Drives the auto-move and walk commands from Lua on small test levels and checks where the local
 * player ends up. Each test hooks logical messages, sometimes with a Lua answer, then loads a
 * level and places the player. It then starts a move from a Lua chunk whose callback writes a Lua
 * global, steps frames until that global is set, and asserts the result and the final position.
 * The finally blocks unhook and stop the auto move, so a failing test leaves no move running into
 * the next test of the "Game" collection.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class PathFindingTests
{
    public PathFindingTests(GameFixture game) { Levels.Start(game); }

    [Fact]
    public void LuaAutoMoveWalksTheLocalPlayerAroundAWallToTheTarget()
    {
        Levels.Hook();
        try
        {
            Levels.Load(Levels.PathA);
            PlayerObject player = Levels.Player();
            player.SetPosition(new Vector3(2.5f, 0, 2.5f));
            // Clearing __am_result first matters because the wait below ends as soon as it is
            // non-nil; a value left over from an earlier test would end the wait at once. The
            // first three arguments give the target level id and its x and z.
            Lua(@"
                __am_result = nil
                CS.Automation.AutoSceneMove.Instance:Start(9101, 17.5, 2.5, function(ok, params) __am_result = ok end, nil, 0)");
            // Highest z reached on the way. The start and the target both lie at z = 2.5, so only
            // a detour around the wall can push this to 16 or more.
            float maxZ = 0;
            int frames = GameFixture.RunUntil(() =>
            {
                maxZ = Mathf.Max(maxZ, player.GetPosition().z);
                // Checked every frame, so a single frame inside a blocked cell fails the test, not
                // just a wrong final position.
                Assert.False(SceneBlockData.Instance.isBolck(player.GetPosition()), "walked into the wall");
                return G<object>("__am_result") != null;
            }, 600);
            // A negative count is read as the 600-frame limit running out before the callback
            // came.
            Assert.True(frames >= 0, "auto move never ended");
            Assert.True(G<bool>("__am_result"));
            Assert.True(maxZ >= 16f, "the path did not go round the wall");
            // The player must end within 0.1 of the target (17.5, 0, 2.5).
            Assert.True(Vector3.Distance(player.GetPosition(), new Vector3(17.5f, 0, 2.5f)) < 0.1f, "stopped at " + player.GetPosition());
        }
        finally { Levels.Unhook(); Automation.AutoSceneMove.Instance.Stop(); }
    }

    [Fact]
    public void LuaAutoMoveCrossesToAnotherMapThroughItsPortal()
    {
        // The game's Lua answers the portal by loading the map behind it, where the server puts the player.
        Levels.Hook(@"
            if kind == 'Transport_Object' and value.TableID == 9301 then
                CS.SceneLoadManager.Instance:LoadScene(9102, 0)
                CS.PlayerObject.LocalPlayer:SetPosition(CS.UnityEngine.Vector3(1.5, 0, 1.5))
            end");
        try
        {
            Levels.Load(Levels.PathA);
            PlayerObject player = Levels.Player();
            player.SetPosition(new Vector3(2.5f, 0, 2.5f));
            // The portal at (18.5, 0, 18.5) with TableID 9301 is the one the hook answers. The
            // move asks for map 9102 from PathA. After the hook loads 9102 and sets the player at
            // (1.5, 0, 1.5), the move must go on to (8.5, 7.5) on that map.
            Lua(@"
                local portal = CS.LogicObjectManager.Instance:CreatePortal(9301, 99301, 'lv_portal')
                portal:SetPosition(CS.UnityEngine.Vector3(18.5, 0, 18.5))
                __am_result = nil
                CS.Automation.AutoSceneMove.Instance:Start(9102, 8.5, 7.5, function(ok, params) __am_result = ok end, nil, 0)");
            // The wider 1000-frame limit leaves room for the level load in the middle of the move.
            int frames = GameFixture.RunUntil(() => G<object>("__am_result") != null, 1000);
            Assert.True(frames >= 0, "auto move never ended, at " + player.GetPosition() + " on " + SceneLoadManager.Instance.LevelID);
            Assert.True(G<bool>("__am_result"));
            // Ties the 9102 used by the hook and the move to Levels.PathB.
            Assert.Equal(Levels.PathB, SceneLoadManager.Instance.LevelID);
            Assert.True(Vector3.Distance(player.GetPosition(), new Vector3(8.5f, 0, 7.5f)) < 0.1f, "stopped at " + player.GetPosition());
        }
        finally { Levels.Unhook(); Automation.AutoSceneMove.Instance.Stop(); }
    }

    [Fact]
    public void LuaAutoMoveJumpsAcrossARiverThroughAJumpPoint()
    {
        // Columns 9 and 10 of pfc are water; the jump point takes the player from (4.5, 10.5) to (14.5, 10.5).
        Levels.Hook();
        try
        {
            Levels.Load(Levels.PathC);
            PlayerObject player = Levels.Player();
            player.SetPosition(new Vector3(2.5f, 0, 2.5f));
            Lua(@"
                CS.LogicalMessageNotify.Instance:Notify('RequestEnterGame', nil)
                __am_result = nil
                CS.Automation.AutoSceneMove.Instance:Start(9103, 17.5, 2.5, function(ok, params) __am_result = ok end, nil, 0)");
            // Start (2.5, 2.5) and target (17.5, 2.5) lie on opposite sides of the water columns,
            // so success needs the route to use the jump point. The failure messages carry the
            // position to show where the move stopped.
            int frames = GameFixture.RunUntil(() => G<object>("__am_result") != null, 1000);
            Assert.True(frames >= 0, "auto move never ended, at " + player.GetPosition());
            Assert.True(G<bool>("__am_result"), "failed at " + player.GetPosition());
            Assert.True(Vector3.Distance(player.GetPosition(), new Vector3(17.5f, 0, 2.5f)) < 0.1f, "stopped at " + player.GetPosition());
        }
        finally { Levels.Unhook(); Automation.AutoSceneMove.Instance.Stop(); }
    }

    [Fact]
    public void AClickOnAnObjectStopsTheAutoMoveAsAFailure()
    {
        Levels.Hook("if kind == 'AutoMoveStop' then __am_stop = value end");
        try
        {
            Levels.Load(Levels.PathA);
            Levels.Player().SetPosition(new Vector3(2.5f, 0, 2.5f));
            Lua(@"
                __am_result, __am_stop = nil, nil
                CS.Automation.AutoSceneMove.Instance:Start(9101, 17.5, 2.5, function(ok, params) __am_result = ok end, nil, 0)");
            // Ten frames let the move get under way, so the click has a running move to stop.
            Frames(10);
            Assert.True(Automation.AutoSceneMove.Instance.IsStart());
            // No frames pass between the click and the checks. The stop, the false result and the
            // AutoMoveStop message all have to happen inside this notify call.
            Lua("CS.LogicalMessageNotify.Instance:Notify('ClickObject', nil)");
            Assert.False(Automation.AutoSceneMove.Instance.IsStart());
            Assert.False(G<bool>("__am_result"));
            // Together with the NotNull below, this requires the AutoMoveStop message to arrive
            // and carry false as its value, not merely stay unset.
            Assert.False(G<bool>("__am_stop"));
            Assert.NotNull(G<object>("__am_stop"));
        }
        finally { Levels.Unhook(); Automation.AutoSceneMove.Instance.Stop(); }
    }

    [Fact]
    public void AClosedDoorOfTheDynamicBlocksStopsTheWalkUntilLuaOpensIt()
    {
        // pfd: a wall along x = 6 whose door, cells (6, 5) and (6, 6), is dynamic block 3 (closed when loaded).
        Levels.Hook();
        try
        {
            Levels.Load(Levels.PathD);
            PlayerObject player = Levels.Player();
            player.SetPosition(new Vector3(2.5f, 0, 5.5f));
            // The same chunk runs twice; it resets __mv_end so that each wait sees only its own
            // walk's callback.
            string walk = @"
                __mv_end = nil
                CS.Action.ActionInterface.Instance:MoveTo(CS.PlayerObject.LocalPlayer, CS.UnityEngine.Vector3(9.5, 0, 5.5), 0, true, false,
                    function(ok) __mv_end = ok end)";
            Lua(walk);
            // The walk must still end within 300 frames while the closed door blocks it.
            Assert.True(GameFixture.RunUntil(() => G<object>("__mv_end") != null, 300) >= 0);
            // Ending between x = 4 and x = 6 shows the player came up to the wall at x = 6 but did
            // not pass it.
            Assert.True(player.GetPosition().x < 6f, "walked through the closed door to " + player.GetPosition());
            Assert.True(player.GetPosition().x > 4f, "did not walk up to the door: " + player.GetPosition());

            // After dynamic block 3 goes through RemoveOpenDynBlock, the identical walk must
            // succeed and reach (9.5, 0, 5.5).
            Lua("CS.SceneBlockData.Instance:RemoveOpenDynBlock(3)");
            Lua(walk);
            Assert.True(GameFixture.RunUntil(() => G<object>("__mv_end") != null, 300) >= 0);
            Assert.True(G<bool>("__mv_end"));
            Assert.True(Vector3.Distance(player.GetPosition(), new Vector3(9.5f, 0, 5.5f)) < 0.1f, "stopped at " + player.GetPosition());
        }
        finally { Levels.Unhook(); }
    }
}
