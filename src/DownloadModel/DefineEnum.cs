/*
 * Declares the shared enums, delegates and small interfaces that the rest of the program uses.
 * These cover logic message IDs, path-search and batch states, character and data-table
 * identifiers, startup mark points, story script commands, voice events, debug views and xLua
 * binding hooks. The file holds no state and no logic of its own. Most enums rely on implicit
 * numbering from zero, so inserting a member shifts every later value. Enums with explicit numbers
 * keep their values when members are reordered.
 */
using UnityEngine;
using Object = UnityEngine.Object;

// ELogicalMessageType msg后缀代表消息发送者为主界面按钮，其他则代表消息接受者
public enum ELogicalMessageType
{
    /// <summary>
    /// Pinned to 0, so every later message takes the previous value plus one; adding a message
    /// anywhere but just before Count renumbers all messages after it.
    /// </summary>
    SYSTEM = 0,
    SceneLevelIDChange,
    SceneLoadBegin,
    SceneLoadEnd,
    SceneSwitchEnd,

    //////////////////////////////////////////////////////////////////////////
    RequestSceneLoad,
    LoadEndSceneName,
    RequestEnterGame,

    InitBaseUIEnd,
    GameEntryEnd,

    UiScreenSizeChange,

    AutoMoveStartMove,		//开始移动
    AutoMoveStop,			//移动停止

    MapDrawStateChange,     //地图展开状态切换

    LockTarget,             //锁定对象
    UnlockTarget,           //解除锁定
    RemoveObject,           //从场景中移除对象
    ReleaseObject,          //从场景中移除对象并释放所有资源
    ObjectDie,              //对象死亡

    StarCD,
    RecvPing,

    // 鼠标事件
    SceneLeftMouseDown,     // 左键按下
    SceneLeftMouseUp,       // 左键抬起

    // 鼠标触碰事件
    MouseOverObject,        // 鼠标放置在对象上
    ClickObject,            // 点击对象
    DoubleClickFloor,        // 双击地板

    Talk_ToNpc,             // 收到Go_To_Talk_NPC事件
    Collect_Object,         // 点击采集物
    Transport_Object,       // 点击传送物

    CreateSceneObject,      // 创建场景对象
    CreateNPCOrMonster,		// 创建NPC或怪物
    Create_Item,			// 创建大包
    CreatePlayer,           // 创建自己


    // 剧情相关
    StoryCreateEventTrriger,     // 创建一个监听任务进度的触发器
    StoryCompleteTaskTouch,
    StoryForceStop,              // 强制让剧情停下
    StoryGetDialogue,            // 获取剧情对话本地数据
    StoryDialogueData,           // 传入剧情对话数据
    StoryShowUI,                 // 剧情打开UI界面结束
    StoryPlayerTransfer,         // 剧情人物传送
    StoryJumpCmd,
    StoryWaitEvent,              // 剧情等待事件
    StoryShield,                 // 是否屏蔽UI
    StorySound,                  // 播放声音
    StoryAutoTask,               // 设置自动任务
    StoryBubble,                 // 创建述情泡泡

    StoryCmdExe,
    StoryEffect,                 // 播放特效

    StoryStart,                  // 启动剧情
    StoryPause,                  // 暂停剧情
    StoryContinue,                // 继续剧情
    StoryStop,                   // 停止剧情

    MainCameraChange,

    //自主寻路
    StartSelfMove,
    StartHorseMove,
    StartSpriteMove,

    StopSelfMove,
    SetSelfForward,
    SlipSelfTo,              //传入SlipOffsetData

    StarMoveEvent,          //移动事件（知识点集结攻击主城）

    TeleportHorseTo,
    TeleportSpriteTo,

    // 语音识别
    VoiceRecognizer,            // 语音
    OnVoiceRecognizeBegin,      // 语音识别开始
    OnVoiceRecognizeEnd,        // 语音识别结束
    OnVoiceRecognizeRztEnd,     // 语音识别结果
    OnVoiceRecognizeError,      // 语音识别出错
    VoiceUploadSuccess,         //上传音频（ogg,mp3到服务器）成功，用于上传端获取音频路径
    OnVoiceDownloadProgress,    // 下载进度

    // 平台相关
    PhoneStateChange,
    GameSDK,
    OnApplicationPause,     // 暂停游戏
    DownloadAPK,
    QuiteAccount,
    KeyboardEvent,          // 键盘事件(android的内嵌广告按下后退键关闭广告使用地)

    GameGC,
    LowMemory,
    NormlMemory,

    BlockDataReady,

    LoadingShow,
    LoadingHide,
    LoadingProgressText, // 更新text进度
    LoadingProgressValue, // 更新进度值进度

