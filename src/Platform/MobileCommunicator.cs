/*
 * Bridges the game and the native layer on mobile. Outgoing calls go to methods on the current
 * Android activity through AndroidJavaObject, or to functions linked into the iOS build through
 * the __Internal imports; on other platforms most calls do nothing and return 0, false or an empty
 * string. Incoming native messages arrive at OnRecvMobileMsg as name|param text and are
 * rebroadcast through LogicalMessageNotify, as are the APK download request and the pause event.
 * The single instance is created on first use of Instance and survives scene loads, and Init must
 * run before MarkPoint.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UI;
using System.Runtime.InteropServices;
using UI.UiEvent;

namespace Platform
{
    public class MobileCommunicator : MonoBehaviour
    {
        private static MobileCommunicator _instance;
        /// <summary>
        /// Each import binds a native function by entry point; the string and number variants take
        /// only a method name, so only RecvUnityMsg carries an argument.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "RecvUnityMsg")]
        protected static extern void RecvUnityMsg(string methodName, string args);

        [DllImport("__Internal", EntryPoint = "RecvUnityMsgReturnString")]
        protected static extern string RecvUnityMsgReturnString(string methodName);
        [DllImport("__Internal", EntryPoint = "RecvUnityMsgReturnInt")]
        protected static extern int RecvUnityMsgReturnInt(string methodName);

        [DllImport("__Internal", EntryPoint = "RecvUnityMsgReturnLong")]
        protected static extern long RecvUnityMsgReturnLong(string methodName);

        [DllImport("__Internal", EntryPoint = "RecvUnityMsgReturnBool")]
        protected static extern bool RecvUnityMsgReturnBool(string methodName);

        /// <summary>
        /// Refreshed from GetCurActivity before each Android call.
        /// </summary>
        protected UnityEngine.AndroidJavaObject m_context;
        /// <summary>
        /// Pieces of the last message handled by OnRecvMobileMsg.
        /// </summary>
        protected string[] m_split;
        protected string m_funcStr;
        protected string m_paramStr;
        /// <summary>
        /// m_availableMemory and m_wifiLevel cache the last reading; m_wifiLevel starts at 3 and is
        /// returned unchanged when a reading fails or the platform has no source.
        /// </summary>
        protected long m_availableMemory;
        protected int m_wifiLevel = 3;
        /// <summary>
        /// Labels sent with each mark point, filled by Init.
        /// </summary>
        private Dictionary<GameEntry.SY.MarkPointType, string> markPointTypeDic;
        public static MobileCommunicator Instance
        {
            get
            {
                
                // Creating the GameObject here means no scene needs a pre-placed instance, and
                // DontDestroyOnLoad keeps it alive across scene loads.
                if (_instance == null)
                {
                    GameObject go = new GameObject("MobileCommunicator");
                    GameObject.DontDestroyOnLoad(go);

                    _instance = go.AddComponent<MobileCommunicator>();
                }

                return _instance;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // A new dictionary is created, so calling Init twice replaces the labels rather than
            // failing on duplicate keys.
            markPointTypeDic = new Dictionary<GameEntry.SY.MarkPointType, string>();
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.UnityInitSuccess ,"unity初始化完毕");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.BasicModuleInitSuccess ,"基础模块初始化完毕");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.UIManagerInitSuccess ,"UI管理器初始化成功");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.UITipsShow ,"UI提示面板显示");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.InitUIDownloaded ,"初始UI下载完毕");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.UIInitSuccess ,"UI初始化完毕");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.ServerConfigStartDownload ,"server_config开始下载");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.ServerConfigDownloaded ,"server_config下载完成");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.VersionFileStart ,"版本文件开始下载");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.VersionFileDownloaded ,"版本号文件下载完成");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.ResourceServerListStart ,"资源文件服务器列表处理开始");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.ResourceServerListEnd ,"资源文件服务器列表处理结束");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.FirstBatchStart ,"第一阶段开始下载");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.FirstBatchDownloaded ,"第一段下载完毕");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.StartLogicInit ,"开始逻辑模块初始化");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.StartInitScript ,"开始初始化Lua脚本");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.StartInitLoginManager ,"开始初始化登录管理器");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.SDKServerLisgInit ,"开始SDK服务器列表的初始化");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.SDKServerListShow ,"SDK服务器列表的面板显示");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.SDKLoginSuccess ,"SDK登录成功");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.RequestLogin ,"请求登录");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.LoginSuccess ,"登录成功");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.ShowCreateRoleView ,"显示创角界面");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.RequstCreateRole ,"请求创角");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.CreateRoleSuccess ,"创角成功");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.ClickEnterGame ,"点击进入游戏");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.StartSecondDownload ,"开始第二段加载");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.SecondDownloadCompleted ,"结束第二段加载");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.RequstEnterGame ,"请求进入游戏");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.EnterGameSuccess ,"进入游戏成功");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.EnterGameSuccessFinish ,"进入游戏成功处理结束");
            markPointTypeDic.Add(GameEntry.SY.MarkPointType.FirstSceneLoaded ,"第一次场景加载完毕");
        }

        /// <summary>
        /// 处理来自原生的消息
        /// </summary>
        public void OnRecvMobileMsg(string msg)
        {
            if (string.IsNullOrEmpty(msg))
                return;

            if (LogSystem.Instance != null)
            {
                LogSystem.Instance.Log("OnRecvMobileMsg:"+msg);
            }

            // Expects at least one '|'. The text before the first one is the notification name and
            // the text after it, up to any second '|', is the parameter, so Foo|bar|baz notifies
            // Foo with bar.
            m_split = msg.Split('|');
            m_funcStr = m_split[0];
            m_paramStr = m_split[1];

            LogicalMessageNotify.Instance.Notify(m_funcStr, m_paramStr);
        }

        /// <summary>
        /// 下载APK
        /// </summary>
        public void DownloadAPK(string url)
        {
            // Only posts the DownloadAPK notification with the URL; no download starts in this
            // class.
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.DownloadAPK, url);
        }

        //输入框点击回调
        public void OnInputFieldClieck(UiEvtDataBase uiEvtData, object attachParam)
        {
            CallMethod("ActiveInitializeIOSUI");
        }

        /// <summary>
        /// Unity calls this when the app is paused or resumed; the flag is forwarded as the
        /// notification value.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.OnApplicationPause, pause);
        }

        /// <summary>
        /// 获取设备唯一ID(android-OPENUDID iOS-IDFV)
        /// </summary>
        public string GetUUID()
        {
            string uuid = CallStringMethod("GetUUID");
            // When the native side returns nothing, a fresh random GUID is made on every call, so
            // this fallback value is not stable between calls.
            if (string.IsNullOrEmpty(uuid))
            {
                uuid = System.Guid.NewGuid().ToString();
            }
            return uuid;
        }

        /// <summary>
        /// 打开游戏加载时间点统计位置
        /// </summary>
        public void MarkPoint(GameEntry.SY.MarkPointType tp)
        {
            // Builds id|label from the enum's integer value and its label, falling back to the
            // enum name, so a value 5 with label L gives 5|L. Throws if Init has not run, because
            // the dictionary is then still null.
            string param = string.Format("{0}|{1}",(int)tp, markPointTypeDic.ContainsKey(tp)?markPointTypeDic[tp]:tp.ToString());
            CallMethod("MarkPoint", param);
        }

        /// <summary>
        /// Android maps RSSI in dBm to a level: -50..0 gives 3, -70..-51 gives 2, -100..-71 gives
        /// 1, and anything below -100, such as -120 or -200, gives 0.
        /// </summary>
        public int GetWifiLevel()
        {
            if (SystemSetting.isAndroid)
            {
                // An exception from any Java call is swallowed, and the previous level is
                // returned.
                try
                {
                    AndroidJavaObject curActivity = GetCurActivity();
                    AndroidJavaObject wifiService = curActivity.Call<AndroidJavaObject>("getSystemService", "wifi");
                    AndroidJavaObject wifiInfo = wifiService.Call<AndroidJavaObject>("getConnectionInfo");
                    int rssi = wifiInfo.Call<int>("getRssi");
                    // Storing the raw reading first means a positive value, which matches none of
                    // the branches, is returned as it is.
                    m_wifiLevel = rssi;
                    if (rssi >= -50 && rssi <= 0)
                    {
                        m_wifiLevel = 3; //3格
                    }
                    else if (rssi >= -70 && rssi < -50)
                    {
                        m_wifiLevel = 2;
                    }
                    else if (rssi >= -100 && rssi < -70)
                    {
                        m_wifiLevel = 1;
                    }
                    else if (rssi < -100)
                    {
                        m_wifiLevel = 0;
                    }
                }
                catch
                {
                }
            }
            else if (SystemSetting.IsIOS)
            {
                m_wifiLevel = RecvUnityMsgReturnInt("GetWifiLevel");
            }
            else
            {
                ///------Windows平台
            }
            return m_wifiLevel;
        }

        /// <summary>
        /// 获取可用内存信息
        /// </summary>
        public long GetAvailableMemory()
        {
            if (SystemSetting.isAndroid)
            {
                try
                {
                    AndroidJavaObject curActivity = GetCurActivity();
                    AndroidJavaObject actManager = curActivity.Call<AndroidJavaObject>("getSystemService", "activity");
                    // MemoryInfo is filled in place by getMemoryInfo, and availMem is then read
                    // from its field.
                    AndroidJavaObject memoryInfo = new AndroidJavaObject("android.app.ActivityManager$MemoryInfo");

                    actManager.Call("getMemoryInfo", memoryInfo);

                    m_availableMemory = memoryInfo.Get<long>("availMem");
                }
                catch (Exception ex)
                {
                    // On failure the stored reading becomes 0, so 0 is returned.
                    LogSystem.Instance.LogError("获取安卓当前可用内存失败 " + ex.Message);
                    m_availableMemory = 0;
                }
            }
            else if (SystemSetting.IsIOS)
            {
                m_availableMemory = RecvUnityMsgReturnLong("GetAvailableMemory");
            }
            else
            {
                ///------Windows平台
                m_availableMemory = UnityEngine.Profiling.Profiler.GetTotalAllocatedMemoryLong();
            }
            // Integer division by 1024, so an Android availMem of 2,147,483,648 bytes returns
            // 2,097,152. On desktop the source is Unity's total allocated memory rather than free
            // memory.
            return m_availableMemory / 1024;
        }

        public int GetUsedMemory()
        {
            // Returns 0 when the Android call fails and on platforms other than Android and iOS.
            return this.CallIntMethod("GetUsedMemory");
        }

        void Update()
        {
            // 按下返回键
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Unity reports the Android back button as Escape; only on Android and iOS does
                // the key ask the native side to exit the game, and elsewhere it does nothing
                // here.
                if (SystemSetting.isAndroid || SystemSetting.IsIOS)
                {
                    CallMethod("ExitGame");
                }
            }
        }

        /// <summary>
        /// 安装指定路径下的apk文件
        /// </summary>
        public void InstallAPK(string apkPath)
        {
            CallMethod("InstallAPK", apkPath);
        }

        public string GetDeviceModelName()
        {
            return CallStringMethod("GetDeviceModelName");
        }

        #region 供工具Lua调用

        /// <summary>
        /// 移动平台下 调用无返回值的命令
        /// </summary>
        public void CallMethod(string methodName, string args = null)
        {
            // On Android, null or empty args means a call with no arguments, otherwise a single
            // string argument is passed; any Java exception is swallowed, so a failed call is
            // silent.
            if (SystemSetting.isAndroid)
            {
                m_context = GetCurActivity();
                try
                {
                    if (string.IsNullOrEmpty(args))
                    {
                        m_context.Call(methodName);
                    }
                    else
                    {
                        m_context.Call(methodName, new object[] { args });
                    }
                }
                catch (Exception ex)
                {
                }
            }
            else if (SystemSetting.IsIOS)
            {
                // The iOS import always takes two strings, so a missing argument is sent as an
                // empty string.
                if (string.IsNullOrEmpty(args))
                {
                    args = string.Empty;
                }

                RecvUnityMsg(methodName, args);
            }
            else
            {
                ///------Windows平台
            }
        }

        /// <summary>
        /// 调用有返回值的字符串接口（传参暂时不支持）
        /// </summary>
        public string CallStringMethod(string methodName)
        {
            if (SystemSetting.isAndroid)
            {
                m_context = GetCurActivity();
                try
                {
                    // Any Java exception yields an empty string, the same result as an unsupported
                    // platform.
                    return m_context.Call<string>(methodName);
                }
                catch (Exception ex)
                {
                    return string.Empty;
                }
            }
            else if (SystemSetting.IsIOS)
            {

                return RecvUnityMsgReturnString(methodName);
            }

            return string.Empty;
        }

        /// <summary>
        /// 调用有返回值的Bool接口（传参暂时不支持）
        /// </summary>
        public bool CallBoolMethod(string methodName)
        {
            if (SystemSetting.isAndroid)
            {
                m_context = GetCurActivity();
                try
                {
                    // Failures and unsupported platforms both give false, so a false result cannot
                    // be told apart from a real false answer.
                    return m_context.Call<bool>(methodName);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            else if (SystemSetting.IsIOS)
            {
                return RecvUnityMsgReturnBool(methodName);
            }

            return false;

           
        }

        /// <summary>
        /// 调用有返回值的Int接口（传参暂时不支持）
        /// </summary>
        public int CallIntMethod(string methodName)
        {
            if (SystemSetting.isAndroid)
            {
                m_context = GetCurActivity();
                try
                {
                    // 0 is returned on Java exceptions and on other platforms, and it cannot be
                    // told apart from a real 0.
                    return m_context.Call<int>(methodName);
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
            else if (SystemSetting.IsIOS)
            {
                return RecvUnityMsgReturnInt(methodName);
            }

            return 0;

        }
        public long CallLongMethod(string methodName)
        {
            if (SystemSetting.isAndroid)
            {
                m_context = GetCurActivity();
                try
                {
                    // Same pattern for 64-bit results, with 0L as the failure and fallback value.
                    return m_context.Call<long>(methodName);
                }
                catch (Exception ex)
                {
                    return 0L;
                }
            }
            else if (SystemSetting.IsIOS)
            {
                return RecvUnityMsgReturnLong(methodName);
            }

            return 0L;

        }
        protected AndroidJavaObject GetCurActivity()
        {
            // Looks up the activity that currently hosts the Unity player through UnityPlayer's
            // static currentActivity field; each call method fetches it anew.
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
        #endregion
    }

}
