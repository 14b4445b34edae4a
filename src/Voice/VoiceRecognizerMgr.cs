/*
 * Drives voice messages in two pipelines, guarded by m_recognizing and m_downloding so that each
 * runs one job at a time. Recording: the native recognizer is started, and its colon-separated
 * messages arrive in OnRecvAndoridMsg. A result loads the recorded wav, names the clip by a
 * running index, caches it, and notifies listeners with the text and the name. A later timer tick
 * then converts the clip to a buffer, compresses it and uploads it, and stores the returned URL
 * under that index. Download: a URL is fetched, decompressed and converted back into a clip named
 * by the URL, cached, and optionally played. Stages hand data over through the shared m_buffer.
 */
using UnityEngine;
using System;
using System.Collections;
using Voice;
using System.Collections.Generic;
using Download;


namespace Voice
{
    /// <summary>
    /// 语音识别功能的管理器
    /// </summary>
    public class VoiceRecognizerMgr : MonoBehaviour
    {
        private static VoiceRecognizerMgr _instance;
        /// <summary>
        /// 语音识别功能开启
        /// </summary>
        protected internal bool funcOpen = true;
        private string m_recordFilePath;//语音识别结束后存储路径:android上使用WWW接口都需要添加file://
        private string m_iosRecordFilePath;
        private AudioClip m_recordAudioClip;//语音识别结束后生成的AudioClip

        internal AudioClip m_downloadClip;//从服务器下载下来的语音
        /// <summary>
        /// 是否正在识别中
        /// </summary>
        bool m_recognizing = false;
        /// <summary>
        /// Text from the last OnResult; it is sent with both the local and the upload
        /// notifications.
        /// </summary>
        string m_localRzt = "nil";
        /// <summary>
        /// Local clip index mapped to its full download URL, filled on upload success.
        /// </summary>
        internal Dictionary<int, string> localVoiceDic = new Dictionary<int, string>();
        int m_localVoiceIndex = 0;
        bool m_downloding = false;
        string m_rootUrl;
        string m_uploadUrl;
        string m_downloadUrl;
        /// <summary>
        /// Buffer shared between the conversion stages; SetBuffer replaces it.
        /// </summary>
        Memory.MemoryBuffer m_buffer = null;

        /// <summary>
        /// One array reused for every notification, so a listener holding it sees later values.
        /// </summary>
        string[] m_notifyStr = new string[2];

        protected VoiceInfoType m_infoType;

        protected string[] m_tmpStrs = new string[2];
        #region  运行速度统计
        float uploadStartTime;
        float downloadStartTime;
        #endregion
        /// <summary>
        /// Held until conversion ends, because ToVoice names the clip by its URL, and it is
        /// destroyed there.
        /// </summary>
        Download.DownloadItem m_downloadItem;
        bool m_needPlayWhenDownloaded;

        static public VoiceRecognizerMgr Instance
        {
            get
            {
                if (null == _instance)
                {
                    // Created on first access as a persistent script; later accesses reuse it.
                    _instance = CoreGlobal.AddDontDestroyOnLoadScript(typeof(VoiceRecognizerMgr), false) as VoiceRecognizerMgr;
                }
                return _instance;
            }
        }

