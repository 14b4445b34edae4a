/*
 * Checks screen overlays against the booted world and UI. HeadInfoManager places texts, images and
 * frame-animated effects over an NPC's head, and MapDrawMgr draws a minimap with the player, a
 * team member and a marked NPC. Further tests hide and release a head text and batch boxes into
 * one mesh with StaticCubeSets. Prefabs and assets come from text descriptions and generated PNGs
 * registered with Ui.Bundle and World.Bundle before the Lua that loads them runs. Each test builds
 * its scene from Lua and runs frames so layout catches up, then compares main-camera screen points
 * with where the UI elements land.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class OverlayTests
{
    /// <summary>
    /// Every test gets the UI started and a logged-in session before it builds anything.
    /// </summary>
    public OverlayTests(GameFixture game) { Ui.Start(game); GameFixture.Login(); }

    /// <summary>
    /// Each line gives a child path ('.' for the root) and either the components it carries or one
    /// property value set on a component; the root is stretched over its parent, and the head image
    /// and text ignore raycasts.
    /// </summary>
    const string HeadInfoView = @"
.: UnityEngine.RectTransform UI.MUI.MPanel
.: UnityEngine.RectTransform.anchorMin = 0,0
.: UnityEngine.RectTransform.anchorMax = 1,1
.: UnityEngine.RectTransform.sizeDelta = 0,0
DrawerCon: UnityEngine.RectTransform UI.MUI.MCon
DrawerCon/Drawer: UI.UGUI.UDrawer UI.MUI.MDrawer
HeadImg: UnityEngine.UI.Image UI.MUI.MImage
HeadImg: UnityEngine.UI.Image.raycastTarget = False
HeadText: UnityEngine.UI.Text UI.MUI.MText
HeadText: UnityEngine.UI.Text.raycastTarget = False";

    /// <summary>
    /// Content's pivot is its top-left corner, so marks inside it run right along x and downward
    /// along negative y, as the minimap assertions expect; Drawer, Icon and Label are the templates
    /// handed to StartDraw.
    /// </summary>
    const string MiniMap = @"
.: UnityEngine.RectTransform UI.MUI.MPanel
Map: UnityEngine.UI.Image UI.MUI.MImage
Map: UnityEngine.RectTransform.sizeDelta = 200,200
Map/Content: UnityEngine.RectTransform UI.MUI.MCon
Map/Content: UnityEngine.RectTransform.pivot = 0,1
Map/Content/Drawer: UI.UGUI.UDrawer UI.MUI.MDrawer
Map/Content/Icon: UnityEngine.UI.Image UI.MUI.MImage
Map/Content/Label: UnityEngine.UI.Text UI.MUI.MText";

    /// <summary>A head effect's frame-animation asset: two frames of a 16x16 quad around the head, each half of the sheet, 0.1 s.</summary>
    static string FireAsset()
    {
        var s = new System.Text.StringBuilder("UI.UGUI.FAnimation.FAniData\nm_aniType = 2\n");
        for (int f = 0; f < 2; f++)
        {
            s.Append($"m_frames[{f}].m_duration = 0.1\n");
            for (int p = 0; p < 4; p++)
            {
                // Corners p = 0..3 get (x, y) = (0,0), (0,1), (1,1), (1,0), so the pivot offsets
                // are (-8,-8), (-8,8), (8,8), (8,-8), a 16x16 quad centered on the anchor. u is (f
                // + x) * 0.5, so frame 0 spans u 0 to 0.5 and frame 1 spans 0.5 to 1.
                int x = p >= 2 ? 1 : 0, y = p == 1 || p == 2 ? 1 : 0;
                s.Append($"m_frames[{f}].m_points[{p}].m_pivotOff = {x * 16 - 8},{y * 16 - 8}\nm_frames[{f}].m_points[{p}].m_uv = {(f + x) * 0.5},{y}\n");
            }
        }
        return s.ToString();
    }

    /// <summary>
    /// Keeps Init to one call for the whole run, since xUnit creates a new class instance for each
    /// test.
    /// </summary>
    static bool s_HudStarted;
    /// <summary>HeadInfoManager.Init as Lua calls it once: the head info view comes from its UI bundle.</summary>
    static void StartHud()
    {
        if (s_HudStarted) return;
        s_HudStarted = true;
        // The view's prefab has to be in its bundle before Init runs, because Init loads the view
        // from it.
        Ui.Bundle("ui/panel/allpanel/headinfoview", ("HeadInfoView.prefab", HeadInfoView));
        LuaManager.Instance.DoString("CS.HeadInfoManager.Instance:Init()");
    }

    [Fact]
    public void HeadItemsFollowTheirOwnerAndTheMinimapMarksObjectsAndTeamMembers()
    {
        Camera cam = World.MainCamera();
        World.Bundle("w_hud", ("w_hud.prefab", "body"));
        StartHud();
        Ui.Bundle("ui/hud", ("guild.png", Ui.Png(32, 16)));
        // A 64x32 sheet, whose two halves match the two half-sheet frames of FireAsset.
        Ui.Bundle("ui/headeft", ("fire.2.1.100.png", Ui.Png(64, 32)), ("fire.2.1.100.asset", FireAsset()));
        Ui.Bundle("ui/minimap", ("MiniMap.prefab", MiniMap));
        // The assertions below find DT_IMG_25 at the player's spot, DT_IMG_21 at the other team
        // member's and npc.png on the marked NPC.
        Ui.Bundle("ui/image/MapM", ("DT_IMG_25.png", Ui.Png(8, 8)), ("DT_IMG_21.png", Ui.Png(8, 8)), ("npc.png", Ui.Png(8, 8)));
        // The local player of an earlier test stays the local player (one camera follows it); it is paused and moved here.
        bool ownPlayer = PlayerObject.LocalPlayer == null;
        try
        {
            // Reuses any local player or creates one, remembers its position for the finally block
            // and moves it to (500, 0, 500), with the NPC 10 units along x. The map control maps
            // the 256-unit world square from (400, 400) onto a 512-pixel picture, 2 pixels per
            // unit.
            LuaManager.Instance.DoString(@"
                local GIU = CS.GIU
                local V3 = CS.UnityEngine.Vector3
                local m = CS.LogicObjectManager.Instance
                __me = CS.PlayerObject.LocalPlayer or m:CreatePlayer(1201, 9201, true, 'w_hud')
                __mePos = __me:GetPosition()
                __me:SetPosition(V3(500, 0, 500))
                __npc = m:CreateNPC(2201, 9202, 'w_hud')
                __npc:SetPosition(V3(510, 0, 500))
                local hud = CS.HeadInfoManager.Instance
                hud:CreateText(__npc, 'name', 'Guard')
                hud:CreateImage(__npc, 'guild', 'ui/hud/guild.png')
                hud:CreateEffect(__npc, 'buff', 'ui/headeft/fire.2.1.100.png')

                local map = GIU.panelCtrl:TryLoadPanel(GIU.resMgr:TryLoadPanelPrefab('ui/minimap', 'MiniMap'), 2)
                local ctrl = CS.MapDrawMgr.Instance:GetCtrl(1)
                ctrl.mapLeftTopX = 400; ctrl.mapLeftBottomY = 400
                ctrl.mapTotalWidth = 256; ctrl.mapTotalHeight = 256
                ctrl.mapPicWidth = 512; ctrl.mapPicHeight = 512
                ctrl:StartDraw(map:FindChild('Drawer'), map:FindChild('Icon'), map:FindChild('Label'), map:FindChild('Content'))
                CS.TeamMgr.Instance:ClearTeamMemberPos()
                CS.TeamMgr.Instance:AddTeamMemberPos(__me.UniquelyID, 500, 500)
                CS.TeamMgr.Instance:AddTeamMemberPos(9300, 450, 450)
                local mark = __npc:AddComponent(CS.MapDraw.MapDrawComp.CompName, CS.MapDraw.MapDrawComp.GetNewComp())
                mark:SetResData(GIU.resMgr:GetResData('ui/image/MapM/npc.png'))
                CS.MapDrawMgr.Instance:AddComp(mark)
                __map = map");
            var npc = G<NpcObject>("__npc");
            // The follow camera is paused so the manual pose holds; from (500, 10, 480) with no
            // rotation it looks along +z toward the NPC.
            ThirdPersonCamera.Instance.Pause();
            cam.transform.position = new Vector3(500, 10, 480);
            cam.transform.rotation = Quaternion.identity;
            // Fifteen frames let the head items, the effect and the minimap settle before anything
            // is measured.
            Frames(15);
            Assert.True(Ui.Errors.Count == 0, string.Join("\n", Ui.Errors));

            // The head text and image stand where the owner's head is on the screen, and follow it.
            Transform view = GIU.screenMgr.uiSceneRoot.transform.Find("HeadInfoView");
            var text = view.GetComponentsInChildren<UI.MUI.MText>().First(t => t.text == "Guard");
            var image = view.GetComponentsInChildren<UI.MUI.MImage>().First(i => i.imgUrl == "ui/hud/guild.png");
            // The head's screen point is the reference; text, image and effect must each lie
            // within one pixel of it.
            Vector2 head = cam.WorldToScreenPoint(npc.GetHeadPosition(true));
            Assert.True(Vector2.Distance(head, Ui.OnScreen(text.transform)) < 1f, head + " " + Ui.OnScreen(text.transform));
            Assert.True(Vector2.Distance(head, Ui.OnScreen(image.transform)) < 1f);
            Assert.NotNull(image.sprite);
            // The head effect: its animation asset's frames, a 16x16 quad around the head in its bundle's drawer, stepping through the sheet.
            UI.MUI.MDrawer eft = HeadInfo.HeadDynEftDwItem.m_Drawers["ui/headeft"];
            Mesh mesh = eft.uDrawer.canvasRenderer.GetMesh();
            // Vertices 0 and 2 are opposite corners of the quad, so their midpoint is the effect's
            // center, converted to screen pixels through the UI camera.
            Vector2 EftCenter() => RectTransformUtility.WorldToScreenPoint(GIU.screenMgr.uiCamera, eft.transform.TransformPoint((mesh.vertices[0] + mesh.vertices[2]) / 2));
            Assert.True(Vector2.Distance(head, EftCenter()) < 1f, head + " " + EftCenter());
            Assert.Equal(new Vector3(16, 16, 0), mesh.vertices[2] - mesh.vertices[0]);
            var uvs = new System.Collections.Generic.HashSet<float>();
            // HashSet.Add is false for a value already seen, so the condition holds only on the
            // frame that brings a second distinct u; 12 frames leave time for the 0.1 s frames to
            // alternate.
            Assert.True(GameFixture.RunUntil(() => uvs.Add(mesh.uv[0].x) && uvs.Count == 2, 12) >= 0);
            Assert.Equal(new[] { 0f, 0.5f }, uvs.OrderBy(u => u));
            // Moving the NPC checks that text and effect follow it within two frames.
            LuaManager.Instance.DoString("__npc:SetPosition(CS.UnityEngine.Vector3(490, 0, 505))");
            Frames(2);
            head = cam.WorldToScreenPoint(npc.GetHeadPosition(true));
            Assert.True(Vector2.Distance(head, Ui.OnScreen(text.transform)) < 1f, head + " " + Ui.OnScreen(text.transform));
            Assert.True(Vector2.Distance(head, EftCenter()) < 1f, head + " " + EftCenter());

            // The minimap: the player at the content's origin, the other team member and the marked npc around it.
            Transform content = G<UI.MUI.MPanel>("__map").FindChild("Content").transform;
            // At 2 px per unit from (400, 400) on a 512-pixel picture, with y counted from the
            // top, the player at (500, 500) lands at (200, 512 - 200), that is (200, -312).
            // Content is shifted by the opposite, (-200, 312), which brings the player to Map's
            // origin. The member at (450, 450) gives (100, -412), and the NPC, now at (490, 505),
            // gives (180, -302).
            Frames(15);
            Vector3 Mark(string url) => content.GetComponentsInChildren<UI.MUI.MImage>().First(i => i.imgUrl == url).transform.localPosition;
            Assert.Equal(new Vector3(200, -312, 0), Mark("ui/image/MapM/DT_IMG_25.png"));
            Assert.Equal(new Vector2(-200, 312), ((RectTransform)content).anchoredPosition);
            Assert.Equal(new Vector3(100, -412, 0), Mark("ui/image/MapM/DT_IMG_21.png"));
            Assert.Equal(new Vector3(180, -302, 0), Mark("ui/image/MapM/npc.png"));
            // Only member 9300 gets a team icon; the player's own team entry adds none.
            Assert.Single(content.GetComponentsInChildren<UI.MUI.MImage>(), i => i.imgUrl == "ui/image/MapM/DT_IMG_21.png");
        }
        finally
        {
            // Undoes this test's setup in the shared world: stops map drawing, clears team
            // positions, releases the NPC, restores the player's position and destroys the minimap
            // panel.
            LuaManager.Instance.DoString("CS.MapDrawMgr.Instance:GetCtrl(1):StopDraw() CS.TeamMgr.Instance:ClearTeamMemberPos() __npc:Release() __me:SetPosition(__mePos) CS.UnityEngine.Object.Destroy(__map.gameObject)");
            // The player is released only when this test created it.
            if (ownPlayer) LuaManager.Instance.DoString("__me:Release()");
            if (!ownPlayer) ThirdPersonCamera.Instance.Resume();
        }
    }

    [Fact]
    public void AHiddenHeadTextIsParkedOffScreenAndReleasingItsOwnerHandsItBack()
    {
        World.MainCamera();
        StartHud();
        World.Bundle("w_hud2", ("w_hud2.prefab", "body"));
        LuaManager.Instance.DoString(@"
            __guard = CS.LogicObjectManager.Instance:CreateNPC(2202, 9203, 'w_hud2')
            __guardName = CS.HeadInfoManager.Instance:CreateText(__guard, 'name', 'Sentry')
            CS.HeadInfoManager.Instance:SetShowOrHide(__guard, false)");
        var item = G<UI.DynDraw.DynTxtUiItem>("__guardName");
        Frames(2);
        // A hidden text is not removed but moved to (10000, 1000, 0), off the screen; showing it
        // again puts it back at a real position.
        Assert.Equal(new Vector3(10000, 1000, 0), item.ui.localPosition);
        LuaManager.Instance.DoString("CS.HeadInfoManager.Instance:SetShowOrHide(__guard, true)");
        Frames(2);
        Assert.NotEqual(new Vector3(10000, 1000, 0), item.ui.localPosition);

        LuaManager.Instance.DoString("__guard:Release()");
        Frames(3);
        // Three frames after the owner is released, the item holds no url and no head text reads
        // Sentry.
        Assert.Null(item.itemUrl);
        Assert.DoesNotContain(GIU.screenMgr.uiSceneRoot.GetComponentsInChildren<UI.MUI.MText>(), t => t.text == "Sentry");
        Assert.True(Ui.Errors.Count == 0, string.Join("\n", Ui.Errors));
    }

    [Fact]
    public void StaticCubeSetsBatchBoxesIntoOneMeshThatEndUploads()
    {
        // Adds the component to a fresh GameObject with its own MeshFilter and MeshRenderer, then
        // two boxes centered at the origin and at (10, 0, 0).
        LuaManager.Instance.DoString(@"
            local V3 = CS.UnityEngine.Vector3
            local go = CS.UnityEngine.GameObject('Cubes')
            go:AddComponent(typeof(CS.UnityEngine.MeshFilter))
            go:AddComponent(typeof(CS.UnityEngine.MeshRenderer))
            __cubes = go:AddComponent(typeof(CS.DalreVan.StaticCubeSets))
            __cubes:AddCube(V3(0, 0, 0), V3(1, 1, 1), CS.UnityEngine.Color32(255, 0, 0, 255))
            __cubes:AddCube(V3(10, 0, 0), V3(1, 2, 1), CS.UnityEngine.Color32(0, 255, 0, 255))");
        var cubes = G<DalreVan.StaticCubeSets>("__cubes");
        Mesh mesh = cubes.GetComponent<MeshFilter>().sharedMesh;
        // Before End, the second box's first vertex slot is still zero.
        Assert.Equal(Vector3.zero, mesh.vertices[8]);
        LuaManager.Instance.DoString("__cubes:End()");
        Vector3[] v = mesh.vertices;
        // Each box takes eight vertices, and the size acts as a half-extent. Box 1 spans
        // (-1,-1,-1) to (1,1,1), and box 2 at (10,0,0) with size (1,2,1) spans (9,-2,-1) to
        // (11,2,1). Vertex 8 is box 2's first corner and vertex 15 its last, coloured green.
        Assert.Equal(new Vector3(-1, 1, 1), v[0]);
        Assert.Equal(new Vector3(1, -1, -1), v[6]);
        Assert.Equal(new Vector3(9, 2, 1), v[8]);
        Assert.Equal(new Vector3(11, -2, -1), v[14]);
        Assert.Equal(new Color32(0, 255, 0, 255), mesh.colors32[15]);
        Assert.Equal(new Vector3(11, 2, 1), mesh.bounds.max);
        // The triangle array has this fixed length even though only two boxes were added.
        Assert.Equal(64000 * 9 / 2, mesh.triangles.Length);

        // Cleaned and refilled: the next End shows only the new box.
        LuaManager.Instance.DoString(@"
            __cubes:Clean()
            __cubes:AddCube(CS.UnityEngine.Vector3(0, 5, 0), CS.UnityEngine.Vector3.one, CS.UnityEngine.Color32(0, 0, 255, 255))
            __cubes:End()");
        // After Clean, the single new box at (0, 5, 0) fills slots 0 to 7, and slot 8 is zero
        // again.
        Assert.Equal(new Vector3(-1, 6, 1), mesh.vertices[0]);
        Assert.Equal(Vector3.zero, mesh.vertices[8]);
        Object.Destroy(cubes.gameObject);
    }
}
