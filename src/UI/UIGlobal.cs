/*
 * Collects the UI framework's shared delegates and enums, grouped into namespaces by subsystem:
 * tweens, UI type tags, resource loading state, float-number property animation, object pooling,
 * easing, logging, atlas and texture settings, and UI events. The three tween callback delegates
 * are declared outside any namespace, so code can use them without a using directive. Several
 * enums end with a maxnum member whose value equals the number of members before it, so arrays can
 * be sized or loops bounded by that value.
 */
#region usings
using System;
using UnityEngine;
using UI;
#endregion

#region TweenCallBack
/// <summary>
/// 缓动回调
/// </summary>
public delegate void TweenCallBack(UI.UICtrl.Tween.TweenLite tl, object attachParam);
/// <summary>
/// 带数据源的缓动回调
/// </summary>
public delegate void TweenObjCallBack(UI.UICtrl.Tween.TweenLite tl, UI.UICtrl.Tween.TweenObjData tod, object attachParam);
/// <summary>
/// Returns a value of type T read from a tween property data object. The caller picks T.
/// </summary>
public delegate T TweenProGetFunc<T>(UI.UICtrl.Tween.TwProDataBase proData);
#endregion

namespace UI
{
    #region only interface
    /// <summary>
    /// Because T must be IComparable, callers can order items by calling CompareTo on the flags
    /// that GetCompareFlag returns.
    /// </summary>
    public interface IListCompareData<T> where T : System.IComparable
    {
        T GetCompareFlag();
    }
    #endregion

    #region UiTypeEnmu
    /// <summary>
    /// UI的类型，用来找出具体类型的控件。
    /// 在每个控件的构造函数里面设置。
    /// </summary>
    public enum UiTypeEnmu
    {
        none,           //MUIComponent未设置
        text,
        rawimage,
        image,
        button,
        toggle,
        togglegroup,
        scrollbar,
        slider,
        inputfield,
        richtext,
        fani,
        camera,
        canvas,
        panel,
        mlayer,
        con,
        graphiccon,
        fscon,
        fs9gcon,
        maskcon,
        rect,
        menu,
        scrollview,
        list,
        listItem,
        drawer,
        spritesdrawer,
        numberdrawer,
        renderdrawer,
        drawergroup,
        mmodelcon,
        particlecon,
        canvascon,
        mrendercon,
        paneltab,
        floatcon,
        /// <summary>
        /// MVideoPlayer stores this member's value, 37, as its type tag. Members have implicit
        /// sequential values, so adding a member anywhere but directly before maxnum shifts the int
        /// value of every member after it.
        /// </summary>
        videoplayer,

        /// <summary>
        /// With 38 members before it, maxnum comes to 38.
        /// </summary>
        maxnum, //最大数量，用来记录枚举的数量
    }
    #endregion
}

#region UI.MUI

namespace UI.MUI
{
    #region 资源加载状态
    public enum ResLoadState
    {
        /// <summary>
        /// Zero is the default value of the enum, so a field of this type that was never assigned
        /// reads as Empty.
        /// </summary>
        Empty = 0,
        Loading,
        LoadedSuccess,
        LoadError,
    }
    #endregion
}
#endregion

#region UI.UICtrl.FloatNum
namespace UI.UICtrl.FloatNum
{
    #region FNProCfgType
    /// <summary>
    /// 播放属性动画的类型
    /// </summary>
    public enum FNProCfgType
    {
        alpha,
        anchorePosX,
        anchorePosY,
        scaleXYZ,

        /// <summary>
        /// Equals 4, the number of animatable property types listed above.
        /// </summary>
        maxnum,
    }
    /// <summary>
    /// Applies one property config to a UI element.
    /// </summary>
    public delegate void RefreshUiProValueFunc(MUI.MUIBase ui, FNumProCfg pc);
    #endregion
}
#endregion

#region UI.UICtrl.ObjPool
namespace UI.UICtrl.ObjPool
{
    /// <summary>
    /// 可以被PoolMgr来管理的对象
    /// </summary>
    public interface IRecyclable
    {
        #region Content
        /// <summary>
        /// 重置数据，恢复默认状态
        /// </summary>
        void ResetData();
        /// <summary>
        /// 当超出回收对象的容量后无法回收对象时，执行该方法。
        /// </summary>
        void GiveUp();
        #endregion
    }
}
#endregion

