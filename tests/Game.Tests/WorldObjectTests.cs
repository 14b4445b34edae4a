/*
 * Drives LogicObjectManager, together with the mount, equipment, dissolve, buff-texture and effect
 * managers, from Lua, and then checks the resulting objects in the Unity scene from C#. Each test
 * registers its bundles through World.Bundle, whose description strings name clips, renderers with
 * a shader and properties, and child transform paths. It then creates objects through Lua, waits
 * for their bodies to load and releases them at the end. The tests cover lookup by ids, component
 * and distance, mounting and equipping, timed effects, delayed release, and re-creation under an
 * existing server id.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class WorldObjectTests
{
    public WorldObjectTests(GameFixture game) { GameFixture.Login(); }

    [Fact]
    public void LuaCreatesFindsMountsEquipsFadesDecoratesAndReleasesObjects()
    {
        // The hero's renderer carries the cover properties that the buff texture sets later, and
        // Bip01/hand is the transform that the sword is attached to.
        World.Bundle("w_hero", ("w_hero.prefab", "clip: stand1 2 Loop\nclip: mountstand1 2 Loop\nrenderer: body AFTShader/Character/Player _CoverColor _CoverMap\nBip01/hand"));
        World.Bundle("w_npc", ("w_npc.prefab", "renderer: . AFTShader/Character/Monster _DissolveIntensity"));
        World.Bundle("w_item", ("w_item.prefab", "gem"));
        World.Bundle("w_horse", ("w_horse.prefab", "clip: stand1 1 Loop\nspine/ride"));
        World.Bundle("w_sword", ("w_sword.prefab", "blade"));
        World.Bundle("w_fx", ("w_fx.prefab", "spark"));
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            local m = CS.LogicObjectManager.Instance
            CS.BuffTextureObject.LoadFunc = function(name, bto) return CS.UnityEngine.Texture2D(4, 4) end
            __hero = m:CreatePlayer(1001, 9001, false, 'w_hero')
            __npc = m:CreateNPC(2001, 9002, 'w_npc')
            __item = m:CreateGroundItem(3001, 9003, 'w_item')
            __hero:SetPosition(V3(100, 0, 100))
            __npc:SetPosition(V3(103, 0, 104))
            __item:SetPosition(V3(110, 0, 100))");
        var hero = G<PlayerObject>("__hero");
        var npc = G<NpcObject>("__npc");
        var item = G<GroundItemObject>("__item");
        // Bodies load asynchronously, so the test waits for all three before checking parents and
        // positions.
        Assert.True(GameFixture.RunUntil(() => hero.MainBody != null && npc.MainBody != null && item.MainBody != null, 100) >= 0);
        // An object's loaded body sits under its RenderGameObject container.
        Assert.Same(hero.RenderGameObject.transform, hero.MainBody.transform.parent);
        Assert.Equal(new Vector3(103, 0, 104), npc.MainBody.transform.position);

        // Found again by server id, table id, a piece of its model and distance.
        LuaManager.Instance.DoString(@"
            local m = CS.LogicObjectManager.Instance
            __byServer = m:FindObjectFromServerGUID(9002)
            __byTable = m:FindObjectFromTableID(3001)
            __nearest = m:GetMinDistanceCreature(0, __hero)");
        Assert.Same(npc, G<NpcObject>("__byServer"));
        Assert.Same(item, G<GroundItemObject>("__byTable"));
        Assert.Same(npc, G<NpcObject>("__nearest"));
        // Lookup also works from the body GameObject back to its logic object.
        Assert.Same(npc, LogicObjectManager.Instance.FindLogicFromGameObject(npc.MainBody));

        // Mounted (riding pose on both), equipped at the hand, faded and decorated.
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            CS.MountManager.Instance:UseMount(__hero, 'w_horse', 'ride', V3.zero, 1, 0, 0)
            __sword = CS.EquipmentManager.Instance:SetPart(__hero, 'weapon', 1, 'w_sword', 'hand')
            CS.DissolveManager.Instance:StartDissFromTo(__npc, nil, CS.UnityEngine.Texture2D(4, 4), CS.UnityEngine.Color.red, 0, 1, 0.2, 0.1, CS.UnityEngine.Vector4.zero, CS.UnityEngine.Vector4.zero, false)
            __buff = CS.BuffTextureController.Instance:AddBuffTexture(__hero, 'frost', CS.UnityEngine.Vector2(2, 2), CS.UnityEngine.Color.blue, 0.3)
            __fx = CS.Effect.EffectController.Instance:PlayEffect2('w_fx', V3(1, 2, 3), V3.zero, 0.3)");
        var sword = G<Part.ExchangePartObject>("__sword");
        var fx = G<Effect.EffectObject>("__fx");
        // The mount, the sword and the effect each load their own body, so all three are awaited
        // together.
        Assert.True(GameFixture.RunUntil(() => (hero.GetComponent<MountComponent>() as MountComponent).MountObject?.MainBody != null && sword.MainBody != null && fx.MainBody != null, 100) >= 0);
        var horse = (hero.GetComponent<MountComponent>() as MountComponent).MountObject;
        Assert.Same(hero.RenderGameObject.transform, horse.MainBody.transform.parent);
        // Mounted, the rider plays the mount variant of its stand clip, while the horse plays its
        // own stand1.
        Assert.Equal("mountstand1", hero.AnimName);
        Assert.True(horse.ani.IsPlaying("stand1"));
        Transform hand = hero.MainBody.transform.Find("Bip01/hand");
        Assert.Same(hand, sword.RenderGameObject.transform.parent);
        Assert.Equal(new Vector3(1, 2, 3), fx.Position);
        Material heroMat = hero.MainBody.GetComponentInChildren<Renderer>().sharedMaterial;
        Assert.Equal(Color.blue, heroMat.GetColor("_CoverColor"));
        Assert.NotNull(heroMat.GetTexture("_CoverMap"));
        Assert.True(CharacterShader.CharacterShaderUtility.isCoverEnable(heroMat));
        // Per the checks below, twenty frames are enough for the dissolve to reach its end value
        // of 1, for the buff cover to be cleared and for the effect body to be gone.
        Frames(20);
        Material npcMat = npc.MainBody.GetComponent<Renderer>().sharedMaterial;
        Assert.Equal(1f, npcMat.GetFloat("_DissolveIntensity"));
        Assert.True(CharacterShader.CharacterShaderUtility.isDissEnable(npcMat));
        Assert.False(CharacterShader.CharacterShaderUtility.isCoverEnable(heroMat));
        Assert.Null(heroMat.GetTexture("_CoverMap"));
        Assert.Null(fx.MainBody);

        // Re-equipped with a new body: the sword follows to the new body's hand.
        World.Bundle("w_hero2", ("w_hero2.prefab", "clip: stand1 2 Loop\nclip: mountstand1 2 Loop\nBip01/hand"));
        // Replacing the body part reloads the hero's body, and the sword has to be reparented to
        // the new body's hand.
        LuaManager.Instance.DoString("CS.EquipmentManager.Instance:SetPart(__hero, 'body', 2, 'w_hero2', '')");
        Assert.True(GameFixture.RunUntil(() => hero.MainBody.name == "w_hero2(Clone)", 100) >= 0);
        Assert.Same(hero.MainBody.transform.Find("Bip01/hand"), sword.RenderGameObject.transform.parent);

        // Dismounted and released: gone from the lists on the next frame, the mount back in its pool.
        LuaManager.Instance.DoString("CS.MountManager.Instance:DismissMount(__hero)");
        // Dismounting takes effect within the call, so the rider is back on stand1 at once.
        Assert.Equal("stand1", hero.AnimName);
        GameObject heroContainer = hero.RenderGameObject;
        LuaManager.Instance.DoString("__hero:Release() __npc:Release() __item:Release()");
        Frames(5);
        // Unity's overloaded == reports a destroyed object as null, so this checks destruction and
        // not a C# null reference.
        Assert.True(heroContainer == null, "the released hero's container is destroyed");
        Assert.Null(LogicObjectManager.Instance.FindObjectFromServerGUID(9002));
        Assert.Equal(Logic.Mono.ModelObjectState.None, horse.State);
        Assert.Equal(Logic.Mono.ModelObjectState.None, hero.State);
    }

    [Fact]
    public void AMountReplaysTheRidersQueuedRestartOfAMountClip()
    {
        World.Bundle("w_rider", ("w_rider.prefab", "clip: stand1 2 Loop\nclip: mountstand1 2 Loop\nclip: mountattack 1"));
        World.Bundle("w_steed", ("w_steed.prefab", "clip: stand1 1 Loop\nclip: attack 1"));
        LuaManager.Instance.DoString(@"
            __rider = CS.LogicObjectManager.Instance:CreatePlayer(1002, 9011, false, 'w_rider')
            CS.MountManager.Instance:UseMount(__rider, 'w_steed', 'ride', CS.UnityEngine.Vector3.zero, 1, 0, 0)");
        var rider = G<PlayerObject>("__rider");
        Assert.True(GameFixture.RunUntil(() => (rider.GetComponent<MountComponent>() as MountComponent).MountObject?.MainBody != null, 100) >= 0);
        Animation steed = (rider.GetComponent<MountComponent>() as MountComponent).MountObject.ani;

        // A new clip cross-fades the steed to its own clip; the same clip asked again with a restart is queued on it.
        rider.PlayAnimation("mountattack", 0, WrapMode.Once, false);
        Frames(10);
        Assert.True(steed.IsPlaying("attack"));
        // After ten frames the attack clip has advanced between 0.15 and 0.25 seconds.
        Assert.InRange(steed["attack"].time, 0.15f, 0.25f);
        rider.PlayAnimation("mountattack", 0, WrapMode.Once, true);
        // The restart shows in the steed's clip time straight after the call, with no frame in
        // between.
        Assert.InRange(steed["attack"].time, 0f, 0.01f);
        rider.Release();
    }

    [Fact]
    public void ObjectsOfAClassAreFoundWithinARadius()
    {
        World.Bundle("w_bystander", ("w_bystander.prefab", "body"));
        LuaManager.Instance.DoString(@"
            local m = CS.LogicObjectManager.Instance
            local V3 = CS.UnityEngine.Vector3
            __near = m:CreateNPC(2002, 9021, 'w_bystander') __near:SetPosition(V3(300, 0, 3))
            __far = m:CreateNPC(2002, 9022, 'w_bystander') __far:SetPosition(V3(300, 0, 30))
            __gem = m:CreateGroundItem(3002, 9023, 'w_bystander') __gem:SetPosition(V3(300, 0, 1))
            __found = m:GetSceneObjectByRange(__gem, CS.ELogicalClass.Npc, 5)
            __near:Release() __far:Release() __gem:Release()");
        Assert.Equal("9021|", G<string>("__found"));
    }

    [Fact]
    public void AnNpcReleasedWithADelayStaysUntilTheDelayHasPassed()
    {
        World.Bundle("w_walker", ("w_walker.prefab", "body"));
        Frames(30);
        // Ten frames later it is still Running and twenty frames later it is None, which brackets
        // the 0.3 delay.
        LuaManager.Instance.DoString("__walker = CS.LogicObjectManager.Instance:CreateNPC(2003, 9031, 'w_walker') __walker:setRelese(false, 0.3)");
        var walker = G<NpcObject>("__walker");
        Frames(10);
        Assert.Equal(Logic.Mono.ModelObjectState.Running, walker.State);
        Frames(10);
        Assert.Equal(Logic.Mono.ModelObjectState.None, walker.State);
        // Once released, the object is no longer valid in the manager.
        Assert.False(LogicObjectManager.Instance.ValidateObject(walker));
    }

    [Fact]
    public void CreatingAgainWithAServerIdKeepsThePlayerButReplacesTheNpc()
    {
        World.Bundle("w_twin", ("w_twin.prefab", "body"));
        LuaManager.Instance.DoString(@"
            local m = CS.LogicObjectManager.Instance
            __p1 = m:CreatePlayer(1003, 9041, false, 'w_twin') __p2 = m:CreatePlayer(1004, 9041, false, 'w_other')
            __n1 = m:CreateNPC(2004, 9042, 'w_twin') __n2 = m:CreateNPC(2005, 9042, 'w_twin')");
        Assert.Same(G<PlayerObject>("__p1"), G<PlayerObject>("__p2"));
        Assert.Equal(1003, G<PlayerObject>("__p1").TableID);
        var n1 = G<NpcObject>("__n1");
        var n2 = G<NpcObject>("__n2");
        Assert.NotSame(n1, n2);
        Assert.Equal(Logic.Mono.ModelObjectState.Destory, n1.State);
        Assert.Same(n2, LogicObjectManager.Instance.FindObjectFromServerGUID(9042));
        LuaManager.Instance.DoString("__p1:Release() __n2:Release()");
        // The frames let the releases finish before the next test runs.
        Frames(2);
    }
}
