using UI.UICtrl;
using UI.UIGUpdate;
using UI.UIRes;

/// <summary>
/// The game's UI facade: IU's managers as the game's UIG* subclasses, plus the panel layers.
/// </summary>
public class GIU : IU
{
    public static new UIGameResMgr resMgr;
    public static new UIGCfgMgr cfgMgr;
    public static new UIGScreenMgr screenMgr;
    public static new UIGTweenMgr tweenMgr;
    public static UIGPanelCtrl panelCtrl;

    /// <summary>
    /// Called before the managers exist; the size is kept by UIScreenMgr's static fields.
    /// </summary>
    public static void InitScreenSize(int w, int h)
    {
        UIScreenMgr.InitScreenSize(w, h);
    }

    public static int screenWidth
    {
        get { return UIScreenMgr.m_screenW; }
    }

    public static int screenHeight
    {
        get { return UIScreenMgr.m_screenH; }
    }

    /// <summary>
    /// Creates the managers and ticks the UI timers. The roots, layers and configs are built
    /// later by each manager's Init, once Lua runs.
    /// </summary>
    public static void PreInit()
    {
        if (null != screenMgr)
            return;
        IU.resMgr = resMgr = new UIGameResMgr();
        IU.cfgMgr = cfgMgr = new UIGCfgMgr();
        IU.screenMgr = screenMgr = new UIGScreenMgr();
        IU.tweenMgr = tweenMgr = new UIGTweenMgr();
        panelCtrl = new UIGPanelCtrl();
        UIResMgr.BundleType = typeof(UIGameResBundle);
        GUpdateMgr.TryCreateGUpdateMgr();
        gUpdateMgr.StartUpdate();
        Updater.UpdaterManager.Instance.RegisterUpdater(gUpdateMgr.Update, "GIU");
        Updater.UpdaterManager.Instance.RegisterLateUpdater(gUpdateMgr.LateUpdate, "GIU");
    }
}