    Profiler_Start,
    Profiler_Stop,
    /// <summary>
    /// Because numbering is implicit from SYSTEM = 0, Count equals the number of messages declared
    /// above it. It can therefore bound a loop or size a per-message table, provided it stays last.
    /// </summary>
    Count
};

public enum ResloadBatchDataState
{
    /// <summary>
    /// Being 0, running is what default(ResloadBatchDataState) and an unassigned field hold, not
    /// none.
    /// </summary>
    running = 0,
    waitToClear,
    none,
}

//////////////////////////////////////////////////////////////////////////
//寻路相关
public enum SearchPathDataState
{
    /// <summary>
    /// Zero makes none the default, so a freshly created or zeroed search state starts as not
    /// initialized.
    /// </summary>
    none = 0,                               // no init
    wait = 1,                               // wait
    running = 2,                            // running
    stoped = 3,                             // has stoped
}

public enum EType
{
    publicCity = 0,
    Battle = 1,
    GroundBattle = 2,
}

public enum EhurtPointType
{
    normal = 0,
    useMountID = 1,
    CapsuleCollider = 2,
    Annular = 3,       //圆环状区域
}

/// <summary>
/// Kind of move sent with StarMoveEvent (LogicSourceNotifyData1.type).
/// </summary>
public enum EActionType
{
    ActSubChangeHigh,       // jump or slide that changes height
}

public enum EGender
{
    /// <summary>
    /// Numbering starts at 1, so default(EGender), which is 0, matches no named gender and can mark
    /// an unset value.
    /// </summary>
    Male = 1,             // male
    Female = 2,           // female
};

public enum ERace
{
    /// <summary>
    /// As with EGender, values start at 1, leaving 0 outside every named race.
    /// </summary>
    YeManRen = 1,         // 野蛮人
    ShengQiShi = 2,       // 圣骑士
    FaShi = 3,            // 法师
    LieMoRen = 4,         // 猎魔人
}


public enum EDatableType
{
    /// <summary>
    /// -1 lies outside the 0-based table range, so None can never collide with a real table index.
    /// </summary>
    None = -1,

    CameraTrriger = 0,      //摄像机的触发器trigger
    CreatureNpc = 1,        //NPC生物表
    CreatureRole = 2,       //角色生物表
    JumpPointTrriger = 3,   //跳点（触发）
    LevelMap = 4,           // 地图ID
    LevelShadow = 5,        //地图对应的阴影
    LevelTransport = 6,     //传送点
    NpcannularData = 7,      //NPC头顶显示环
    SceneEvectTrriger = 8,  //场景反应区域 触发器
    SlipHandOffSet = 9,     //跳跃点跳跃点墙外扩的偏移量
    SlipPointTrriger = 10,  //跳跃点（替代方案）

    /// <summary>
    /// Implicitly 11, one past SlipPointTrriger = 10, so it counts the real tables 0 through 10 and
    /// excludes None.
    /// </summary>
    Count
};

public enum EPartNames
{
    Part_toukui = 0,//头部
    Part_jianjia = 1,//身体
    Part_wuqi = 2,//左手
    Part_shenti = 3,
    Part_chibang = 4,
    Part_cloak = 5,       //披风
    /// <summary>
    /// Written out as 6 rather than left implicit, so it must be raised by hand if a part is added
    /// after Part_cloak = 5.
    /// </summary>
    count = 6
};

public enum StandardMaterialBlendMode
{
    Opaque,
    Cutout,
    Fade,
    FadeMinus,
    Transparent
}

//加载人物模型的委托

public delegate void BuffTextureComplete(BuffTextureObject data);

public delegate void OnAdditiveSceneUnLoadEnd();

// general

//////////////////////////////////////////////////////////////////////////
//寻路相关
public delegate void SearchPathCallBack(bool isSucc, System.Collections.Generic.List<Vector3> path, System.Collections.Generic.List<Vector3> transportPath, SearchPathItem data);
//寻路回调

namespace DownloadModel
{
    public delegate void DownloadBatchSuccess();
    public delegate void DownloadBatchError(string errorInfo);
    public delegate void DownloadBatchParser(string name, Memory.MemoryBuffer buffer, object param);
    /// <summary>
    /// Reports progress as an integer count against total; for example, 3 and 8 mean three of eight
    /// batch items are finished.
    /// </summary>
    public delegate void DownloadBatchProgress(int progress, int total);
}

//////////////////////////////////////////////////////////////////////////
namespace MonoDispatch
{
    public delegate void SpawnObjectRequested(string fileName, Object go, object param);
}

namespace GameEntry.SY
{
    public enum MarkPointType
    {
        /// <summary>
        /// Mark points are spaced in steps of 10 from 100, which leaves room to insert intermediate
        /// steps without renumbering.
        /// </summary>
        UnityInitSuccess = 100,

        BasicModuleInitSuccess = 110,

        UIManagerInitSuccess = 120,

