/*
 * Runs skills, ammo, server-sent effects, hurt points and range checks on two creatures built from
 * bundles. Duel loads mount point data, creates a player and an NPC 10 apart at x = 200 and x =
 * 210, and waits for their bodies. Each test then loads a skill script from text, releases or
 * shows it through Lua, steps frames, and checks animations, spawned clones, positions and the
 * releaser's current action. At the end, tests release both creatures and remove the Lua notifies
 * and delegates they set.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class SkillTests
{
    public SkillTests(GameFixture game) { GameFixture.Login(); }

    /// <summary>Two creatures 10 apart along x, from bundles, with mount point data (as the game's text gives it): a hand on the
    /// first, a chest and a head on the second.</summary>
    static void Duel(string prefix, ulong serverId)
    {
        // One mount point row, tab separated: {0} is the point's name under the bone Bip01, and
        // {1} to {3} are its local x, y and z.
        string row = "False\t{0}\tBip01\tTrue\t{1}\t{2}\t{3}\t0\t0\t0\t_#_\r\n";
        // Tabs and line breaks are written as \t and \r\n escapes so the text fits inside a
        // single-quoted Lua string, which turns them back into real characters. Each model's block
        // starts with prefix_a or prefix_b, and ### separates the blocks.
        LuaManager.Instance.DoString("CS.MountPoint.MountPointManager.Instance:LoadMountPointData('" + (prefix + "_a_#_\r\n" + string.Format(row, "hand", 0.4, 1.2, 0.3)
            + "###\r\n" + prefix + "_b_#_\r\n" + string.Format(row, "chest", 0, 1.3, 0.2) + string.Format(row, "head", 0, 1.8, 0)).Replace("\t", "\\t").Replace("\r\n", "\\r\\n") + "')");
        // The first model has a looping 2 s stand1 clip and a 0.6 s attack1 clip, the second only
        // stand1. Both have Bip01 for the mount points.
        World.Bundle(prefix + "_a", (prefix + "_a.prefab", "clip: stand1 2 Loop\nclip: attack1 0.6\nBip01"));
        World.Bundle(prefix + "_b", (prefix + "_b.prefab", "clip: stand1 2 Loop\nBip01"));
        // Each test passes its own serverId, and the NPC gets serverId + 1, so the pairs of
        // different tests do not share server ids.
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            local m = CS.LogicObjectManager.Instance
            __sa = m:CreatePlayer(6001, " + serverId + @", false, '" + prefix + @"_a')
            __sb = m:CreateNPC(6002, " + (serverId + 1) + @", '" + prefix + @"_b')
            __sa:SetPosition(V3(200, 0, 0))
            __sb:SetPosition(V3(210, 0, 0))");
        var a = GameFixture.LuaGlobal<CreatureObject>("__sa");
        var b = GameFixture.LuaGlobal<CreatureObject>("__sb");
        // Models load over several frames, so the creatures are only usable once both MainBody
        // values are set.
        Assert.True(GameFixture.RunUntil(() => a.MainBody != null && b.MainBody != null, 100) >= 0);
    }

    [Fact]
    public void AScriptedSkillRunsItsCommandsOnTheirFramesAndItsAmmoHitsTheTarget()
    {
        World.Bundle("sk_fx", ("sk_fx.prefab", "glow"));
        World.Bundle("sk_ammo", ("sk_ammo.prefab", "ball"));
        World.Bundle("sk_hit", ("sk_hit.prefab", "burst"));
        World.Bundle("sk_snd", ("sk_snd.prefab", "voice"));
        Duel("sk", 9301);
        // The first script line is the skill header: id 7001, name, 20, Enemy. Each later line is
        // a command whose first argument is its start time in seconds, and ### ends the skill.
        LuaManager.Instance.DoString(@"
            CS.Skill.SkillScript.Instance:LoadData('7001\tFireball\t20\tEnemy\r\n' ..
                'PlayAnimation(0,attack1,1,0.1)\r\n' ..
                'PlayEffect(0.1,sk_fx,hand,0.5,3,)\r\n' ..
                'PlaySound(0.1,sk_snd,1)\r\n' ..
                'CameraShake(0.1,0.3,0.2,0)\r\n' ..
                'PlayAmmo(0.1,25,0,sk_ammo,hand,sk_hit,chest,False,True,0,0)\r\n' ..
                'Rush(0.2,0.5,0,0.2)\r\n' ..
                'Complete(0.6)\r\n###\r\n')
            __told = nil
            __onTell = function(v, p) __told = v.SkillID end
            CS.LogicBaseGlobal.LogicGlobalNotify:AddNotify('TellServerSkill', __onTell)
            CS.Action.ActionInterface.Instance:ReleaseSkill(__sa, 77, 7001, __sb, __sb:GetPosition(), true)");
        var a = GameFixture.LuaGlobal<CreatureObject>("__sa");
        // Both checks run with no frame passed: the release switches to SkillAction and tells the
        // server id 77 at once.
        Assert.Equal("SkillAction", NowAction(a));
        Assert.Equal(77, GameFixture.LuaGlobal<int>("__told"));

        Frames(2);
        // PlayAnimation at time 0 shows within two frames.
        Assert.Equal("attack1", a.AnimName);

        // At 0.1 s: the effect on the hand, the sound, the shake and the ammo leave (their models load over a few frames).
        // (A sound whose model arrives after its start frame is kept silent, so it is found among the inactive objects.)
        Func<GameObject> sound = () => Array.Find(Resources.FindObjectsOfTypeAll<GameObject>(), g => g.name == "sk_snd(Clone)" && g.transform.parent != null);
        Assert.True(GameFixture.RunUntil(() => GameObject.Find("sk_fx(Clone)") != null && sound() != null && GameObject.Find("sk_ammo(Clone)") != null, 20) >= 0);
        Transform hand = a.MainBody.transform.Find("Bip01/hand");
        // The hand sits at the offset from the mount point data, (0.4, 1.2, 0.3) under Bip01.
        Assert.Equal(new Vector3(0.4f, 1.2f, 0.3f), hand.localPosition);
        GameObject fx = GameObject.Find("sk_fx(Clone)");
        // The effect hangs one node below the hand, so its parent's parent is the hand.
        Assert.Same(hand, fx.transform.parent.parent);
        Vector3 pos = new Vector3(0, 0, -10);
        // While the CameraShake command is active, updating a camera at (0, 0, -10) must return a
        // moved position.
        Assert.NotEqual(pos, CameraShakeController.Instance.Update(ref pos, new GameObject("sk_cam").transform));
        GameObject ball = GameObject.Find("sk_ammo(Clone)");
        // The ball has left x = 200 and is checked to be no further than x = 207 on its way to the
        // target at 210.
        Assert.InRange(ball.transform.position.x, 200f, 207f);

        // The rush takes the releaser half way to the target in 0.2 s; the ball hits the chest.
        Vector3 chest = new Vector3(210, 1.3f, 0.2f);
        Assert.True(GameFixture.RunUntil(() => GameObject.Find("sk_hit(Clone)") != null, 50) >= 0);
        Near(chest, GameObject.Find("sk_hit(Clone)").transform.position, 0.6f);
        // The ammo clone is gone once its hit effect is shown.
        Assert.Null(GameObject.Find("sk_ammo(Clone)"));
        Frames(10);
        // A rush ratio of 0.5 over the 10 units between releaser and target gives 200 + 0.5 × 10 =
        // 205.
        Near(new Vector3(205, 0, 0), a.GetPosition(), 0.05f);

        // Done after its last command.
        Assert.True(GameFixture.RunUntil(() => NowAction(a) == "IdleAction", 100) >= 0);
        LuaManager.Instance.DoString("CS.LogicBaseGlobal.LogicGlobalNotify:RemoveNotify('TellServerSkill', __onTell) __sa:Release() __sb:Release()");
        CameraShakeController.Instance.Release();
    }

    [Fact]
    public void AVerifiedCastIsToldToTheServerAndCooledDownOnce()
    {
        Duel("sk1", 9311);
        LuaManager.Instance.DoString(@"
            CS.Skill.SkillScript.Instance:LoadData('7011\tSlash\t20\tEnemy\r\nPreAnimation(0,attack1,1,0)\r\nComplete(0.2)\r\n###\r\n')
            __tells = 0
            __onTell = function(v, p) __tells = __tells + 1 end
            CS.LogicBaseGlobal.LogicGlobalNotify:AddNotify('TellServerSkill', __onTell)
            CS.Action.ActionInterface.Instance:ReleaseSkill(__sa, 78, 7011, __sb, __sb:GetPosition(), true)");
        var a = GameFixture.LuaGlobal<CreatureObject>("__sa");
        Assert.True(GameFixture.RunUntil(() => NowAction(a) == "IdleAction", 50) >= 0);
        LuaManager.Instance.DoString("CS.LogicBaseGlobal.LogicGlobalNotify:RemoveNotify('TellServerSkill', __onTell) __sa:Release() __sb:Release()");
        // One tell for one release, counted after the skill has ended, so no later step of the
        // cast tells the server again.
        Assert.Equal(1, GameFixture.LuaGlobal<int>("__tells"));
    }

    [Fact]
    public void AfterItsRushTheReleaserMovesFreelyWithinTheSkill()
    {
        Duel("sk2", 9321);
        LuaManager.Instance.DoString(@"
            CS.Skill.SkillScript.Instance:LoadData('7021\tCharge\t20\tEnemy\r\nRush(0,0.5,0,0.1)\r\nCanMove(0,5)\r\nComplete(0.8)\r\n###\r\n')
            __rushEnds = 0
            __sa:AddNotify('skillRushEnd', function(v, p) __rushEnds = __rushEnds + 1 end)
            CS.Action.ActionInterface.Instance:ReleaseSkill(__sa, 79, 7021, __sb, __sb:GetPosition(), true)");
        var a = GameFixture.LuaGlobal<CreatureObject>("__sa");
        Frames(8);
        // Eight frames cover the 0.1 s rush: 200 + 0.5 × 10 = 205.
        Near(new Vector3(205, 0, 0), a.GetPosition(), 0.05f);

        // Moving during the skill: the skill's move rule takes the releaser along while the skill goes on.
        LuaManager.Instance.DoString("CS.Action.ActionInterface.Instance:MoveTo(__sa, CS.UnityEngine.Vector3(205, 0, 5), 0, false, false)");
        Frames(15);
        Assert.Equal("SkillAction", NowAction(a));
        // After 15 frames of moving toward z = 5, z lies between 1.2 and 1.8 while SkillAction is
        // still the action, so the releaser moved inside the skill.
        Assert.InRange(a.GetPosition().z, 1.2f, 1.8f);
        // The rush-end notify fired once and not again when the move started.
        Assert.Equal(1, GameFixture.LuaGlobal<int>("__rushEnds"));
        // Waits for the skill to end before releasing the creatures; the result is not asserted.
        GameFixture.RunUntil(() => NowAction(a) == "IdleAction", 100);
        LuaManager.Instance.DoString("__sa:Release() __sb:Release()");
    }

    [Fact]
    public void AServerSentShowPlaysItsEffectsInTimeAndFacingByRotateType()
    {
        World.Bundle("s2c_fx", ("s2c_fx.prefab", "ring"));
        World.Bundle("s2c_fx2", ("s2c_fx2.prefab", "ring"));
        Duel("sk3", 9331);
        // Quake lists its effects out of time order: s2c_fx2 at 0.2 with rotate type 2, and s2c_fx
        // at 0 with type 1. AddSkillS2CEffect gets the points (200, 0, 4) and (203, 0, 0).
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            CS.Skill.SkillScript.Instance:LoadData('7031\tQuake\t20\tNone\r\nPlayS2CEffect(0.2,s2c_fx2,0.5,2)\r\nPlayS2CEffect(0,s2c_fx,0.5,1)\r\n###\r\n')
            __show = CS.Skill.SkillS2CEffectController.Instance:AddSkillS2CEffect(__sa, 7031, { V3(200, 0, 4), V3(203, 0, 0) }, false)");
        Assert.NotNull(GameFixture.LuaGlobal<object>("__show"));
        Assert.True(GameFixture.RunUntil(() => GameObject.Find("s2c_fx(Clone)") != null, 10) >= 0);
        // On the frame s2c_fx appears, s2c_fx2 (due at 0.2) is not out yet, so effects follow
        // their times, not the order of their lines.
        Assert.Null(GameObject.Find("s2c_fx2(Clone)"));
        Transform first = GameObject.Find("s2c_fx(Clone)").transform;
        // The first effect sits on the first point and faces +z under rotate type 1.
        Near(new Vector3(200, 0, 4), first.position, 0.05f);
        Near(Vector3.forward, first.forward, 0.05f);
        Assert.True(GameFixture.RunUntil(() => GameObject.Find("s2c_fx2(Clone)") != null, 20) >= 0);
        // Under rotate type 2, the second effect faces -x.
        Near(Vector3.left, GameObject.Find("s2c_fx2(Clone)").transform.forward, 0.05f);
        LuaManager.Instance.DoString("__sa:Release() __sb:Release()");
    }

    [Fact]
    public void HurtPointsPickTheNearestMountPointAmmoAimsAtThemAndLuaSaysWhoCanBeAttacked()
    {
        World.Bundle("hp_ammo", ("hp_ammo.prefab", "ball"));
        World.Bundle("hp_hit", ("hp_hit.prefab", "burst"));
        Duel("sk4", 9341);
        // Type 1 with IDs 'head_chest' must give a hurt point and true, and type 0 must give
        // false. Type 1 is set back before the ammo is launched, and the ammo's hit mount
        // 'nowhere' leaves aiming to the delegate.
        LuaManager.Instance.DoString(@"
            local H = CS.HurtPointDamage.Instance
            __sb.hurtPointType = 1
            __sb.hurtPointIDs = 'head_chest'
            __p1, __use1 = H:GetTargetHurtPoint(__sa, __sb, 0, 0, false)
            __sb.hurtPointType = 0
            __p0, __use0 = H:GetTargetHurtPoint(__sa, __sb, 0, 0, false)
            __sb.hurtPointType = 1
            CS.SkillAmmo.AmmoFollowObject.m_TargetHurtPoint = function(r, t) return H:GetAmmoHurtPoint(r, t) end
            CS.SkillAmmo.AmmoSystem.Instance:LaunchAmmo(__sa, __sb, 25, 0, 'hp_ammo', 'hp_hit', 'hand', 'nowhere')
            __CanAttack = function(role) return role.TableID == 6002 end
            CS.FightManager.Instance:GetLuaDelegate()
            __canB = CS.FightManager.Instance:CanAttack(__sb)
            __canA = CS.FightManager.Instance:CanAttack(__sa)");
        Vector3 chest = new Vector3(210, 1.3f, 0.2f);
        Assert.True(GameFixture.LuaGlobal<bool>("__use1"));
        // Measured from the releaser at (200, 0, 0), chest is about 10.09 away (the square root of
        // 100 + 1.69 + 0.04) and head about 10.16 (the square root of 100 + 3.24). Chest is the
        // one asserted.
        Near(chest, GameFixture.LuaGlobal<Vector3>("__p1"), 0.05f);
        Assert.False(GameFixture.LuaGlobal<bool>("__use0"));
        // CanAttack answers through the Lua global __CanAttack once GetLuaDelegate has been
        // called. That global allows only TableID 6002, which is the NPC.
        Assert.True(GameFixture.LuaGlobal<bool>("__canB"));
        Assert.False(GameFixture.LuaGlobal<bool>("__canA"));
        Assert.True(GameFixture.RunUntil(() => GameObject.Find("hp_hit(Clone)") != null, 50) >= 0);
        // The hit is asserted near the chest, the point the hurt-point delegate set above aims at.
        Near(chest, GameObject.Find("hp_hit(Clone)").transform.position, 0.6f);
        // Both the static delegate and the Lua global are cleared so later tests see neither.
        LuaManager.Instance.DoString("CS.SkillAmmo.AmmoFollowObject.m_TargetHurtPoint = nil __CanAttack = nil __sa:Release() __sb:Release()");
    }

    [Fact]
    public void AnOutOfRangeCastRunsIntoRangeFirstAndADirectReleaseIsPulledIntoRange()
    {
        Duel("sk5", 9351);
        // Lunge has range 3 and targets Enemy. Blink has range 5 and a header with extra columns,
        // the last of them 1.
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            local S = CS.Skill.SkillScript.Instance
            S:LoadData('7051\tLunge\t3\tEnemy\r\nPlayAnimation(0,attack1,1,0)\r\nComplete(0.2)\r\n###\r\n' ..
                '7052\tBlink\t5\tNone\t0\t0\t0\t0\t0\t1\r\nComplete(0.1)\r\n###\r\n')
            __inRange, __pulled = CS.Skill.SkillUtil.JudgeAttackDistance(__sa, S:GetScriptData(7052), nil, V3(208, 0, 0))
            __sa:SetMoveSpeed(5)
            CS.Action.ActionInterface.Instance:ReleaseSkill(__sa, 81, 7051, __sb, __sb:GetPosition(), true, false)");
        var a = GameFixture.LuaGlobal<CreatureObject>("__sa");
        Assert.True(GameFixture.LuaGlobal<bool>("__inRange"));
        // For Blink toward (208, 0, 0), JudgeAttackDistance reports in range and the pulled point
        // 200 + 5 = 205, the edge of range 5 along the line.
        Near(new Vector3(205, 0, 0), GameFixture.LuaGlobal<Vector3>("__pulled"), 0.05f);
        // The target is 10 away and Lunge's range is 3, so the cast first becomes
        // MoveAttackAction.
        Assert.Equal("MoveAttackAction", NowAction(a));
        Assert.True(GameFixture.RunUntil(() => NowAction(a) == "SkillAction", 100) >= 0);
        // It switches to SkillAction once within range: 210 − 3 = 207, checked with a small
        // margin.
        Assert.InRange(a.GetPosition().x, 206.9f, 207.2f);
        Frames(1);
        // One frame later, Lunge's attack1 is playing.
        Assert.Equal("attack1", a.AnimName);
        LuaManager.Instance.DoString("__sa:Release() __sb:Release()");
    }
}