        public VoiceRecognizerMgr()
        {

        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // When disabled, no native message handler is registered.
            if (!funcOpen) {  LogSystem.Instance.Log("语音识别功能被关闭...");  return; }
            m_rootUrl = CoreSingleton<GameEntry.SY.GameEntryConfig>.Instance.GetString("VoiceRootUrl");
            m_uploadUrl = CoreSingleton<GameEntry.SY.GameEntryConfig>.Instance.GetString("VoiceUploadUrl");
            // Missing URLs are only logged; initialisation goes on.
            if (string.IsNullOrEmpty(m_rootUrl)||string.IsNullOrEmpty(m_uploadUrl))
            {
                LogSystem.Instance.Log("server_config没有配置VoiceRootUrl 或者VoiceUploadUrl,无法开启语音识别功能");
            }
            else
            {
                LogSystem.Instance.Log("voice rootUrl:" + m_rootUrl + ",uploadUrl:" + m_uploadUrl);
            }
            m_iosRecordFilePath = Application.temporaryCachePath + "/iat.pcm";
            m_recordFilePath = "file://" + Application.persistentDataPath + "/msc/iat.wav";
            //android的消息
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.VoiceRecognizer, OnRecvAndoridMsg, null);
        }
        internal void OnRecvAndoridMsg(object value, object attachParam)
        {
            // Messages have the form "type:text". For "N:abc", N is cast to VoiceInfoType and
            // "abc" is the payload. Splitting at every colon keeps only the text up to a second
            // colon.
            m_tmpStrs=value.ToString().Split(':');
            m_infoType = (VoiceInfoType)int.Parse(m_tmpStrs[0]);
            switch (m_infoType)
            {
                case VoiceInfoType.OnBeginOfSpeech:
                    LogicalMessageNotify.Instance.Notify(ELogicalMessageType.OnVoiceRecognizeBegin, null);
                    break;
                case VoiceInfoType.OnEndOfSpeech:
                    LogicalMessageNotify.Instance.Notify(ELogicalMessageType.OnVoiceRecognizeEnd, null);
                    break;
                case VoiceInfoType.OnError:
                    LogicalMessageNotify.Instance.Notify(ELogicalMessageType.OnVoiceRecognizeError, null);
                    LogSystem.Instance.LogError("VoiceRecognizeError:" + m_tmpStrs[1]);
                    // Errors end recognition so that a new one can start.
                    m_recognizing = false;
                    break;
                case VoiceInfoType.OnResult:
                    m_localRzt = m_tmpStrs[1];
                    LogicalMessageNotify.Instance.Notify(ELogicalMessageType.OnVoiceRecognizeEnd, null);
                    // m_recognizing stays set through the upload pipeline and is cleared only when
                    // it ends.
                    StartCoroutine(LoadAudioFile());
                    break;
                case VoiceInfoType.OnVoicePermissionsDenied:
                    LogSystem.Instance.LogError("Have no voice permission.");
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// 设置缓冲
        /// </summary>
        /// <param name="buffer"></param>
        internal void SetBuffer(Memory.MemoryBuffer buffer)
        {
            // The previous buffer goes back to the allocator before being replaced.
            if (m_buffer !=null) { Memory.MemoryAllocator.Instance.RecoverBuffer(m_buffer); }
            m_buffer = buffer;
        }
        /// <summary>
        /// 单次语音识别时长，取值范围 1000～pow(2,31),单位 ms，默认为 20000ms
        /// </summary>
        /// <param name="param"></param>
        public void SetVoiceTime(string param)
        {
            if (!funcOpen) { return; }
            Platform.MobileCommunicator.Instance.CallMethod("SetVoiceTime", param);
        }
        /// <summary>
        /// 语音开启识别
        /// </summary>
        public void StartVoiceRecognize()
        {
            if (!funcOpen) { return; }
            // Only one recognition at a time; a second start is logged and ignored.
            if (m_recognizing) { LogSystem.Instance.Log("现语音正在识别中...不能进行下一次识别"); return; }
            m_recognizing = true;
            Platform.MobileCommunicator.Instance.CallMethod("StartVoiceRecognize", null);
        }
        /// <summary>
        /// 取消识别
        /// </summary>
        public void CancelVoiceRecognize()
        {
            if (!funcOpen) { return; }
            Platform.MobileCommunicator.Instance.CallMethod("CancelVoiceRecognize", null);
            m_recognizing = false;
        }
        /// <summary>
        /// 结束识别
        /// </summary>
        public void EndVoiceRecognize()
        {
            if (!funcOpen) { return; }
            // The flag stays set; the native side's result or error message ends the recognition.
            Platform.MobileCommunicator.Instance.CallMethod("EndVoiceRecognize", null);
        }
        IEnumerator LoadAudioFile()
        {
            LogSystem.Instance.Log("Local voice recognize complete, wav path:" + m_recordFilePath);
            using (WWW www=new WWW(m_recordFilePath))
            {
                yield return www;
                m_recordAudioClip = www.GetAudioClip();
                // The local index becomes the clip name; it is incremented for every recording, so
                // each clip gets its own name.
                m_recordAudioClip.name = (m_localVoiceIndex++).ToString();
                CoreSingleton<VoiceManager>.Instance.AddVoice(m_recordAudioClip);
                m_notifyStr[0] = m_localRzt;
                m_notifyStr[1] = m_recordAudioClip.name;
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.OnVoiceRecognizeRztEnd, m_notifyStr);
                // The conversion is deferred through the timer with zero delay rather than run
                // inside the coroutine.
                CustomTimerController.Instance.DoOnce(DoNextFrame, null, 0);
            }

        }
        void DoNextFrame(CustomTimer timer, object paramList)
        {
            VoiceAsyncConvert2Buffer(m_recordAudioClip);
        }

        /// <summary>
        /// SaveVoiceData copies the samples into VoiceHelper's static buffer; a failure ends the
        /// recognition.
        /// </summary>
        void VoiceAsyncConvert2Buffer(AudioClip clip)
        {
            if (VoiceHelper.SaveVoiceData(clip))
            {
                uploadStartTime = Time.time;
                VoiceAsyncConvert.Instance.Start(clip.samples, clip.channels, clip.frequency, OnConvert2BufferComplete);
            }
            else
            {
                LogSystem.Instance.LogError("保存语音失败...");
                m_recognizing = false;
            }
        }
        void OnConvert2BufferComplete(string errStr)
        {
            if(!string.IsNullOrEmpty(errStr))
            {
                LogSystem.Instance.LogError("Voice OnConvert2BufferError:" + errStr);
                m_recognizing = false;
                return;
            }
            // Compression works on m_buffer, which must have been set by this point.
            VoiceAsyncCompress.Instance.Start(m_buffer, OnCompressComplete);
        }
        void OnCompressComplete(string errStr)
        {
            if(!string.IsNullOrEmpty(errStr))
            {
                LogSystem.Instance.LogError("Voice OnCompressError:" + errStr);
                m_recognizing = false;
                return;
            }
            UploadManager.Instance.UploadBytes(m_rootUrl + m_uploadUrl, "file", "1.voice", m_buffer, OnUploaded, OnUploadedError);
            // The upload now owns the buffer; clearing m_buffer keeps a later SetBuffer from
            // recovering it.
            m_buffer = null;
        }

        void OnUploaded(UploadItemBase item)
        {
            m_downloadUrl = item.GetText();
            // A reply containing "Error" means failure. Any other reply is a path relative to
            // m_rootUrl: a reply p becomes m_rootUrl + p.
            if (m_downloadUrl.IndexOf("Error") >= 0)
            {
                LogSystem.Instance.LogError("Voice Download Url error:" + m_downloadUrl);
                m_recognizing = false;
                return;
            }

            LogSystem.Instance.Log("Voice Upload sucecss, use second:" + (Time.time - uploadStartTime));
            // The upload owns the buffer (m_buffer was cleared when it began), so it is returned
            // here.
            Memory.MemoryAllocator.Instance.RecoverBuffer((item as UploadItemFile).Buffer);
            //为了下次上传重用缓存
            item.Destory();
            m_buffer = null;
            //网络语音链接
            m_downloadUrl = m_rootUrl + m_downloadUrl;
            // Same array as the local notification; listeners now get the URL in place of the
            // index.
            m_notifyStr[0] = m_localRzt;
            m_notifyStr[1] = m_downloadUrl;
            // Keyed by the name given to the clip in LoadAudioFile.
            localVoiceDic.Add(int.Parse(m_recordAudioClip.name), m_downloadUrl);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.VoiceUploadSuccess, m_notifyStr);
            m_recognizing = false;
        }
        void OnUploadedError(UploadItemBase item,string errorInfo)
        {
            LogSystem.Instance.LogError("Voice Upload error:" + errorInfo);
            // The buffer is returned on failure too, so each upload's buffer is recovered exactly
            // once.
            Memory.MemoryAllocator.Instance.RecoverBuffer((item as UploadItemFile).Buffer);
            item.Destory();
            m_buffer = null;
            m_recognizing = false;
        }