        UITipsShow = 130,
        InitUIDownloaded = 140,
        UIInitSuccess = 150,

        ServerConfigStartDownload = 160,
        ServerConfigDownloaded = 170,
        VersionFileStart = 180,
        VersionFileDownloaded = 190,
        ResourceServerListStart = 200,
        ResourceServerListEnd = 210,

        FirstBatchStart = 220,
        FirstBatchDownloaded = 230,

        StartLogicInit = 240,
        StartInitScript = 250,
        StartInitLoginManager = 260,
        SDKServerLisgInit = 270,
        SDKServerListShow = 280,
        SDKLoginSuccess = 290,
        RequestLogin = 300,
        LoginSuccess = 310,
        ShowCreateRoleView = 320,
        RequstCreateRole = 330,
        CreateRoleSuccess = 340,
        /// <summary>
        /// Its value of 355 sorts between StartSecondDownload (350) and SecondDownloadCompleted
        /// (360) when ordered by number, although it is declared before both.
        /// </summary>
        ClickEnterGame = 355,
        StartSecondDownload = 350,
        SecondDownloadCompleted = 360,
        RequstEnterGame = 370,
        EnterGameSuccess = 380,
        EnterGameSuccessFinish = 390,
        FirstSceneLoaded = 400
    }

    public delegate void ResDownloadSingleSuccess(object param, string name);
    public delegate void ResDownloadBatchSuccess(object param);
    public delegate void ResDownloadBatchProgress(object param, float progress);
    public delegate void ResDownloadBatchError(object param, string errorInfo);
}

//#########################################################################################
public interface IDataTableBase
{
    /// <summary>
    /// Implementers report which EDatableType they hold. This lets callers branch on the table kind
    /// without knowing the concrete class.
    /// </summary>
    EDatableType EDatableType { get; }
}
//#########################################################################################
public delegate void ReceiveMessageCallBack(byte bPackGroup);

namespace StoryEditor
{
    public enum EScriptType
    {
        /// <summary>
        /// Every command has an explicit value, so reordering or regrouping the members below keeps
        /// each command's number unchanged.
        /// </summary>
        None = 0,

        // 摄像头
        CameraControl = 1,  // 操作摄像机
        CameraReset = 2,  // 重置摄像机
        CameraLockAngle = 3,  // 锁定摄像机俯仰角
        CameraShaker = 4,  // 震动摄像机

        // 模型
        ModelCreate = 5,  // 创建场景物件
        ModelAction = 6,  // 控制场景模型释放技能
        ModelMove = 7,  // 控制场景模型移动
        ModelDestory = 8,  // 删除场景物件
        ModelEffect = 9,  // 场景物件挂特效
        ModelBubble = 10,  // 控制场景物件述情泡泡
        ModelTween = 11, // 控制场景物件坐标
        ModelJump = 12, // 跳转到指定节点 
        PlayEffect = 13, // 播放特效
        PlayLineEffect = 14, // 播放连线特效

        // 角色
        PlayerMove = 15,  // 控制角色移动
        PlayerAction = 16,  // 控制释放技能
        PlayerLockAction = 17,  // 锁定动作
        PlayerAutoTask = 18,  // 自动做任务
        PlayerAspect = 19,  // 控制角色朝向
        PlayerClick = 20,  // 点击角色
        PlayerTransfer = 21,  // 传送角色到指定场景

        // UI
        Dialogue = 22,  // 对话框
        BossCome = 23,  // 演出动画
        Eye = 24,   // 关闭或放开执行层

        //流程
        Jump = 25,  // 跳转到指定节点 
        WaitEvent = 26,  // 等待指定事件结束

        // UI
        Shield = 27,  // 隐藏主界面UI
        Sound = 28,  // 播放声音
    }

    public enum EDialogueType
    {
        BarrageStory = 0, // 弹幕式剧情
        TextStory = 1, // 对话文本
    }

    public enum ETrrigerType
    {
        Box = 0, //体积触发器为盒子
        Sphere = 1, //体积触发器为球体
    }

    public enum EStoryModelType
    {
        Model = 0,
        Effect = 1,
    }

    public enum EEyeType
    {
        Open = 0,
        Close = 1,
    }
}

public enum ECursorLevel
{
    None = 0,
    UI,
    SceneObject,
    Scene,
    Empty,
}

namespace Automation
{
    /// <summary>
    /// Reports whether the run succeeded, plus an object array of extra values whose layout is up
    /// to each caller.
    /// </summary>
    public delegate void StopCallBack(bool isSuccess, object[] parma);
}

