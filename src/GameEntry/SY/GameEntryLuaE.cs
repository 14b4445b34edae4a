/*
 * Fetches the LuaE.bytes.md5 package at startup and launches the game entry script from it. When
 * the device reports no network, it instead shows a retry/quit box and removes the splash.
 * Otherwise OnParser checks the MD5 and hands the content to AsynUncompressLua, recording any
 * failure in isError. Downloaded then either runs the entry script or retries, and it switches to
 * the retry/quit box after repeated failures.
 */
using UnityEngine;
using Memory;

using DownloadModel;

namespace GameEntry.SY
{
    public class GameEntryLuaE : CoreSingleton<GameEntryLuaE>
    {
        protected bool isError ;
        protected int errCount;
        public void DownloadGameEntry()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                UI.SimpleMesBox messageBox = new UI.SimpleMesBox();
                messageBox.SetTipsText("连接网络超时！！！").SetOkBtnText("重试").SetCancleBtnText("退出").OkCallBack( Retry).CancleCallBack( Quit);
                InitImage.Instance.Destory();
                Platform.MobileCommunicator.Instance.CallStringMethod("HideSplash");
                return;
            }
            isError = false;
            // The random query value makes each request URL different.
            string url = "http://" + GlobalConfig.GetValue("APK_CONFIG_URL") + "/LuaE.bytes.md5?v=" + Random.value.ToString();
            DownloadModel.DownloadBatch.Instance.AddDownloadURL(url, true, true, false).OnSuccess(Downloaded).OnError(DownloadedError).Start(OnParser, 3);
        }

        protected void OnParser(string name, Memory.MemoryBuffer buffer, object param)
        {
            if (null == buffer)
            {
                return;
            }
            Memory.MemoryBuffer ret_buffer = null;
            // A failed MD5Verify or a non-empty string from ParserByMemory sets isError, which
            // Downloaded reads afterwards.
            if (!CoreScript.MD5Verify(buffer, out ret_buffer))
            {
                isError = true;
                return;
            }
            if (!string.IsNullOrEmpty(GameEntry.Base.AsynUncompressLua.Instance.ParserByMemory(ret_buffer)))
            {
                isError = true;
                return;
            }
        }
        /// <summary>
        /// errCount is not reset anywhere in this class, so failures add up across attempts.
        /// Failures 1 to 5 retry at once, and the sixth shows the retry/quit box.
        /// </summary>
        protected void Downloaded()
        {
            if(isError)
            {
                errCount++;

                if (errCount > 5)
                {
                    DownloadedError(string.Empty);
                }
                else
                {
                    Retry();
                }
                return;
            }

            CoreSingleton<ScriptInterface>.Instance.RunGameEntry();
            InitImage.Instance.Destory();
        }

        protected void DownloadedError(string strErrorInfo)
        {
            UI.SimpleMesBox messageBox = new UI.SimpleMesBox();
            messageBox.SetTipsText("连接网络超时！！！").SetOkBtnText("重试").SetCancleBtnText("退出").OkCallBack( Retry).CancleCallBack( Quit);
            InitImage.Instance.Destory();
            Platform.MobileCommunicator.Instance.CallStringMethod("HideSplash");
        }

        protected void Retry()
        {
            DownloadGameEntry();
        }

        protected void Quit()
        {
            Application.Quit();
        }
    }
}