        /// <summary>
        /// 下载服务器语音
        /// </summary>
        /// <param name="url"></param>
        internal void DownloadVoice(string url,bool play=true)
        {
            // Requests made during a download are dropped, not queued.
            if (m_downloding) { LogSystem.Instance.Log("当前正在下载语音中,禁止下载其他语音,等待完成..."); return; }
            downloadStartTime = Time.time;
            m_downloding = true;
            DownloadVoiceForURL(url, play);
        }
        void DownloadVoiceForURL(string url,bool play)
        {
            // Stored for OnConvert2AudioComplete, which decides whether to play.
            m_needPlayWhenDownloaded = play;
            DownloadManager.Instance.DownloadForURL(url, OnDownLoadSuc, OnDownLoadError, OnDownLoadProgress, true, 100);
        }
        void OnDownLoadProgress(float precent)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.OnVoiceDownloadProgress, precent);
        }
        void OnDownLoadSuc(DownloadItem item)
        {
            m_downloadItem = item;
            VoiceAsyncDecompress.Instance.Start(item.Data.bData, OnUncompressComplete);
        }
        void OnDownLoadError(DownloadItem item,string strErrorInfo)
        {
            LogSystem.Instance.LogError("Voice download error:" + strErrorInfo);
            item.Destory();
            m_downloding = false;
        }

        void OnUncompressComplete(string errStr)
        {
            // On a decompression error m_buffer still holds the previous voice, so it ends here.
            if (!string.IsNullOrEmpty(errStr)) { OnConvert2AudioComplete(errStr); return; }
            // BufferAsyncConvert reads the decompressed voice from m_buffer.
            BufferAsyncConvert.Instance.Start(m_buffer, OnConvert2AudioComplete);
        }
        /// <summary>
        /// Both the decompression and conversion stages end here, and every exit path clears
        /// m_downloding.
        /// </summary>
        void OnConvert2AudioComplete(string errStr)
        {
            if(!string.IsNullOrEmpty(errStr))
            {
                LogSystem.Instance.LogError(errStr);
                m_downloding = false;
                return;
            }
            LogSystem.Instance.Log("Voice download success, use second:" + (Time.time - downloadStartTime));
            // The clip is named by its URL, so a later PlayVoice with that URL finds it in the
            // cache.
            m_downloadClip=VoiceHelper.ToVoice(m_downloadItem.Data.URL);
            if(m_downloadClip!=null)
            {
                //添加下载的语音到管理器中
                CoreSingleton<VoiceManager>.Instance.AddVoice(m_downloadClip);
                //当下载完成立即播放
                if (m_needPlayWhenDownloaded)
                {
                    // The clip overload uses the callback stored by the by-name call that started
                    // this download.
                    CoreSingleton<VoiceManager>.Instance.PlayVoice(m_downloadClip);
                }
            }
            m_downloadItem.Destory();
            m_downloding = false;
        }
    }
}