namespace Voice
{
    public enum VoiceInfoType
    {
        /// <summary>
        /// Explicit values from 0 to 7 tie each recorder event to a fixed number, independent of
        /// declaration order.
        /// </summary>
        OnInitSuccess = 0,     // 录音机初始化成功
        OnInitFail = 1,     // 录音机初始化失败
        OnBeginOfSpeech = 2,     // 开始录音
        OnEndOfSpeech = 3,     // 结束录音
        OnError = 4,     // 录音出错
        OnResult = 5,     // 录音结果
        OnVolumeChanged = 6,     // 音量发生了变化
        OnVoicePermissionsDenied = 7,     // 录音未授权
    }

}

public delegate void SceneEventTriggerNotifyCallback(LogicObjectBase ob, ESceneEventState state, object attachObject);

public enum ESceneEventState
{
    /// <summary>
    /// Implicitly 0, with LEAVE as 1. SceneEventTriggerNotifyCallback passes one of these along
    /// with the object and an attached payload.
    /// </summary>
    ENTER,
    LEAVE
}

namespace DebugUI
{
    public enum ViewType
    {
        Log,
        Profiler
    }

    public enum ProfilerType
    {
        /// <summary>
        /// -1 keeps None outside the indexed range, so the real views run from 0 (LuaMemory)
        /// upward.
        /// </summary>
        None = -1,
        LuaMemory,          // Lua内存
        LuaRunTime,         // Lua运行时间
        Resource,           // 资源状态
        Download,           // 下载状态
        MonoPool,           // MonoPool信息
        Net,                // 网络信息
        Memory,             // 付内存信息
        /// <summary>
        /// Implicitly 7, equal to the number of real profiler views from LuaMemory to Memory, with
        /// None excluded.
        /// </summary>
        Count
    }

    public delegate void OnFPSChanged(int fps);
    /// <summary>
    /// Returns one string and writes a second value back through the ref parameter, so the caller
    /// gets two results from one call.
    /// </summary>
    public delegate string GetLuaMemory(ref string maxMemory);      // 获取内存镜像
    public delegate string GetLuaSnapshot(int count);
    public delegate string RecordSnapShot(int count);
    public delegate void StartLuaSnapShot();
    public delegate void StopLuaSnapShot();
}

public delegate void SetAdditiveSceneData(GameObject go, string assetPath, string sceneAssetName, string sceneBaseName);
public delegate void SetSceneMonoData(GameObject go, string assetPath, float visionField, string[] monoAssets, Vector3[] monoPostion);
public delegate void LoadSceneByAssetPath(string sceneAssetPath);


namespace Algorithm
{
    public interface IBFSNode
    {
        bool isVisit { get; }
    }
}

namespace XLua
{
    /// <summary>
    /// 用以标识生成代码
    /// No：所有时候都不生成（只用来调用非public接口）
    /// GCOptimize：结合RawObject，可以减少api调用过程中的gc alloc
    ///    使用GCOptimize必须确保参数或者返回值有用到，编译器才会产生引用到代码
    /// </summary>
	public enum GenFlag {No, [System.Obsolete("use GCOptimizeAttribute instead")] GCOptimize}

    public enum LazyMemberTypes
    {
        Method,
        FieldGet,
        FieldSet,
        PropertyGet,
        PropertySet,
        Event,
    }

    /// <summary>
    /// 用于gcoptimize为true的类
    /// 由代码生成放到userdata的c#对象的继承接口，比如Vector3，假设生成代码，则lua table传到c#，不会再产生Vector3对象
    /// 参考测试用例Assets/XLua/Tutorial/GetSet.cs的WithOperator接口和ReverseWithOperator接口，以及相关注释
    /// </summary>
    public interface RawObject
    {
        object Target { get; }
    }

	/// <summary>
	/// With [Flags], members are meant to be combined bitwise. Default = 0 means no option is set,
	/// and PackAsTable occupies bit value 1.
	/// </summary>
	[System.Flags]
	public enum OptimizeFlag
	{
		Default = 0,
		PackAsTable = 1,
	}

    /// <summary>
    /// L is the native Lua state pointer and idx a stack slot. ObjectCast converts that slot into a
    /// C# object, with target passed alongside, while ObjectCheck only tests the slot.
    /// </summary>
    public delegate object ObjectCast(System.IntPtr L, int idx, object target);
    public delegate bool ObjectCheck(System.IntPtr L, int idx);
}

namespace XLua.LuaDLL
{
    /// <summary>
    /// Follows the Lua C-function convention: it receives the state pointer and returns how many
    /// results it pushed onto the Lua stack.
    /// </summary>
    public delegate int lua_CSFunction(System.IntPtr L);
}

namespace XLua.TemplateEngine
{
    public enum TokenType
    {
        /// <summary>
        /// Code tokens are executed as control flow, Eval tokens are turned to strings and spliced
        /// in, and Text tokens are emitted as written.
        /// </summary>
        Code,      //执行的代码（如for，if等）
        Eval,      //拼接字符串（参数结果需要可以tostring）
        Text,      //纯文本
    }
}