#region Transition
namespace UI.UICtrl.Tween
{
    #region TweenLite
    /// <summary>
    /// 缓动类型
    /// </summary>
    public enum EEaseType
    {
        /// <summary>
        /// Values are given explicitly, so reordering or inserting members does not change any
        /// stored ints.
        /// </summary>
        easeInQuad = 0,
        easeOutQuad = 1,
        easeInOutQuad = 2,
        easeInCubic = 3,
        easeOutCubic = 4,
        easeInOutCubic = 5,
        easeInQuart = 6,
        easeOutQuart = 7,
        easeInOutQuart = 8,
        easeInQuint = 9,
        easeOutQuint = 10,
        easeInOutQuint = 11,
        easeInSine = 12,
        easeOutSine = 13,
        easeInOutSine = 14,
        easeInExpo = 15,
        easeOutExpo = 16,
        easeInOutExpo = 17,
        easeInCirc = 18,
        easeOutCirc = 19,
        easeInOutCirc = 20,
        linear = 21,
        spring = 22,
        easeInBounce = 23,
        easeOutBounce = 24,
        easeInOutBounce = 25,
        easeInBack = 26,
        easeOutBack = 27,
        easeInOutBack = 28,
        easeInElastic = 29,
        easeOutElastic = 30,
        easeInOutElastic = 31,
    }
    #endregion
}
#endregion

#region UI.UILog
namespace UI.UILog
{
    /// <summary>
    /// 自定义的打印回调
    /// </summary>
    public delegate void Log(string str);
}
#endregion

#region UI.UIRes
namespace UI.UIRes
{
    #region EAtlasAlpha
    public enum EAtlasAlpha
    {
        All1,	//全都不透明
        All1or0,  //每个像素要么不透明要么透明
        Alpha,  //包含半透明像素
    }
    #endregion

    #region ResLoadedCallback
    /// <summary>
    /// 普通AssetBundle加载回调
    /// </summary>
    public delegate void ResLoadedCallback();

    /// <summary>
    /// AssetBundle加载失败的情况
    /// </summary>
    public delegate void ResLoadedErrorCallback();
    #endregion

    #region UnLoadResourceFunc

    /// <summary>
    /// 卸载资源的操作
    /// </summary>
    /// <param name="path">卸载的路径</param>
    public delegate void UnLoadResourceFunc(string path);
    #endregion

    #region texture compress
    //同一个texture最好用同一个档位
    /// <summary>
    /// 档位选择，用在texture上
    /// </summary>
    public enum TextureCompressQuality
    {
        low,
        middle,
        high,
    }
    /// <summary>
    /// 压缩格式，用在texture上
    /// </summary>
    public enum TextureCompressFormat
    {
        /// <summary>
        /// Values are explicit and not contiguous, and two are negative. Casting an arbitrary int
        /// to this type can therefore give a value that matches no member.
        /// </summary>
        RGBA32        = 4,
        RGB24         = 3,
        ETC1          = 34,
        ETC1PlusAlpha = -8,
        PVRTC4        = 33,
        PVRTCPlusAlpha = -16,
    }

    #endregion
}
#endregion

#region take event
namespace UI.UiEvent
{
    #region UiEvtCallBack
    /// <summary>
    /// Every UI event handler receives the event data and the attachParam that was supplied with
    /// the handler.
    /// </summary>
    public delegate void UiEvtCallBack(UiEvtDataBase uiEvtData, object attachParam);
    #endregion
    #region UiEvtEnum
    /// <summary>
    /// 定义ui事件的枚举
    /// </summary>
    public enum UiEvtEnum
    {
        /// <summary>
        /// Has value 0, so it is the default for an unassigned field of this type.
        /// </summary>
        None,               //默认不响应任何ui事件
        Click,              //点击
        MouseIn,            //鼠标进来（有些手机不支持这种事件）
        MouseOut,           //鼠标出去
        PointerDown,        //按下（这些个pointer都是不区分桌面和手机的）
        PointerUp,          //弹起

        ItemNumChange,      //value改变 第2个参数是“desNum”
        ItemIndexChange,    //当前选择的items改变派发。例如InputField编辑完成。例如scroll滚动完成停止。
        ItemClick,          //在list或其他类似容器里比如tabbar，如果某一项被点击，则派发事件，排在ValueChange之前（大多数情况下点击一项是会改变数值的）。
        ValueChange,        //数值改变
        link,               //带有a标签的text

        complete,           //播完
        BeginDrag,          //开始拖拽
        Drag,               //拖拽中
        EndDrag,            //结束拖拽
        ReceiveDragFrom,    //拖拽到目标控件上时，目标控件收到的事件

        StateChange,        //状态改变
        LongPress,          //长按

        GetFocused,
        LossFocused,
    }
    #endregion
}
#endregion
