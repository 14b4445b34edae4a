/*
 * Drives creature actions from Lua and checks, frame by frame, which action runs, which clip plays
 * and where the creature stands. Each test builds an NPC through Creature, which leaves the action
 * interface and the creature in the Lua globals __A and __co for the scripts that follow. It also
 * waits until the creature's body exists before returning. The timed checks assume frames of about
 * 0.02 s: 10 frames of running at 5 units a second are expected to cover about 1 unit. The last
 * test drives the state machine directly, using Probe states that log every entry, leave and
 * update.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ActionTests
{
    /// <summary>
    /// Prefab text given to every test creature: one clip per line, each with a number and, for
    /// some, a Loop flag. Every clip name the tests assert (stand1, run, slip, injured1, death,
    /// getup) comes from this list.
    /// </summary>
    const string Clips = "clip: stand1 2 Loop\nclip: run 0.8 Loop\nclip: walk 1 Loop\nclip: jump1 0.1\nclip: jump2 0.1\nclip: jump3 0.5 Loop\n" +
        "clip: jump4 0.1\nclip: jump5 0.1\nclip: slip 1 Loop\nclip: injured1 0.3\nclip: death 0.5\nclip: getup 0.3";

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with a fresh login.
    /// </summary>
    public ActionTests(GameFixture game) { GameFixture.Login(); }

    static CreatureObject Creature(string name, ulong serverId)
    {
        World.Bundle(name, (name + ".prefab", Clips));
        // Each test passes its own server id and name. Later scripts reach the creature only
        // through the __co global set here.
        LuaManager.Instance.DoString("__A = CS.Action.ActionInterface.Instance __co = CS.LogicObjectManager.Instance:CreateNPC(5001, " + serverId + ", '" + name + "') __co:SetMoveSpeed(5)");
        var co = GameFixture.LuaGlobal<CreatureObject>("__co");
        // The assertions treat a negative RunUntil result as the condition not being met within
        // the given number of frames.
        Assert.True(GameFixture.RunUntil(() => co.MainBody != null, 100) >= 0);
        return co;
    }

    [Fact]
    public void ACreatureIdlesMovesTurnsJumpsSlipsIsHitDiesAndRevivesFrameByFrame()
    {
        CreatureObject co = Creature("a_beast", 9201);
        Assert.Equal("IdleAction", NowAction(co));
        Assert.Equal("stand1", co.AnimName);
        Assert.True(co.GetAnimation().IsPlaying("stand1"));

        // Along a path at 5 units a second, turning at the corner.
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            __A:MoveFromPath(__co, { V3(0, 0, 0), V3(2, 0, 0), V3(2, 0, 2) }, 3, true)");
        Assert.Equal("MovementAction", NowAction(co));
        Frames(10);
        Assert.Equal("run", co.AnimName);
        Assert.InRange(co.GetPosition().x, 0.9f, 1.1f);
        Assert.True(GameFixture.RunUntil(() => NowAction(co) == "IdleAction", 100) >= 0);
        Near(new Vector3(2, 0, 2), co.GetPosition(), 0.01f);
        Frames(6);
        // The last leg runs from (2,0,0) to (2,0,2), along +z, so once it stops the creature
        // should face forward.
        Near(Vector3.forward, co.GetForward(), 0.01f);
        Assert.Equal("stand1", co.AnimName);

        // Turned by the rotate controller over 0.1 s.
        LuaManager.Instance.DoString("CS.Action.Controller.RotateController.Instance:SetObjectForward(__co, CS.UnityEngine.Vector3(1, 0, 0))");
        // Turning over 0.1 s takes about 5 frames of 0.02 s; the seventh frame leaves a margin.
        Frames(7);
        Near(Vector3.right, co.GetForward(), 0.01f);

        // A jump on an arc: 0.5 s in the air at g = -9.8 peaks about 0.3 high.
        LuaManager.Instance.DoString("__A:JumpTo(__co, CS.UnityEngine.Vector3(4, 0, 2), 0.5)");
        float top = 0;
        Assert.True(GameFixture.RunUntil(() => { top = Math.Max(top, co.GetPosition().y); return NowAction(co) == "IdleAction"; }, 100) >= 0);
        // For a flight of T seconds under g, the peak is g·T²/8 = 9.8 × 0.25 / 8 ≈ 0.31, hence the
        // range 0.25 to 0.35.
        Assert.InRange(top, 0.25f, 0.35f);
        Near(new Vector3(4, 0, 2), co.GetPosition(), 0.01f);

        // A slip: up to the line, along it at 8 units a second, down to the ground point.
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            __A:SlipTo(__co, V3(4, 3, 2), V3(8, 3, 2), V3(9, 0, 2), 0.3, 0.5, 0.3, 0, 8, 0, 0)");
        Assert.Equal("SlipAction", NowAction(co));
        Frames(20);
        Assert.Equal("slip", co.AnimName);
        // After 20 frames (about 0.4 s), 0.3 s have gone into rising to the line and about 0.1 s
        // into sliding along it at 8 units a second. That gives x ≈ 4 + 0.8 = 4.8 at the line's
        // height of 3.
        Assert.InRange(co.GetPosition().x, 4.6f, 5.8f);
        Assert.Equal(3f, co.GetPosition().y, 2);
        Assert.True(GameFixture.RunUntil(() => NowAction(co) == "IdleAction", 100) >= 0);
        Near(new Vector3(9, 0, 2), co.GetPosition(), 0.01f);

        // A jump shorter than its landing clip lands from where it took off.
        LuaManager.Instance.DoString("__A:JumpTo(__co, CS.UnityEngine.Vector3(10, 0, 2), 0.05)");
        float far = 0;
        Assert.True(GameFixture.RunUntil(() => { far = Math.Max(far, Vector3.Distance(new Vector3(9, 0, 2), co.GetPosition())); return NowAction(co) == "IdleAction"; }, 100) >= 0);
        // Take-off and landing are 1 unit apart. A bound of 1.01 therefore means the creature
        // never strays farther from its take-off point than the landing point, even though the
        // 0.05 s flight is shorter than its clips.
        Assert.InRange(far, 0f, 1.01f);
        Near(new Vector3(10, 0, 2), co.GetPosition(), 0.01f);

        // A slip speed curve from Lua, each key on its own line, holds only the keys it gives.
        LuaManager.Instance.DoString(@"CS.Curve.SkillAniSpeedCurveManage.Instance:Init('8101\t8\t8\r\n0\t8\t0\t0\t0\r\n1\t8\t0\t0\t0\r\n###\r\n')");
        // Both keys hold 8, so the curve evaluated between them, at 0.5, must give exactly 8.
        Assert.Equal(8f, Curve.SkillAniSpeedCurveManage.Instance.GetACByID(8101).Evaluate(0.5f));

        // Beaten back by a hit.
        LuaManager.Instance.DoString("__A:OnDamage(__co, CS.UnityEngine.Vector3(11, 0, 2), true, 0.2, 0, 0, 0, 0, 1)");
        Assert.Equal("DamageBeatBackAction", NowAction(co));
        Assert.Equal("injured1", co.AnimName);
        Assert.True(GameFixture.RunUntil(() => NowAction(co) == "IdleAction", 100) >= 0);
        Near(new Vector3(11, 0, 2), co.GetPosition(), 0.01f);

        // Dead until revived: idle waits, revive gets up and stands again.
        LuaManager.Instance.DoString("__A:Die(__co, CS.UnityEngine.Vector3.zero) __A:Idle(__co) __dead = __A:IsDie(__co)");
        Frames(5);
        // The Idle sent right after Die is expected to leave DieAction in place.
        Assert.True(GameFixture.LuaGlobal<bool>("__dead"));
        Assert.Equal("DieAction", NowAction(co));
        Assert.Equal("death", co.AnimName);
        LuaManager.Instance.DoString("__A:Revive(__co)");
        Assert.Equal("ReviveAction", NowAction(co));
        Assert.Equal("getup", co.AnimName);
        Assert.True(GameFixture.RunUntil(() => co.AnimName == "stand1", 50) >= 0);
        co.Release();
    }

    [Fact]
    public void AJumpDropsASecondJumpAndMakesAMoveWaitForTheLanding()
    {
        CreatureObject co = Creature("a_leaper", 9211);
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            __A:JumpTo(__co, V3(2, 0, 0), 0.3)
            __jump = __co:GetNowAction()
            __A:JumpTo(__co, V3(9, 0, 9), 0.3)
            __A:MoveFromPath(__co, { V3(2, 0, 0), V3(2, 0, 1) }, 2, true)
            __still = __co:GetNowAction() == __jump");
        // True only if the second JumpTo and the MoveFromPath did not replace the running jump.
        Assert.True(GameFixture.LuaGlobal<bool>("__still"));
        Assert.True(GameFixture.RunUntil(() => NowAction(co) != "JumpAction", 50) >= 0);
        // The jump lands at its first target, not at (9,0,9). The 0.15 tolerance leaves room for
        // the queued move having begun by the frame this is checked.
        Near(new Vector3(2, 0, 0), co.GetPosition(), 0.15f);
        Assert.Equal("MovementAction", NowAction(co));
        Assert.True(GameFixture.RunUntil(() => NowAction(co) == "IdleAction", 50) >= 0);
        Near(new Vector3(2, 0, 1), co.GetPosition(), 0.01f);
        co.Release();
    }

    [Fact]
    public void AHitThatForcesTheCreatureBackTurnsItToFaceWhereItCameFrom()
    {
        CreatureObject co = Creature("a_target", 9221);
        Near(Vector3.forward, co.GetForward(), 0.01f);
        LuaManager.Instance.DoString("__A:OnDamage(__co, CS.UnityEngine.Vector3(4, 0, 0), true, 0.2, 0, 0.1, 0, 0, 2, true)");
        Assert.Equal("DamageFlyAction", NowAction(co));
        // The creature starts facing +z and is pushed towards +x. Facing where it came from
        // therefore means facing -x, which is Vector3.left.
        Near(Vector3.left, co.GetForward(), 0.01f);
        Assert.True(GameFixture.RunUntil(() => NowAction(co) == "IdleAction", 100) >= 0);
        Near(new Vector3(4, 0, 0), co.GetPosition(), 0.01f);
        co.Release();
    }

    [Fact]
    public void APatrolRouteOnTheGroundIsWalkedInItsTime()
    {
        CreatureObject co = Creature("a_guard", 9231);
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            local P = CS.Logic.Other.Patrol
            P.PatrolManager.Instance:RegisterPath(8001, 1, 0, CS.EEaseType.linear, P.EPatrolLineType.Line, { V3(400, 0, 0), V3(400, 0, 4), V3(404, 0, 4) })
            __patrol = P.PatrolManager.Instance:PlayPatrol(__co, P.EPatrolLoopType.Once, 'walk', { 8001 })");
        Frames(12);
        // The checks expect the creature to cover a quarter of the 8-unit route after 12 frames
        // and the whole route by frame 52. The first leg runs along +z, hence the forward facing.
        Near(new Vector3(400, 0, 2), co.GetPosition(), 0.5f);
        Near(Vector3.forward, co.GetForward(), 0.01f);
        Frames(40);
        Near(new Vector3(404, 0, 4), co.GetPosition(), 0.5f);
        LuaManager.Instance.DoString("CS.Logic.Other.Patrol.PatrolManager.Instance:ReleasePatrol(__patrol)");
        co.Release();
    }

    [Fact]
    public void APathPlayerStartsWhereItsObjectStandsCarriesACameraShakeAndCallsBackAtTheEnd()
    {
        // Placed in a scene: the engine starts and ticks it; without Flash the curve begins at the object.
        var mover = new GameObject("a_mover");
        mover.transform.position = new Vector3(500, 0, 0);
        var path = new GameObject("a_path").AddComponent<PathComponent>();
        path.nodes = new System.Collections.Generic.List<Vector3> { new Vector3(510, 0, 0), new Vector3(520, 0, 0) };
        path.nodeCount = 2;
        path.Duration = 1;
        path.loopType = Logic.Others.Path.PathLoopType.Once;
        path.BindObject = mover;
        Frames(3);
        // Had the curve started at its first node, x would already be near 510. A value in 500 to
        // 501.5 shows it starts from the object's own position.
        Assert.InRange(mover.transform.position.x, 500f, 501.5f);

        // From Lua through the path manager, ending with its callback on the last node.
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            __runner = CS.UnityEngine.GameObject('a_runner')
            __player = CS.Logic.Others.Path.PathManager.Instance:RegisterPath(__runner)
            __player.LoopType = CS.Logic.Others.Path.PathLoopType.Once
            __player:SetCompleted(function(p) __pathDone = p end, 'done')
            local raw = CS.CoreScript.GetVector3List() raw:Add(V3(0, 0, 0)) raw:Add(V3(0, 0, 5)) raw:Add(V3(5, 0, 5))
            __player:Start(true, raw, nil, 0, 0.4)");
        // A camera shake meanwhile moves the object off its curve and goes on (the path does not end it).
        LuaManager.Instance.DoString("CS.Action.ActionInterface.Instance:CameraShake(0.3, 0.3, 0.5, 1)");
        Frames(3);
        Vector3 probe = new Vector3(0, 0, -10);
        Assert.NotEqual(probe, CameraShakeController.Instance.Update(ref probe, new GameObject("a_cam").transform));
        CameraShakeController.Instance.Release();
        // The callback receives the 'done' given to SetCompleted and stores it in __pathDone.
        Assert.True(GameFixture.RunUntil(() => GameFixture.LuaGlobal<string>("__pathDone") == "done", 40) >= 0);
        Near(new Vector3(5, 0, 5), GameObject.Find("a_runner").transform.position, 0.6f);
        LuaManager.Instance.DoString("CS.Logic.Others.Path.PathManager.Instance:RemovePath(__player) CS.UnityEngine.Object.Destroy(__runner)");
        UnityEngine.Object.Destroy(mover);
        UnityEngine.Object.Destroy(path.gameObject);
    }

    /// <summary>
    /// Logs "in", "out" or "up" followed by the state id. CheckTransition asks the machine for
    /// state Next once Next is set to zero or more.
    /// </summary>
    class Probe : Logic.FSM.FSMStateBase
    {
        public readonly System.Collections.Generic.List<string> Log;
        public int Next = -1;
        public Probe(int id, Logic.FSM.FSMMachine m, System.Collections.Generic.List<string> log) : base(id, m) { Log = log; }
        public override void EntryAction(Logic.FSM.IFSMState s) { Log.Add("in" + m_iStateID); }
        public override void LeaveAction(Logic.FSM.IFSMState s) { Log.Add("out" + m_iStateID); }
        public override void UpdateAction() { Log.Add("up" + m_iStateID); }
        public override Logic.FSM.FSMStateBase CheckTransition() { return Next < 0 ? null : GetFSMState(Next); }
    }

    [Fact]
    public void AStateMachineChangesStateWhenAStateAsksAndOtherwiseUpdatesIt()
    {
        var log = new System.Collections.Generic.List<string>();
        var fsm = new Logic.FSM.FSMMachine();
        var a = new Probe(1, fsm, log);
        var b = new Probe(2, fsm, log);
        fsm.RegisterState(a);
        fsm.RegisterState(b);
        fsm.RegisterState(new Probe(1, fsm, log));
        fsm.SetDefaultState(1);
        fsm.Update();
        a.Next = 2;
        fsm.Update();
        fsm.Update();
        fsm.SkipState(1);
        fsm.ResetState();
        fsm.EntryState(3);
        fsm.Update();
        // The trace expected here runs as follows. SetDefaultState logs nothing. The first Update
        // logs up1. With a.Next = 2, the second Update logs out1 and in2 but does not also update
        // state 2 that frame. The third Update logs up2. The four remaining calls add only out2
        // and in1, so EntryState(3), with no state 3 registered, and the Update after it log
        // nothing. Since a's Next caused the switch, the second Probe registered with id 1 did not
        // take a's place.
        Assert.Equal(new[] { "up1", "out1", "in2", "up2", "out2", "in1" }, log.ToArray());
    }
}
