/*
 * Holds one static instance of each of a set of UI configuration, tween, event, resource and
 * dynamic-draw types, all created by field initializers. The class has no members besides these
 * fields, so the objects are built when the runtime performs the class's static initialization,
 * which happens no later than the first access to one of them.
 */
using UnityEngine;

public class IOSCodeClip
{

    static UI.UGUI.DrawerData drawerData = new UI.UGUI.DrawerData();
    static UI.UGUI.DrawerItem drawerItem = new UI.UGUI.DrawerItem();
    /// <summary>
    /// Every listed member is set explicitly: the reference members to null, the numeric members to
    /// 0 and offPos to Vector3.zero; members not listed keep their declared defaults.
    /// </summary>
    static UI.UGUI.TextImageCfgData textImageCfgData = new UI.UGUI.TextImageCfgData()
    {
        id = null,
        textureUrl = null,
        imgName = null,
        spriteData = null,
        aniName = null,
        aniUrl = null,
        size = 0,
        width = 0,
        offPos = Vector3.zero,
        offX = 0,
        offY = 0,
    };

    /// <summary>
    /// Configuration data types from UI.UiCfg, each created once through its parameterless
    /// constructor.
    /// </summary>
    static UI.UiCfg.ButtonCfgData buttonCfgData = new UI.UiCfg.ButtonCfgData();
    static UI.UiCfg.CfgDataBase cfgDataBase = new UI.UiCfg.CfgDataBase();
    static UI.UiCfg.CompCfgData compCfgData = new UI.UiCfg.CompCfgData();
    static UI.UiCfg.FontCfgData fontCfgData = new UI.UiCfg.FontCfgData();
    static UI.UiCfg.ImageCfgData imageCfgData = new UI.UiCfg.ImageCfgData();
    static UI.UiCfg.InputFieldCfgData inputFieldCfgData = new UI.UiCfg.InputFieldCfgData();
    static UI.UiCfg.ListCfgData listCfgData = new UI.UiCfg.ListCfgData();
    static UI.UiCfg.PanelCfgData panelCfgData = new UI.UiCfg.PanelCfgData();
    static UI.UiCfg.RectCfgData rectCfgData = new UI.UiCfg.RectCfgData();
    static UI.UiCfg.ScrollbarCfgData scrollbarCfgData = new UI.UiCfg.ScrollbarCfgData();
    static UI.UiCfg.ScrollviewCfgData scrollviewCfgData = new UI.UiCfg.ScrollviewCfgData();
    static UI.UiCfg.SelectableCfgData selectableCfgData = new UI.UiCfg.SelectableCfgData();
    static UI.UiCfg.SliderCfgData sliderCfgData = new UI.UiCfg.SliderCfgData();
    static UI.UiCfg.ToggleCfgData toggleCfgData = new UI.UiCfg.ToggleCfgData();
    static UI.UiCfg.UiCfgData uiCfgData = new UI.UiCfg.UiCfgData();

    /// <summary>
    /// The FloatNum item and the UI.UICtrl.Tween types, each created once with no arguments.
    /// </summary>
    static UI.UICtrl.FloatNum.FNumItem fNumItem = new UI.UICtrl.FloatNum.FNumItem();
    static UI.UICtrl.Tween.TweenLine tweenLine = new UI.UICtrl.Tween.TweenLine();
    static UI.UICtrl.Tween.TweenLite tweenLite = new UI.UICtrl.Tween.TweenLite();
    static UI.UICtrl.Tween.TweenObjData tweenObjData = new UI.UICtrl.Tween.TweenObjData();
    static UI.UICtrl.Tween.TweenObjIndData tweenObjIndData = new UI.UICtrl.Tween.TweenObjIndData();
    static UI.UICtrl.Tween.TwProDataBase twProDataBase = new UI.UICtrl.Tween.TwProDataBase();
    static UI.UICtrl.Tween.FloatTwProData floatTwProData = new UI.UICtrl.Tween.FloatTwProData();
    static UI.UICtrl.Tween.Vector2TwProData vector2TwProData = new UI.UICtrl.Tween.Vector2TwProData();
    static UI.UICtrl.Tween.TweenProData tweenProData = new UI.UICtrl.Tween.TweenProData();
    /// <summary>
    /// Event data types from UI.UiEvent, created the same way.
    /// </summary>
    static UI.UiEvent.UiEvtDataBase uiEvtDataBase = new UI.UiEvent.UiEvtDataBase();
    static UI.UiEvent.UiItemEvtData uiItemEvtData = new UI.UiEvent.UiItemEvtData();
    static UI.UiEvent.UiLinkEvtData uiLinkEvtData = new UI.UiEvent.UiLinkEvtData();
    static UI.UiEvent.UiToggleEvtData uiToggleEvtData = new UI.UiEvent.UiToggleEvtData();

    /// <summary>
    /// UIResBundle is built through its parameterless constructor, while ResData and SpriteData use
    /// a three-argument constructor with every argument null.
    /// </summary>
    static UI.UIRes.UIResBundle uIResBundle = new UI.UIRes.UIResBundle();
    static UI.UIRes.ResData resData = new UI.UIRes.ResData(null, null, null);
    static UI.UIRes.SpriteData spriteData = new UI.UIRes.SpriteData(null, null, null);

    /// <summary>
    /// Item types from UI.DynDraw, from the base item classes to the concrete image, effect and
    /// text items, each created once with no arguments.
    /// </summary>
    static UI.DynDraw.DynItemBase dynItemBase = new UI.DynDraw.DynItemBase();
    static UI.DynDraw.DynDwItemBase dynDwItemBase = new UI.DynDraw.DynDwItemBase();
    static UI.DynDraw.DynUiItemBase dynUiItemBase = new UI.DynDraw.DynUiItemBase();
    static UI.DynDraw.DynEftDwItem dynEftDwItem = new UI.DynDraw.DynEftDwItem();
    static UI.DynDraw.DynImg9PDwItem dynImg9PDwItem = new UI.DynDraw.DynImg9PDwItem();
    static UI.DynDraw.DynImg9PUiItem dynImg9PUiItem = new UI.DynDraw.DynImg9PUiItem();
    static UI.DynDraw.DynImgDwItem dynImgDwItem = new UI.DynDraw.DynImgDwItem();
    static UI.DynDraw.DynImgUiItem dynImgUiItem = new UI.DynDraw.DynImgUiItem();
    static UI.DynDraw.DynTxtUiItem dynTxtUiItem = new UI.DynDraw.DynTxtUiItem();
}
