using UnityEngine;
using UI;
using UI.UIRes;
using UI.UiCfg;
using UI.UICtrl;
using UI.UICtrl.Tween;
using UI.UIGUpdate;
using UI.UiEvent;

/// <summary>
/// Static facade of the UI framework: the shared managers every control reaches through. The game
/// (GIU : IU) fills them with its own subclasses at start.
/// </summary>
public class IU
{
    protected IU() { }

    /// <summary>
    /// The four managers the game specialises are set by GIU.PreInit.
    /// </summary>
    public static UIResMgr resMgr;
    public static UiCfgMgr cfgMgr;
    public static UIScreenMgr screenMgr;
    public static TweenMgr tweenMgr;
    /// <summary>
    /// Null until GUpdateMgr.TryCreateGUpdateMgr; its owner must call StartUpdate, Update and LateUpdate.
    /// </summary>
    public static GUpdateMgr gUpdateMgr;
    public static MatCtrl matCtrl = new MatCtrl();
    public static UiEventCtrl uiEvtCtrl = new UiEventCtrl();
    public static UIUtil uiUtil = new UIUtil();

    /// <summary>
    /// Clock of timers, tweens and frame animations, in seconds.
    /// </summary>
    public static float gameTime { get { return Time.time; } }

    public static void Log(string str)
    {
        UI.UILog.UILog.Log(str);
    }
}
