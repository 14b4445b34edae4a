/*
 * Checks the camera against the running game: following the player and shaking, blending in a
 * level's camera trigger, culling by distance and frustum, fading scenery that hides the player,
 * shadow modes, and screen effects started from Lua. The constructor starts a level for each test.
 * Tests that place the camera by hand pause ThirdPersonCamera and resume it in finally. Tests that
 * load levels wrap the load in Levels.Hook and Levels.Unhook. Lua globals set by the scripts are
 * read back through G.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class CameraTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts in a freshly started level.
    /// </summary>
    public CameraTests(GameFixture game) { Levels.Start(game); }

    /// <summary>A renderer of the Standard shader with the given blend mode (as its _Mode records it), on layer "Hide" with a box collider.</summary>
    static GameObject Wall(string name, Vector3 pos, Vector3 size, StandardMaterialBlendMode mode, float modeValue)
    {
        var go = new GameObject(name) { layer = LayerMask.NameToLayer("Hide") };
        go.transform.position = pos;
        go.AddComponent<BoxCollider>().size = size;
        var r = go.AddComponent<MeshRenderer>();
        r.sharedMaterial = new Material(Shader.Find("Standard"));
        // The blend mode sets the material's render state, while _Mode is written separately
        // afterwards. This lets a test check that exactly these values come back after a fade.
        StandardMaterialController.Instance.SetupMaterialWithBlendMode(r.sharedMaterial, mode);
        r.sharedMaterial.SetFloat("_Mode", modeValue);
        return go;
    }

    [Fact]
    public void TheCameraFollowsTheLocalPlayerAndLuaShakesItForAWhile()
    {
        Camera cam = World.MainCamera();
        PlayerObject player = Levels.Player();
        player.SetPosition(new Vector3(3, 0, 4));
        Frames(1);
        Vector3 offset = cam.transform.position - player.GetPosition();
        // Follow distance and look target are checked from positions only: more than 5 units away,
        // aimed within 1° of a point 1.25 above the player's feet.
        Assert.True(offset.magnitude > 5f, "the camera is not behind the player: " + offset);
        Vector3 look = player.GetPosition() + Vector3.up * 1.25f - cam.transform.position;
        Assert.True(Vector3.Angle(cam.transform.forward, look) < 1f, "the camera does not look at the player");

        player.SetPosition(new Vector3(10, 0, -2));
        Frames(1);
        // One frame after a jump of the player, the offset is already back to the same value. This
        // means the camera follows without smoothing.
        Assert.True(Vector3.Distance(cam.transform.position - player.GetPosition(), offset) < 1e-3f, "the camera did not follow");

        Lua("CS.Action.ActionInterface.Instance:CameraShake(0.4, 0.3, 0.5, 0.3)");
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 10; i++)
        {
            Frames(1);
            // Offsets are rounded to three decimals, so distinct strings count frames in which the
            // shake moved the camera.
            seen.Add((cam.transform.position - player.GetPosition() - offset).ToString("F3"));
        }
        Assert.True(seen.Count > 3, "the camera did not shake");
        Frames(10);
        Assert.True(Vector3.Distance(cam.transform.position - player.GetPosition(), offset) < 1e-3f, "the shake never ended");
    }

    [Fact]
    public void ACameraTriggerOfTheLevelBlendsTheFollowSettingsUntilThePlayerLeavesIt()
    {
        Levels.Hook();
        try
        {
            Levels.Load(Levels.Town);
            Camera cam = World.MainCamera();
            PlayerObject player = Levels.Player();
            player.SetPosition(new Vector3(-5, 0, 0));
            Frames(30);
            Vector3 offset = cam.transform.position - player.GetPosition();

            player.SetPosition(new Vector3(-5, 0, 5));
            Frames(15);
            // Inside the trigger, the blended settings are expected to give angles of (60, 90, 0)
            // and a distance of 4 from a point 1 above the player.
            Assert.True(Vector3.Distance(cam.transform.eulerAngles, new Vector3(60, 90, 0)) < 0.01f, "angles " + cam.transform.eulerAngles);
            Assert.Equal(4f, Vector3.Distance(cam.transform.position, player.GetPosition() + Vector3.up), 3);

            player.SetPosition(new Vector3(-5, 0, 0));
            Frames(15);
            Assert.True(Vector3.Distance(cam.transform.position - player.GetPosition(), offset) < 1e-3f, "the camera did not blend back");
        }
        finally { Levels.Unhook(); }
    }

    [Fact]
    public void ObjectsAreCulledByDistanceAndFrustumOfTheMainCamera()
    {
        Camera cam = World.MainCamera();
        // Paused so the camera keeps the transform set by hand below instead of following the
        // player.
        if (ThirdPersonCamera.Instance != null) ThirdPersonCamera.Instance.Pause();
        try
        {
            cam.transform.position = Vector3.zero;
            cam.transform.rotation = Quaternion.identity;
            GameObject Culled(string name, float z)
            {
                var go = new GameObject(name);
                go.transform.position = new Vector3(0, 0, z);
                new GameObject(name + "_body").AddComponent<MeshRenderer>().transform.SetParent(go.transform, false);
                go.AddComponent<DynamicObjectCull>();
                return go;
            }
            // With the camera at the origin facing +z, the object at z 10 is in view, the one at z
            // 80 is past the show distance, and the one at z -10 is behind the camera.
            GameObject near = Culled("cull_near", 10), far = Culled("cull_far", 80), behind = Culled("cull_behind", -10);
            Frames(11);
            Assert.True(near.GetComponentInChildren<Renderer>().enabled);
            Assert.False(far.GetComponentInChildren<Renderer>().enabled, "beyond ShowDistance");
            Assert.False(behind.GetComponentInChildren<Renderer>().enabled, "outside the frustum");

            cam.transform.rotation = Quaternion.Euler(0, 180, 0);
            Frames(10);
            Assert.False(near.GetComponentInChildren<Renderer>().enabled);
            Assert.True(behind.GetComponentInChildren<Renderer>().enabled);

            // The same tests from Lua.
            Lua(@"
                local V3 = CS.UnityEngine.Vector3
                local f = CS.CameraFrustumPlaneUtil.Instance
                __c_pos = tostring(f:IsPosVisable(V3(0, 0, -10))) .. tostring(f:IsPosVisable(V3(0, 0, 10)))
                __c_sphere = tostring(f:isSphereVisable(V3(0, 0, 1), 2)) .. tostring(f:isSphereVisable(V3(0, 0, 3), 2))
                local r = CS.RenderObjectInterface.Instance
                r:InitFrustumPlanes()
                __c_vis = tostring(r:IsVisible(CS.UnityEngine.GameObject.Find('cull_behind'))) .. tostring(r:IsVisible(CS.UnityEngine.GameObject.Find('cull_near')))
                __c_view = tostring(r:IsInView(V3(1, 1, -10))) .. tostring(r:IsInView(V3(1, 1, 10)))");
            Assert.Equal("truefalse", G<string>("__c_pos"));
            Assert.Equal("truefalse", G<string>("__c_sphere"));
            Assert.Equal("truefalse", G<string>("__c_vis"));
            Assert.Equal("truefalse", G<string>("__c_view"));
            Object.Destroy(near); Object.Destroy(far); Object.Destroy(behind);
        }
        finally { if (ThirdPersonCamera.Instance != null) ThirdPersonCamera.Instance.Resume(); }
    }

    [Fact]
    public void SceneryHidingThePlayerFadesAndGetsItsOwnMaterialBack()
    {
        Camera cam = World.MainCamera();
        PlayerObject player = Levels.Player();
        if (ThirdPersonCamera.Instance != null) ThirdPersonCamera.Instance.Pause();
        GameObject wall = Wall("hide_wall", new Vector3(0, 1.5f, -10), new Vector3(30, 5, 1), StandardMaterialBlendMode.Transparent, 3f);
        try
        {
            // The camera sits at z -20 and the player at z 0.5, with the wall between them at z
            // -10 spanning x -15 to 15. The wall therefore blocks the view of the player.
            cam.transform.position = new Vector3(0, 3, -20);
            player.SetPosition(new Vector3(0, 0, 0.5f));
            Lua("__lv_hero.RenderGameObject:AddComponent(typeof(CS.CheckSceneMask))");
            Frames(20);
            Material mat = wall.GetComponent<Renderer>().material;
            // In Unity's Standard shader, a _Mode of 2 is the Fade mode, so the wall has been
            // switched from its Transparent value of 3.
            Assert.Equal(2f, mat.GetFloat("_Mode"));
            Assert.True(mat.color.a < 0.8f, "the wall did not fade: " + mat.color.a);

            // At x 100 the player is far outside the wall's 30-unit width, so nothing hides it any
            // more.
            player.SetPosition(new Vector3(100, 0, 0.5f));
            Assert.True(GameFixture.RunUntil(() => mat.GetFloat("_Mode") != 2f, 100) >= 0, "the wall's material was never restored");
            Assert.Equal(3f, mat.GetFloat("_Mode"));
            // These are the Standard shader's Transparent settings: a destination blend of
            // OneMinusSrcAlpha and premultiplied alpha. The wall set them up, so they show that
            // its own material state came back.
            Assert.Equal((int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha, mat.GetInt("_DstBlend"));
            Assert.True(mat.IsKeywordEnabled("_ALPHAPREMULTIPLY_ON"));
            Assert.Equal(1f, mat.color.a);
        }
        finally
        {
            Object.Destroy(player.RenderGameObject.GetComponent<CheckSceneMask>());
            Object.Destroy(wall);
            if (ThirdPersonCamera.Instance != null) ThirdPersonCamera.Instance.Resume();
        }
    }

    [Fact]
    public void ShadowsFollowTheLevelTableAndTheSetting()
    {
        Levels.Hook();
        var projector = ShadowProjector.ShadowProjectorController.Instance;
        var panel = ShadowPanel.ShadowPanelController.Instance;
        try
        {
            Levels.Load(Levels.Town);
            Assert.True(projector.IsActive && projector.go.activeSelf);
            Assert.False(panel.IsActive);
            Assert.True(Vector3.Distance(projector.go.transform.eulerAngles, new Vector3(50, 30, 0)) < 1e-3f);
            // In the Town level, the table is expected to give the projector rotation (50, 30, 0).
            Assert.Equal("my shader/ShadowProjector", projector.projector.material.shader.name); // Resources' Sources/ShadowProjector
            Assert.NotNull(projector.projector.material.GetTexture("_ShadowTex"));

            // According to these checks, setting 1 uses the shadow panel instead of the projector,
            // 0 disables both, and 2 re-enables the projector.
            Lua("CS.ShadowManager.Instance:SetLevel(1)");
            Assert.False(projector.IsActive || projector.go.activeSelf);
            Assert.True(panel.IsActive);
            Lua("CS.ShadowManager.Instance:SetLevel(0)");
            Assert.False(projector.IsActive || panel.IsActive);

            Lua("CS.ShadowManager.Instance:SetLevel(2)");
            Assert.True(projector.IsActive);
            // Even at setting 2, loading PathB leaves both shadow kinds off.
            Levels.Load(Levels.PathB);
            Assert.False(projector.IsActive || panel.IsActive);
        }
        finally { Levels.Unhook(); Lua("CS.ShadowManager.Instance:SetLevel(2)"); }
    }

    [Fact]
    public void LuaFadesTheScreenToGrayAndBackAndShowsAScreenMaterialForItsTime()
    {
        Camera cam = World.MainCamera();
        Lua("CS.PostGrayEffect.Instance:Applay(0.5, true)");
        PostGrayEffect gray = cam.GetComponent<PostGrayEffect>();
        Assert.NotNull(gray);
        Frames(13);
        Material grayMat = Graphics.lastBlitMaterial;
        Assert.Equal("Hidden/PostGraysEffect", grayMat.shader.name);
        float half = grayMat.GetFloat("_Strength");
        // 13 frames, about 0.26 s of a 0.5 s fade, should leave the strength near half. After 28
        // frames it should be fully 1.
        Assert.InRange(half, 0.4f, 0.6f);
        Frames(15);
        Assert.Equal(1f, grayMat.GetFloat("_Strength"));

        Lua("CS.PostGrayEffect.Instance:Applay(0.5, false)");
        Frames(13);
        Assert.InRange(grayMat.GetFloat("_Strength"), 0.4f, 0.6f);
        // Unity's overloaded == makes a destroyed component compare equal to null, so this waits
        // for the effect to destroy itself.
        Assert.True(GameFixture.RunUntil(() => gray == null, 20) >= 0, "the effect did not remove itself");

        var screen = cam.gameObject.AddComponent<ScreenMaterial>();
        Frames(1);
        Lua(@"
            __c_flash = CS.UnityEngine.Material(CS.UnityEngine.Shader.Find('Hidden/Flash'))
            CS.UnityEngine.Camera.main:GetComponent(typeof(CS.ScreenMaterial)):SetMaterial(__c_flash, 0.2)");
        Frames(2);
        Assert.Same(G<Material>("__c_flash"), Graphics.lastBlitMaterial);
        Frames(12);
        // Fourteen frames after SetMaterial, about 0.28 s, is longer than the 0.2 s given, so the
        // component is expected to have disabled itself.
        Assert.False(screen.enabled);
        Object.Destroy(screen);
    }
}
