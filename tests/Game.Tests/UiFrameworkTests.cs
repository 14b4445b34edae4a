/*
 * Exercises the UI framework from Lua. Each test registers a bundle whose prefab is written one
 * line per entry, either "path: component types" or "path: Component.member = value". The test
 * loads it as a panel through GIU, drives it from Lua and with mouse input, then reads results
 * back through Lua globals and the components. Ui.Start runs for every test through the
 * constructor. Ui.Errors is expected to stay empty, and its entries become the failure message.
 * Each test destroys the panels it made, so later tests in the shared Game collection do not see
 * them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class UiFrameworkTests
{
    public UiFrameworkTests(GameFixture game) { Ui.Start(game); }

    /// <summary>
    /// The root '.' is the panel and Ok sits at 300,-200. List is 200x300 with a View stretched
    /// over it, a Content pinned to the top left and one 200x100 Item template. The ScrollRect's
    /// viewport and content are wired by path, so three rows fit the view.
    /// </summary>
    const string BagPanel = @"
.: UI.MUI.MPanel
Title: UnityEngine.UI.Text UI.MUI.MText
Ok: UnityEngine.UI.Image UI.UGUI.UButton UI.MUI.MButton
Ok: UnityEngine.RectTransform.anchoredPosition = 300,-200
List: UnityEngine.UI.Image UnityEngine.UI.ScrollRect UI.MUI.MList
List/View: UnityEngine.UI.Image UI.MUI.MImage
List/View/Content: UnityEngine.RectTransform UI.MUI.MRect
List/View/Content/Item: UnityEngine.UI.Image UI.MUI.MListItem
List/View/Content/Item/Name: UnityEngine.UI.Text UI.MUI.MText
List: UnityEngine.RectTransform.sizeDelta = 200,300
List/View: UnityEngine.RectTransform.anchorMin = 0,0
List/View: UnityEngine.RectTransform.anchorMax = 1,1
List/View: UnityEngine.RectTransform.sizeDelta = 0,0
List/View/Content: UnityEngine.RectTransform.anchorMin = 0,1
List/View/Content: UnityEngine.RectTransform.pivot = 0,1
List/View/Content/Item: UnityEngine.RectTransform.sizeDelta = 200,100
List: UnityEngine.UI.ScrollRect.viewport = List/View
List: UnityEngine.UI.ScrollRect.content = List/View/Content";

    [Fact]
    public void LuaLoadsAPanelWhoseControlsTakeValuesRaiseEventsFillAListAndTween()
    {
        Ui.Bundle("ui/bag", ("BagPanel.prefab", BagPanel));
        // The panel is loaded into layer 1 and added to the controller. The list's ItemIndexChange
        // listener names each row it is handed and records its index. Setting itemNum to 20 makes
        // the list fill the rows it shows.
        LuaManager.Instance.DoString(@"
            local GIU = CS.GIU
            local Evt = CS.UI.UiEvent.UiEvtEnum
            __panel = GIU.panelCtrl:TryLoadPanel(GIU.resMgr:TryLoadPanelPrefab('ui/bag', 'BagPanel'), 1)
            GIU.panelCtrl:AddPanel(__panel)
            __title = __panel:FindChild('Title')
            __title.fontType = 'title'
            __title.text = 'Bag'
            __clicks = 0
            __panel:FindChild('Ok'):AddEventListener(Evt.Click, function(e, p) __clicks = __clicks + 1 end)
            __filled = {}
            __list = __panel:FindChild('List')
            __list:AddEventListener(Evt.ItemIndexChange, function(e, p)
                e.items[0]:FindChild('Name').text = 'item ' .. e.itemIndex
                __filled[#__filled + 1] = e.itemIndex
            end)
            __list.itemNum = 20");
        var panel = G<UI.MUI.MPanel>("__panel");
        Assert.NotNull(panel);
        // The panel hangs under layer 1's transform, and font type 'title' is expected to give
        // size 30.
        Assert.Same(GIU.panelCtrl.GetLayerTf(1), panel.transform.parent);
        Assert.Equal(30, G<UI.MUI.MText>("__title").fontSize);
        Assert.Equal("Bag", G<UI.MUI.MText>("__title").uText.text);
        Assert.True(Ui.Errors.Count == 0, string.Join("\n", Ui.Errors));

        // A click of the stand-in's mouse over the button reaches the Lua listener.
        Ui.Click(panel.FindChild("Ok"));
        // Only the first Click listener existed at this point, so one click counts 1.
        Assert.Equal(1, G<int>("__clicks"));

        // A listener that raises another event on its control still leaves a removal made later
        // in the same click until the click's listeners have all run.
        LuaManager.Instance.DoString(@"
            local Evt = CS.UI.UiEvent.UiEvtEnum
            local ok = __panel:FindChild('Ok')
            __order = ''
            local function last(e, p) __order = __order .. 'c' end
            ok:AddEventListener(Evt.ValueChange, function(e, p) __order = __order .. 'v' end)
            ok:AddEventListener(Evt.Click, function(e, p) __order = __order .. 'a' ok:DispatchEvent(Evt.ValueChange, nil, false) end)
            ok:AddEventListener(Evt.Click, function(e, p) __order = __order .. 'b' ok:RemoveEventListener(Evt.Click, last) end)
            ok:AddEventListener(Evt.Click, last)");
        // 'avbavb' traces both clicks. a logs, and its nested ValueChange dispatch logs v before b
        // runs. b removes last, and last logs nothing on either click, so no 'c' appears.
        Ui.Click(panel.FindChild("Ok"));
        Ui.Click(panel.FindChild("Ok"));
        Assert.Equal("avbavb", G<string>("__order"));
        // The counting listener added first also ran on both later clicks: 1 + 2 = 3.
        Assert.Equal(3, G<int>("__clicks"));

        // The list made a clone for each row in view (and one more) and Lua filled them.
        var list = G<UI.MUI.MList>("__list");
        // Three 100-high rows fit the 300-high view, giving 4 visible items, and only indices 0 to
        // 3 were filled. Row 2 sits 2 × 100 = 200 below the top of the top-pinned content. The
        // content is 20 rows × 100 = 2000 high.
        Assert.Equal(4, list.visibleItemNum);
        Assert.Equal("0,1,2,3", string.Join(",", G<int[]>("__filled")));
        Assert.Equal("item 2", ((UI.MUI.MText)list.GetItem(2).FindChild("Name")).text);
        Assert.Equal(-200f, list.GetItem(2).anchoredPositionY);
        Assert.Equal(2000f, list.mContent.height);

        // A tween slides the panel; a once-timer fires after its delay.
        LuaManager.Instance.DoString(@"
            local GIU = CS.GIU
            local tl = GIU.tweenMgr:CreateTween(0.2, 0, function(t, p) __tweenEnded = true end)
            local tod = GIU.tweenMgr:CreateTwObjData(__panel, CS.EEaseType.linear)
            local pro = CS.UI.UICtrl.Tween.TwProDataCtrl.CreateAnchoredPositionXTwData()
            pro:Init(tod, 'anchoredPositionX', 400)
            tod:AddTweenProData(pro)
            tl:AddObjData(tod)
            tl:Start()
            GIU.gUpdateMgr:DoOnce(0.1, function(timer, arg) __timerArg = arg end, 'fired')");
        // The tween moves the panel's anchoredPositionX to 400 over 0.2 s with a 0.1 s once-timer.
        // Three frames in, x must lie inside 50 to 350 and the timer must not have fired yet.
        Frames(3);
        Assert.InRange(panel.anchoredPositionX, 50f, 350f);
        Assert.Null(G<string>("__timerArg"));
        // Once the tween's end callback has run, x sits exactly at 400, and the 0.1 s timer has
        // already passed 'fired' as its argument.
        Assert.True(GameFixture.RunUntil(() => G<bool>("__tweenEnded"), 30) >= 0);
        Assert.Equal(400f, panel.anchoredPositionX);
        Assert.Equal("fired", G<string>("__timerArg"));

        // A loop with no period runs once a frame.
        LuaManager.Instance.DoString(@"
            __ticks = 0
            CS.GIU.gUpdateMgr:DoLoop(0, function(t, a) __ticks = __ticks + 1 if __ticks == 50 then t['repeat'] = false end end)");
        // Two frames give exactly two ticks.
        Frames(2);
        Assert.Equal(2, G<int>("__ticks"));
        // Jumping to 49 makes the next tick reach 50, where the callback sets the timer's repeat
        // field to false. The following frames must log no error.
        LuaManager.Instance.DoString("__ticks = 49");
        Frames(2);
        Assert.True(Ui.Errors.Count == 0, string.Join("\n", Ui.Errors));
        // The panel is removed from the controller, which AddPanel gave it, before its object is
        // destroyed.
        LuaManager.Instance.DoString("CS.GIU.panelCtrl:RemovePanel(__panel) CS.UnityEngine.Object.Destroy(__panel.gameObject)");
    }

    [Fact]
    public void AMenuWhoseLastRowIsNotFullShowsOneSlotPerItem()
    {
        // With m_staticNum 2 and three items, the last row is not full, yet exactly three slots
        // are shown and filled with indices 0 to 2.
        Ui.Bundle("ui/menu", ("MenuPanel.prefab", @".: UI.MUI.MPanel
Menu: UnityEngine.UI.Image UI.MUI.MMenu
Menu: UI.MUI.MMenu.m_staticNum = 2
Menu/Item: UnityEngine.UI.Image UI.MUI.MListItem
Menu/Item: UnityEngine.RectTransform.sizeDelta = 100,100"));
        LuaManager.Instance.DoString(@"
            __menu = CS.GIU.panelCtrl:TryLoadPanel(CS.GIU.resMgr:TryLoadPanelPrefab('ui/menu', 'MenuPanel'), 1):FindChild('Menu')
            __shown = {}
            __menu:AddEventListener(CS.UI.UiEvent.UiEvtEnum.ItemIndexChange, function(e, p) __shown[#__shown + 1] = e.itemIndex end)
            __menu.itemNum = 3");
        var menu = G<UI.MUI.MMenu>("__menu");
        Assert.Equal(3, menu.visibleItemNum);
        Assert.Equal("0,1,2", string.Join(",", G<int[]>("__shown")));
        // This panel was loaded but never added to the controller, so only its object is
        // destroyed.
        Object.Destroy(menu.mParentPanel.gameObject);
    }

    /// <summary>
    /// Builds one toggle's prefab lines under Tabs: placed at x, joined to the Tabs group, flagged
    /// with the lower-cased name, set on or off, and with its UToggle pointing at its own MToggle.
    /// For example, Toggle("B", 0, false) gives flag 'b', off, at 0,0, with the bool written as
    /// "False".
    /// </summary>
    static string Toggle(string name, int x, bool on) { return $@"
Tabs/{name}: UnityEngine.UI.Image UI.UGUI.UToggle UI.MUI.MToggle
Tabs/{name}: UnityEngine.RectTransform.anchoredPosition = {x},0
Tabs/{name}: UI.MUI.MToggle.m_Group = Tabs
Tabs/{name}: UI.MUI.MToggle.m_flagInGroup = {name.ToLower()}
Tabs/{name}: UI.MUI.MToggle.m_IsOn = {on}
Tabs/{name}: UI.UGUI.UToggle.m_mToggle = Tabs/{name}"; }

    [Fact]
    public void AToggleGroupKeepsTheSavedToggleOnAndSwitchesToTheClickedOneInEachCopyOfItsPanel()
    {
        // A starts on, B and C off. The same panel is loaded twice, giving two separate groups
        // with identical flags.
        Ui.Bundle("ui/tabs", ("TabPanel.prefab", ".: UI.MUI.MPanel\nTabs: UnityEngine.RectTransform UI.MUI.MToggleGroup"
            + Toggle("A", -150, true) + Toggle("B", 0, false) + Toggle("C", 150, false)));
        LuaManager.Instance.DoString(@"
            local GIU = CS.GIU
            local function open() return GIU.panelCtrl:TryLoadPanel(GIU.resMgr:TryLoadPanelPrefab('ui/tabs', 'TabPanel'), 1):FindChild('Tabs') end
            __tabs, __tabs2 = open(), open()
            __picked = {}
            __tabs:AddEventListener(CS.UI.UiEvent.UiEvtEnum.ItemIndexChange, function(e, p) __picked[#__picked + 1] = e.flag end)");
        UI.MUI.MToggleGroup tabs = G<UI.MUI.MToggleGroup>("__tabs"), tabs2 = G<UI.MUI.MToggleGroup>("__tabs2");
        // Lists the flags of the toggles that are on in a, b, c order, so "a" means A alone is on.
        string On(UI.MUI.MToggleGroup group) => string.Concat(new[] { "a", "b", "c" }.Where(f => group.GetToggleByFlag(f).isOn));
        Assert.Equal("a", On(tabs));
        tabs2.mParentPanel.anchoredPositionY = -200; // the copies side by side, so that each can be clicked

        // Each click switches only its own copy's group. Only the first copy has a listener, and
        // it records the new flag 'b' as the single change. The initial 'a' is not reported.
        Ui.Click(tabs.GetToggleByFlag("b"));
        Ui.Click(tabs2.GetToggleByFlag("c"));
        Assert.Equal("b", On(tabs));
        Assert.Equal("b", tabs.ActiveToggleFlag);
        Assert.Equal("c", On(tabs2));
        Assert.Equal(new[] { "b" }, G<string[]>("__picked"));
        Object.Destroy(tabs.mParentPanel.gameObject);
        Object.Destroy(tabs2.mParentPanel.gameObject);
    }

    [Fact]
    public void ImagesTakeTheirSkinFromTheBundleAndEveryImageOfAMissingBundleGetsTheError()
    {
        // The sprite is named after its file without extension and covers the whole 64x32 image.
        // ui/nowhere is never registered, so both images pointing there must end in LoadError, not
        // just the first one asked.
        Ui.Bundle("ui/icons", ("sword.png", Ui.Png(64, 32)));
        Ui.Bundle("ui/skins", ("SkinPanel.prefab", ".: UI.MUI.MPanel\nIcon: UnityEngine.UI.Image UI.MUI.MImage\nLost: UnityEngine.UI.Image UI.MUI.MImage\nLost2: UnityEngine.UI.Image UI.MUI.MImage"));
        LuaManager.Instance.DoString(@"
            local GIU = CS.GIU
            __skins = GIU.panelCtrl:TryLoadPanel(GIU.resMgr:TryLoadPanelPrefab('ui/skins', 'SkinPanel'), 1)
            __skins:FindChild('Icon').imgUrl = 'ui/icons/sword.png'
            __skins:FindChild('Lost').imgUrl = 'ui/nowhere/shield.png'
            __skins:FindChild('Lost2').imgUrl = 'ui/nowhere/helmet.png'");
        var panel = G<UI.MUI.MPanel>("__skins");
        var icon = (UI.MUI.MImage)panel.FindChild("Icon");
        Assert.Equal(UI.MUI.ResLoadState.LoadedSuccess, icon.loadState);
        Assert.Equal("sword", icon.sprite.name);
        Assert.Equal(new Rect(0, 0, 64, 32), icon.sprite.rect);
        Assert.Equal(UI.MUI.ResLoadState.LoadError, ((UI.MUI.MImage)panel.FindChild("Lost")).loadState);
        Assert.Equal(UI.MUI.ResLoadState.LoadError, ((UI.MUI.MImage)panel.FindChild("Lost2")).loadState);
        Object.Destroy(panel.gameObject);
    }

    [Fact]
    public void AFrameAnimationFromASpriteSheetShowsTheSheetAndStepsThroughItsFramesOnce()
    {
        // The animation must report frameNum 4 from this sheet and keep the whole 128-wide
        // texture.
        Ui.Bundle("ui/eft", ("star.4.1.100.png", Ui.Png(128, 32)));
        Ui.Bundle("ui/eftpanel", ("EftPanel.prefab", ".: UI.MUI.MPanel\nStar: UI.UGUI.FAnimation.UFAni UI.MUI.MFAni"));
        // Listeners count ItemIndexChange and ValueChange events and mark completion, before the
        // skin is set and Play(1, 0) starts it.
        LuaManager.Instance.DoString(@"
            local GIU = CS.GIU
            local Evt = CS.UI.UiEvent.UiEvtEnum
            __eftPanel = GIU.panelCtrl:TryLoadPanel(GIU.resMgr:TryLoadPanelPrefab('ui/eftpanel', 'EftPanel'), 1)
            __star = __eftPanel:FindChild('Star')
            __starFrames, __starLoops, __starDone = 0, 0, false
            __star:AddEventListener(Evt.ItemIndexChange, function() __starFrames = __starFrames + 1 end)
            __star:AddEventListener(Evt.ValueChange, function() __starLoops = __starLoops + 1 end)
            __star:AddEventListener(Evt.complete, function() __starDone = true end)
            __star.uiSkin = 'ui/eft/star.4.1.100.png'
            __star:Play(1, 0)");
        var star = G<UI.MUI.MFAni>("__star");
        Assert.Equal(4, star.fAniData.frameNum);
        Assert.Equal(128, star.texture.width);
        // Eight frames in, it is still playing and is on frame 1 or 2.
        Frames(8);
        Assert.True(star.isPlay);
        Assert.InRange(star.frameIndex, 1, 2);
        // After completion it has stopped, with one ValueChange and three or four ItemIndexChange
        // events.
        Assert.True(GameFixture.RunUntil(() => G<bool>("__starDone"), 30) >= 0);
        Assert.False(star.isPlay);
        Assert.Equal(1, G<int>("__starLoops"));
        Assert.InRange(G<int>("__starFrames"), 3, 4);
        Object.Destroy(G<UI.MUI.MPanel>("__eftPanel").gameObject);
    }

    /// <summary>
    /// Prefix addressing config 0 of the root's FNumCtrl, so each line built from it sets one field
    /// of that config.
    /// </summary>
    const string FNumCfg = ".: UI.UICtrl.FloatNum.FNumCtrl.m_fnCfgs[0].";
    /// <summary>A float panel whose FNumCtrl holds config 7: digits "n_*" drawn 30 above the point, at alpha 0.5 for 0.1 s, then raised by 20 for 0.1 s.</summary>
    const string FNumPanel = @"
.: UnityEngine.RectTransform UI.MUI.MPanel UI.UICtrl.FloatNum.FNumCtrl
Hit: UnityEngine.RectTransform UI.MUI.MFloatCon
Hit/Num: UI.UGUI.UDrawer UI.MUI.MSpritesDrawer
Hit/Num: UI.MUI.MSpritesDrawer.uiSkin = ui/fnum/n_1.png
Hit: UI.MUI.MFloatCon.m_drawer = Hit/Num
Hit: UI.MUI.MFloatCon.m_floatUi = Hit/Num
" + FNumCfg + "m_id = 7\n" + FNumCfg + "m_muiTemp = Hit\n" + FNumCfg + "m_prefix = n_\n" + FNumCfg + "m_offPos = 0,30\n"
+ FNumCfg + "m_frames[0].m_duration = 0.1\n" + FNumCfg + "m_frames[0].m_proCfgs[0].m_value = 0.5\n"
+ FNumCfg + "m_frames[1].m_duration = 0.1\n" + FNumCfg + "m_frames[1].m_proCfgs[0].m_cfgType = anchorePosY\n" + FNumCfg + "m_frames[1].m_proCfgs[0].m_value = 20";

    [Fact]
    public void AFloatingNumberPlaysTheFramesOfItsConfigAboveItsWorldPointAndIsParkedAtTheEnd()
    {
        // Digit sprites n_1 is 10 wide and n_2 is 12 wide, so '121' spans 10 + 12 + 10 = 32.
        Ui.Bundle("ui/fnum", ("n_1.png", Ui.Png(10, 20)), ("n_2.png", Ui.Png(12, 20)));
        Ui.Bundle("ui/fnumpanel", ("FNumPanel.prefab", FNumPanel));
        // A main camera is made only when none exists, and only that one is destroyed at the end.
        Camera cam = Camera.main == null ? new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>() : null;
        // Plays '121' with config 7 at a world point 10 in front of the main camera and 1 to its
        // side.
        LuaManager.Instance.DoString(@"
            local GIU = CS.GIU
            local FNumCtrl = CS.UI.UICtrl.FloatNum.FNumCtrl
            __fnPanel = GIU.panelCtrl:TryLoadFloatOrHeadInfoPanel(GIU.resMgr:TryLoadPanelPrefab('ui/fnumpanel', 'FNumPanel'))
            FNumCtrl.Init(__fnPanel)
            __fnPoint = CS.UnityEngine.Camera.main.transform:TransformPoint(CS.UnityEngine.Vector3(1, 0, 10))
            FNumCtrl.instance:Play(__fnPoint, 7, '121', false)");
        var panel = G<UI.MUI.MPanel>("__fnPanel");
        var template = UI.UICtrl.FloatNum.FNumCtrl.instance.GetFNCfg(7).muiTemp;
        // The config's template stays a direct child of the panel. After one frame, the played
        // number is the only MFloatCon that is not the template.
        Assert.Same(panel.transform, template.transform.parent);
        Frames(1);
        var hit = panel.GetComponentsInChildren<UI.MUI.MFloatCon>().Single(c => c != template);
        // The three digits side by side, at half alpha, 30 above the point's place on the screen.
        Mesh mesh = hit.drawer.uDrawer.canvasRenderer.GetMesh();
        // Three digits give 12 vertices, four per quad. The last vertex's x minus the first's is
        // the full 32-wide span.
        Assert.Equal(12, mesh.vertices.Length);
        Assert.Equal(32f, mesh.vertices[11].x - mesh.vertices[0].x);
        Assert.Equal(0.5f, hit.floatUi.alpha);
        // The expected spot is the world point's screen position raised by 30 times the canvas
        // scale factor. The number's screen position must be within one pixel of it.
        Vector2 point = (Vector2)Camera.main.WorldToScreenPoint(G<Vector3>("__fnPoint")) + new Vector2(0, 30 * hit.GetComponentInParent<Canvas>().scaleFactor);
        Vector2 onScreen = RectTransformUtility.WorldToScreenPoint(GIU.screenMgr.uiCamera, hit.transform.position);
        Assert.True(Vector2.Distance(point, onScreen) < 1f, point + " " + onScreen);
        // The first 0.1 s frame holds alpha 0.5, then the second raises the inner float UI's Y to
        // 20.
        Assert.True(GameFixture.RunUntil(() => hit.floatUi.anchoredPositionY == 20f, 8) >= 0);
        // After its last frame it is parked off screen with its alpha back.
        Assert.True(GameFixture.RunUntil(() => hit.anchoredPosition == UI.UICtrl.FloatNum.FNumCtrl.posOnStop, 8) >= 0);
        // Once parked at posOnStop, its alpha is back to 1.
        Assert.Equal(1f, hit.floatUi.alpha);
        Assert.True(Ui.Errors.Count == 0, string.Join("\n", Ui.Errors));
        Object.Destroy(panel.gameObject);
        if (cam != null) Object.Destroy(cam.gameObject);
    }

    [Fact]
    public void TheCursorShowsTheUpOrDownTextureOfItsTypeAsThePointerGoesDownAndUp()
    {
        // Both images are marked as cursor textures through their .meta text.
        Ui.Bundle("ui/cursor", ("arrow.png", Ui.Png(32, 32)), ("arrow.png.meta", "textureType: Cursor"),
            ("press.png", Ui.Png(32, 32)), ("press.png.meta", "textureType: Cursor"));
        // Registers arrow with hotspot 1,1 as the up texture and press with hotspot 4,4 as the
        // down texture, then selects that type.
        LuaManager.Instance.DoString(@"
            local mgr = CS.UI.Cursor.CursorMgr.Instance
            local V2 = CS.UnityEngine.Vector2
            mgr:SetCursorTypeID(mgr:RegisterCursorType('ui/cursor/arrow.png', V2(1, 1), 'ui/cursor/press.png', V2(4, 4)))");
        Assert.Equal("arrow", UnityEngine.Cursor.texture.name);
        // Setting isPointerDown swaps texture and hotspot at once, with no frame in between.
        LuaManager.Instance.DoString("CS.UI.Cursor.CursorMgr.Instance.isPointerDown = true");
        Assert.Equal("press", UnityEngine.Cursor.texture.name);
        Assert.Equal(new Vector2(4, 4), UnityEngine.Cursor.hotspot);
        LuaManager.Instance.DoString("CS.UI.Cursor.CursorMgr.Instance.isPointerDown = false");
        Assert.Equal("arrow", UnityEngine.Cursor.texture.name);
    }

    [Fact]
    public void AnItemDraggedWithTheMouseOntoASlotIsReceivedThereAndItsPanelIsReported()
    {
        Ui.Bundle("ui/dragdrop", ("DragPanel.prefab", @".: UI.MUI.MPanel
Item: UnityEngine.UI.Image UI.MUI.MImage
Item: UnityEngine.RectTransform.anchoredPosition = -300,0
Slot: UnityEngine.UI.Image UI.MUI.MImage
Slot: UnityEngine.RectTransform.anchoredPosition = 300,0"));
        LuaManager.Instance.DoString(@"
            local GIU = CS.GIU
            local Evt = CS.UI.UiEvent.UiEvtEnum
            __dragPanel = GIU.panelCtrl:TryLoadPanel(GIU.resMgr:TryLoadPanelPrefab('ui/dragdrop', 'DragPanel'), 1)
            __dragPanel.name = 'Bag'
            local item, slot = __dragPanel:FindChild('Item'), __dragPanel:FindChild('Slot')
            local drag = CS.UIDragMgr.Instance
            drag:AddBeginDragListener(item, function(e, p) __dragBegan = true end)
            drag:AddEndDragListener(item, function(e, p) __dragEnded = true end, function(a, panel, ui) __dropPanel = panel.name __dropOn = ui.name end)
            slot:AddEventListener(Evt.ReceiveDragFrom, function(e, p) __received = e.evtObj.name end)");
        var panel = G<UI.MUI.MPanel>("__dragPanel");
        Transform item = panel.FindChild("Item").transform, slot = panel.FindChild("Slot").transform;
        Camera ui = GIU.screenMgr.uiCamera;
        // The item's and slot's screen points come through the UI camera. The mouse is placed over
        // the item for a frame before the button goes down.
        Vector2 from = RectTransformUtility.WorldToScreenPoint(ui, item.position), to = RectTransformUtility.WorldToScreenPoint(ui, slot.position);
        EngineHost.SetMousePosition(from);
        Frames(1);
        EngineHost.SetMouseButton(0, true);
        // The mouse moves to the slot in five equal steps, one per frame.
        for (int i = 1; i <= 5; i++)
        {
            Frames(1);
            EngineHost.SetMousePosition(Vector2.Lerp(from, to, i / 5f));
        }
        Frames(1);
        Assert.True(G<bool>("__dragBegan"), string.Join("\n", Ui.Errors));
        // While dragging, a transform named Item sits under layer 3's transform.
        Assert.Contains(GIU.panelCtrl.GetLayerTf(3).Cast<Transform>(), t => t.name == "Item");
        // On release, the end listener runs and the slot gets ReceiveDragFrom with the item as
        // evtObj. The drop callback reports the slot and its panel named 'Bag', and layer 3 no
        // longer holds Item.
        EngineHost.SetMouseButton(0, false);
        Frames(2);
        Assert.True(G<bool>("__dragEnded"));
        Assert.Equal("Item", G<string>("__received"));
        Assert.Equal("Slot", G<string>("__dropOn"));
        Assert.Equal("Bag", G<string>("__dropPanel"));
        Assert.DoesNotContain(GIU.panelCtrl.GetLayerTf(3).Cast<Transform>(), t => t.name == "Item");
        Object.Destroy(panel.gameObject);
    }
}
