/*
 * Runs the foot-halo, ground-decal, beam, flock and easing systems from Lua after the shared
 * login, then checks what they leave in the scene as 20 ms frames pass. The constructor writes
 * each model, material and beam bundle under scene/ on every test run. The beam bundles' text
 * lines "line: 0.4" and "line: 2" give the widths the beam tests expect. Helpers find renderers by
 * material name and compare positions to within a thousandth.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The effect systems as the game's Lua drives them: foot halos, ground decals, beams and flocks are
/// made, updated each frame by the engine, and removed; easing curves give their values. Models,
/// materials and beams come from bundles in the stand-in's zip form.
/// </summary>
[Collection("Game")]
public class EffectSystemTests
{
    public EffectSystemTests(GameFixture game)
    {
        GameFixture.Login();
        World.Bundle("fx_npc", ("fx_npc.prefab", "body"));
        World.Bundle("fx_decal", ("fx_decal.mat", "Decal"));
        World.Bundle("fx_decal2", ("fx_decal2.mat", "Decal"));
        World.Bundle("fx_beam", ("fx_beam.prefab", "line: 0.4"));
        World.Bundle("fx_beam_wide", ("fx_beam_wide.prefab", "line: 2"));
        World.Bundle("fx_hit", ("fx_hit.prefab", "spark"));
    }

    static MeshRenderer RendererWith(string material)
    {
        // FindObjectsOfType returns only active objects, so a deactivated renderer is not found
        // either.
        return UnityEngine.Object.FindObjectsOfType<MeshRenderer>().FirstOrDefault(r => r.sharedMaterial != null && r.sharedMaterial.name == material);
    }
    static bool Near(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 1e-3f; }

    [Fact]
    public void LuaFootHaloFollowsItsTargetOnTheGroundAndGoesWhenRemoved()
    {
        // The floor is a 100 by 1 by 100 box centred at y 0.5 on the Floor layer, so its top is at
        // y 1, and the NPC stands above it at y 5. loadMaterial is replaced with a Lua function
        // that returns a named material, so RendererWith can find the halo without a bundle.
        Lua(@"
            local V3 = CS.UnityEngine.Vector3
            __fh_floor = CS.UnityEngine.GameObject('fx_floor')
            __fh_floor.layer = CS.UnityEngine.LayerMask.NameToLayer('Floor')
            __fh_floor.transform.position = V3(0, 0.5, 0)
            __fh_floor:AddComponent(typeof(CS.UnityEngine.BoxCollider)).size = V3(100, 1, 100)
            local mat = CS.UnityEngine.Material(CS.UnityEngine.Shader.Find('Standard'))
            mat.name = 'fh_mat'
            CS.FootHalo.FootHaloObject.loadMaterial = function(path, halo) return mat end
            __fh_npc = CS.LogicObjectManager.Instance:CreateNPC(3101, 7901, 'fx_npc')
            __fh_npc:SetPosition(V3(2, 5, 3))
            __fh_npc:SetYAngle(90)
            __fh = CS.FootHalo.FootHaloSystem.Instance:AddFootHalo(__fh_npc, 'halo', 2, 2, 0.1, true, true, 2, 2)");
        try
        {
            Frames(1);
            MeshRenderer halo = RendererWith("fh_mat");
            Assert.NotNull(halo);
            Transform root = halo.transform.parent;
            // y 1.1 is 0.1 above the floor's top, far below the NPC's 5, so the halo was put on
            // the ground under it. x and z follow the NPC, and the yaw follows SetYAngle(90).
            Assert.True(Near(new Vector3(2, 1.1f, 3), root.position), root.position.ToString());
            Assert.Equal(90f, root.eulerAngles.y, 3);
            Assert.Equal(9, halo.GetComponent<MeshFilter>().mesh.vertices.Length);

            Lua("__fh_npc:SetPosition(CS.UnityEngine.Vector3(-4, 3, 6))");
            Frames(1);
            Assert.True(Near(new Vector3(-4, 1.1f, 6), root.position), root.position.ToString());

            Lua("CS.FootHalo.FootHaloSystem.Instance:RemoveHalo(__fh)");
            Frames(2);
            // Unity's == reports destroyed objects as null, so this checks that the halo was
            // destroyed, not only dropped from the system.
            Assert.True(halo == null, "a removed halo stays in the scene");
            Assert.Null(RendererWith("fh_mat"));
        }
        finally
        {
            // Releasing the NPC and destroying the floor in finally keeps them out of later tests
            // even when an assert fails.
            Lua("__fh_npc:Release() CS.UnityEngine.Object.DestroyImmediate(__fh_floor)");
        }
    }

    [Fact]
    public void LuaGroundDecalTweensItsMaterialEndsOnTimeAndLeavesNothingToTheNextOne()
    {
        Lua(@"
            local V3 = CS.UnityEngine.Vector3
            __gm = CS.GroundMesh.GroundMeshSystem.Instance:AddGroundMeshObject('fx_decal', 0.3, V3(1, 0, 1), V3(0, 0, 1), 4, 2, V3(0.5, 0, 0), 2, 2, true)
            __gm:AddTweenDataFormTo('0,0.2,_Alpha:1-0,linear')
            __gm:SetMaterialData('_Glow', 5)");
        var gm = G<GroundMesh.GroundMeshObject>("__gm");
        Assert.True(GameFixture.RunUntil(() => gm.Mat != null, 20) >= 0);
        GameObject body = gm.MainBody;
        Assert.Equal(9, body.GetComponent<MeshFilter>().mesh.vertices.Length);
        // The last of the nine vertices of a 3 by 3 grid is (4, 0, 2), the far corner of a mesh 4
        // wide and 2 deep, matching the 4 and 2 given to AddGroundMeshObject.
        Assert.Equal(new Vector3(4, 0, 2), body.GetComponent<MeshFilter>().mesh.vertices[8]);
        Material mat = body.GetComponent<MeshRenderer>().sharedMaterial;
        Assert.Equal(5f, mat.GetFloat("_Glow"));
        // At 20 ms a frame, 5 frames is 0.1 s, inside the 0 to 0.2 span of the tween string, so
        // _Alpha lies strictly between 1 and 0. Six more frames make 0.22 s, past the span, where
        // it is 0.
        Frames(5);
        float alpha = mat.GetFloat("_Alpha");
        Assert.InRange(alpha, 0.05f, 0.95f);
        Frames(6);
        Assert.Equal(0f, mat.GetFloat("_Alpha"));

        // Past its time it ends: the body goes and the root returns to the pool.
        Assert.True(GameFixture.RunUntil(() => body == null, 20) >= 0);
        // The root must be released within 2 frames of the body going.
        Assert.True(GameFixture.RunUntil(() => gm.RenderObject == null, 2) >= 0);

        // The next decal reuses the pooled object: its own material gets none of the last one's values,
        // and one asked to stay (-1) is built and stays until it is ended.
        Lua("__gm2 = CS.GroundMesh.GroundMeshSystem.Instance:AddGroundMeshObject('fx_decal2', -1, CS.UnityEngine.Vector3.zero, CS.UnityEngine.Vector3(0, 0, 1), 2, 2, CS.UnityEngine.Vector3.zero, 2, 2, true)");
        var gm2 = G<GroundMesh.GroundMeshObject>("__gm2");
        // The same GroundMeshObject instance comes back for the second decal, so every assert on
        // gm2 is about reused state.
        Assert.Same(gm, gm2);
        Assert.True(GameFixture.RunUntil(() => gm2.Mat != null, 20) >= 0);
        // 30 frames (0.6 s) is far past the point where the first decal ended. A body still there
        // shows that -1 keeps it until End.
        Frames(30);
        Assert.NotNull(gm2.MainBody);
        Assert.Equal(9, gm2.MainBody.GetComponent<MeshFilter>().mesh.vertices.Length);
        // _Glow was set to 5 on the first decal only, so 0 here means the reused object did not
        // carry it over.
        Assert.Equal(0f, gm2.MainBody.GetComponent<MeshRenderer>().sharedMaterial.GetFloat("_Glow"));
        Lua("__gm2:End()");
        Assert.True(GameFixture.RunUntil(() => gm2.RenderObject == null, 5) >= 0);
    }

    [Fact]
    public void LuaBeamGrowsToItsEndHitsFadesAndIsRemoved()
    {
        Lua(@"
            local V3 = CS.UnityEngine.Vector3
            __ln = CS.LineEffect.LineSystem.Instance:LaunchLine(nil, V3(0, 1, 0), nil, V3(10, 1, 0), 20, '', 'fx_beam', 'fx_hit', '', '', 1, 0.3, 2)");
        LineRenderer line = null;
        Assert.True(GameFixture.RunUntil(() => (line = UnityEngine.Object.FindObjectOfType<LineRenderer>()) != null, 20) >= 0);

        // The head runs out at its speed, reaches the end moved on by the offset, and stays there.
        Frames(2);
        Assert.Equal(new Vector3(0, 1, 0), line.GetPosition(0));
        // At speed 20 with 20 ms frames the head moves 0.4 a frame, so after 2 frames it is
        // partway out and well short of 12.
        Assert.InRange(line.GetPosition(1).x, 0.1f, 11.9f);
        Frames(30);
        // 12 units at 0.4 a frame take 30 frames. With the 2 frames already run, the head has
        // reached (12, 1, 0), 2 past the given end of (10, 1, 0).
        Assert.True(Near(new Vector3(12, 1, 0), line.GetPosition(1)), line.GetPosition(1).ToString());
        Assert.Equal(0.4f, line.startWidth, 4);
        // The hit effect is a copy of its prefab, put at the end.
        Assert.True(GameFixture.RunUntil(() => UnityEngine.Object.FindObjectsOfType<Transform>().Any(t => t.name.StartsWith("fx_hit") && Near(new Vector3(12, 1, 0), t.position)), 5) >= 0);

        // After its time it fades out and everything it made is released.
        Assert.True(GameFixture.RunUntil(() => line == null || !line.gameObject.activeInHierarchy, 40) >= 0);
        Frames(20);
        // Renderers that remain are allowed, as long as none is still drawn with a width above 0.
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<LineRenderer>(), l => l.startWidth > 0);

        // A beam of another prefab from the pool keeps its own width.
        Lua("__ln2 = CS.LineEffect.LineSystem.Instance:LaunchLine(nil, CS.UnityEngine.Vector3(0, 1, 0), nil, CS.UnityEngine.Vector3(0, 1, 10), 20, '', 'fx_beam_wide', '', '', '', 0.6, 0, 0)");
        Assert.True(GameFixture.RunUntil(() => (line = UnityEngine.Object.FindObjectOfType<LineRenderer>()) != null, 20) >= 0);
        // 10 units along z at 0.4 a frame take 25 frames, so after 27 frames the beam is fully
        // grown before its width is read.
        Frames(27);
        // A width of 2, from the fx_beam_wide bundle, shows the reused renderer did not keep the
        // earlier 0.4.
        Assert.Equal(2f, line.startWidth, 4);
        Assert.True(GameFixture.RunUntil(() => UnityEngine.Object.FindObjectOfType<LineRenderer>() == null, 30) >= 0);
    }

    [Fact]
    public void ABeamWhoseEffectIsClearedAwayLeavesTheNextBeamGrowing()
    {
        // The effect pools are cleared (as GCController.ClearMemory does) while a beam still runs.
        Lua("CS.LineEffect.LineSystem.Instance:LaunchLine(nil, CS.UnityEngine.Vector3(0, 1, 0), nil, CS.UnityEngine.Vector3(10, 1, 0), 20, '', 'fx_beam', '', '', '', 1, 0, 0)");
        Assert.True(GameFixture.RunUntil(() => UnityEngine.Object.FindObjectOfType<LineRenderer>() != null, 20) >= 0);
        // ClearPool runs while the first beam is still alive. The second beam must still grow past
        // z 1, and every line must be gone within 80 frames.
        Lua(@"CS.Effect.EffectController.Instance:ClearPool()
              CS.LineEffect.LineSystem.Instance:LaunchLine(nil, CS.UnityEngine.Vector3(0, 1, 0), nil, CS.UnityEngine.Vector3(0, 1, 10), 20, '', 'fx_beam', '', '', '', 1, 0, 0)");
        LineRenderer line = null;
        Assert.True(GameFixture.RunUntil(() => (line = UnityEngine.Object.FindObjectOfType<LineRenderer>()) != null, 20) >= 0);
        Assert.True(GameFixture.RunUntil(() => line.GetPosition(1).z > 1f, 10) >= 0, line.GetPosition(1).ToString());
        Assert.True(GameFixture.RunUntil(() => UnityEngine.Object.FindObjectOfType<LineRenderer>() == null, 80) >= 0);
    }

    [Fact]
    public void LuaFlockFliesWithItsFollowersAndGoesBackToThePool()
    {
        // loadFlockItem is replaced with a function that makes a bare GameObject. Each follower's
        // single child is that object, and no bird bundle is needed.
        Lua(@"
            local V3 = CS.UnityEngine.Vector3
            CS.Flock.FlockControl.loadFlockItem = function(path, fc) return CS.UnityEngine.GameObject('bird_model') end
            __fl = CS.FlockManager.Instance:CreateFlock(41, 'bird', V3(0, 10, 0), V3(20, 4, 20), 6, 'Floor', 'Floor', 3)
            __fl:StartMove()");
        var fc = G<Flock.FlockControl>("__fl");
        Assert.Equal(3, fc.ItemList.Count);
        Assert.All(fc.ItemList, i => Assert.Equal(1, i.transform.childCount));
        Vector3 start = fc.transform.position;
        Frames(30);
        // After 30 frames (0.6 s), the flock's root has moved more than 2 units, and every
        // follower has left the start point.
        Assert.True(Vector3.Distance(start, fc.transform.position) > 2f);
        Assert.All(fc.ItemList, i => Assert.True(Vector3.Distance(i.transform.position, start) > 0.01f));
        Lua("__fl_found = CS.FlockManager.Instance:GetFlockByID(41)");
        Assert.Same(fc, G<Flock.FlockControl>("__fl_found"));

        // Removed: its followers and itself wait in the pool, and the next flock of that path reuses them.
        var items = fc.ItemList.ToArray();
        Lua("CS.FlockManager.Instance:RemoveFlock(__fl)");
        Assert.False(fc.gameObject.activeSelf);
        Assert.All(items, i => Assert.False(i.gameObject.activeSelf));
        Lua("__fl2 = CS.FlockManager.Instance:CreateFlock(42, 'bird', CS.UnityEngine.Vector3(5, 10, 5), CS.UnityEngine.Vector3(10, 4, 10), 6, 'Floor', 'Floor', 2)");
        var fc2 = G<Flock.FlockControl>("__fl2");
        // Flock 42 gets the same FlockControl back with 2 followers, all taken from the 3 pooled
        // before.
        Assert.Same(fc, fc2);
        Assert.Equal(2, fc2.ItemList.Count);
        Assert.All(fc2.ItemList, i => Assert.Contains(i, items));

        Lua("CS.FlockManager.Instance:DestoryFlock(__fl2) CS.FlockManager.Instance:ClearFlockPoll('bird')");
        // After one frame, the control and all three followers must read as destroyed through
        // Unity's null check.
        Frames(1);
        Assert.True(fc2 == null);
        Assert.All(items, i => Assert.True(i == null));
    }

    [Fact]
    public void LuaEasingGivesTheCurvesValues()
    {
        Lua(@"
            -- LoopPingPong (33) is past the names that the generated EEaseType wrap knows.
            local E, T = CS.EaseUtils.Instance, CS.EEaseType
            __ease = table.concat({
                E:GetValue(2, 10, 0.25, T.linear), E:GetValue(0, 1, 0.5, T.easeOutQuad), E:GetValue(0, 1, 0.75, T.easeInOutCubic),
                E:GetValue(0, 1, 0.5, T.easeOutBounce), E:GetValue(0, 1, 1, T.easeOutExpo), E:GetValue(0, 10, 1.5, T.__CastFrom(33)),
                E:GetValue(0, 1, 0.5, T.easeInOutSine), E:GetValue(0, 1, 0.3, T.easeInBounce) }, ' ')");
        // Lua joins the values with spaces. Parsing with the invariant culture keeps the machine's
        // locale from changing how the decimal point is read.
        double[] got = G<string>("__ease").Split(' ').Select(s => double.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        // Worked values: linear gives 2 + 8 * 0.25 = 4; easeOutQuad gives 1 - 0.5^2 = 0.75;
        // easeInOutCubic gives 1 - 0.5^3 / 2 = 0.9375; easeOutBounce gives 7.5625 * (0.5 -
        // 1.5/2.75)^2 + 0.75 = 0.765625; easeOutExpo at 1 is 1; ping-pong at 1.5 is back halfway,
        // 5; easeInOutSine at 0.5 is 0.5; easeInBounce gives 1 - easeOutBounce(0.7) = 1 - 0.930625
        // = 0.069375.
        double[] want = { 4, 0.75, 0.9375, 0.765625, 1, 5, 0.5, 0.069375 };
        for (int i = 0; i < want.Length; i++) Assert.True(Math.Abs(got[i] - want[i]) < 1e-4, i + ": " + got[i] + " != " + want[i]);
    }
}
