/*
 * Caches up to five voice AudioClips and plays them through one AudioSource. Init must run before
 * any play or stop, because it creates the persistent GameObject that carries that source. The
 * by-name PlayVoice looks the name up in the cache. An evicted local recording's name is first
 * swapped for its uploaded URL from VoiceRecognizerMgr.localVoiceDic. A cache miss asks
 * VoiceRecognizerMgr to download the clip, and that manager later calls the clip overload of
 * PlayVoice. The end callback is stored on the by-name call and armed when playback starts. It
 * fires once, either from a timer set to the clip's length or when another clip interrupts.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Voice
{
    /// <summary>
    /// 播放语音结束后的回调
    /// </summary>
    /// <param name="param"></param>
    public delegate void VoicePlayEndCallback(object param);
    /// <summary>
    /// 缓存语音的管理器
    /// </summary>
    public class VoiceManager:CoreSingleton<VoiceManager>
    {
        AudioSource source;
        List<AudioClip> clips;
        /// <summary>
        /// Kept as a field, so when the loop at 253 finds no match the index from an earlier
        /// eviction is reused.
        /// </summary>
        int removeIndex;
        /// <summary>
        /// Names of evicted local clips; PlayVoice uses them to fetch the clip again by its
        /// uploaded URL.
        /// </summary>
        List<string> removedLocalVoice;
        /// <summary>
        /// Cache limit; AddVoice evicts one clip when the count reaches it.
        /// </summary>
        int maxClips = 5;

        /// <summary>
        /// Callback and parameter given to the last by-name PlayVoice call; the clip overload
        /// promotes them to curCallback and curParam when playback starts.
        /// </summary>
        VoicePlayEndCallback willCallback;
        object willParam;
        VoicePlayEndCallback curCallback;
        object curParam;
        /// <summary>
        /// End timer of the clip playing now, removed when another clip interrupts it.
        /// </summary>
        CustomTimer endTimer;
        public VoiceManager()
        {
            clips = new List<AudioClip>();
            removedLocalVoice = new List<string>();
        }

        public void Init()
        {
            GameObject voiceManagerObj = new GameObject("VoiceManager");
            GameObject.DontDestroyOnLoad(voiceManagerObj);
            source = voiceManagerObj.AddComponent<AudioSource>();
        }

        /// <summary>
        /// 播放语音
        /// </summary>
        /// <param name="clipName">语音名称,网络语音的名称就是URL链接</param>
        /// <param name="isLocal">是否是本地语音，从识别后直接播放的语音为本地语音</param>
        /// <param name="callback">播放结束后的回调</param>
        /// <param name="param">播放结束后回调的参数</param>
        /// <param name="volume">音量</param>
        /// <param name="loop">是否循环</param>
        public void PlayVoice(string clipName,bool isLocal=false,VoicePlayEndCallback callback=null,object param=null,float volume=1,bool loop=false)
        {
            if (!VoiceRecognizerMgr.Instance.funcOpen) { return; }
            if (string.IsNullOrEmpty(clipName)) { return; }
            // Stored before the lookup so both the cached path and the later download path pick it
            // up.
            willCallback = callback;
            willParam = param;
            // Local names are index strings such as "3". Once clip "3" has been evicted, clipName
            // becomes the URL recorded for index 3. If that upload has not finished, there is no
            // key and nothing plays.
            if(isLocal && removedLocalVoice.Contains(clipName))
            {
                int localIndex = -1;
                bool success=int.TryParse(clipName, out localIndex);
                LogSystem.Instance.Assert(success, "本地语音名称错误:" + clipName);
                if (!VoiceRecognizerMgr.Instance.localVoiceDic.TryGetValue(localIndex, out clipName)) { return; }
            }
            for(int i=0;i<clips.Count;i++)
            {
                if (clips[i].name == clipName)
                {
                    PlayVoice(clips[i], volume, loop);
                    return;
                }
            }
            // If a download is already running, DownloadVoice drops this request.
            VoiceRecognizerMgr.Instance.DownloadVoice(clipName);
        }

        public void Stop()
        {
            source.Stop();
        }

        internal void PlayVoice(AudioClip clip,float volume = 1, bool loop = false)
        {
            if (clip == null) { return; }
            // When a clip is interrupted, its timer is removed and its callback runs now, so each
            // started clip's callback fires exactly once.
            if(source.isPlaying)
            {
                source.Stop();
                CustomTimerController.Instance.RemoveListener(endTimer);
                if (curCallback != null)
                {
                    curCallback(curParam);
                    curCallback = null;
                    curParam = null;
                }
            }
            source.clip = clip;
            source.volume = Mathf.Clamp(volume, 0, 1);
            source.loop = loop;
            source.Play();
            curCallback = willCallback;
            curParam = willParam;
            //设定时间结束的语音结束
            endTimer = CustomTimerController.Instance.AddListener(VoiceEndCallback, null, clip.length);
        }

        /// <summary>
        /// Clears curCallback before invoking it, so a callback that starts another voice does not
        /// see itself as pending and fire again.
        /// </summary>
        void VoiceEndCallback(CustomTimer timer, object paramList)
        {
            CustomTimerController.Instance.RemoveListener(timer);
            if (curCallback != null)
            {
                VoicePlayEndCallback callback = curCallback;
                curCallback = null;
                callback(curParam);
            }
        }
        internal void AddVoice(AudioClip clip)
        {
            if (clip == null) { return; }
            // The same clip object is never added twice.
            if(clips.IndexOf(clip)<0)
            {
                if(clips.Count>=maxClips)
                {
                    //正在播放的不能删除
                    if(source.isPlaying)
                    {
                        // Picks the first cached clip that is not the one playing.
                        for(int i=0;i<clips.Count;i++)
                        {
                            if(clips[i]!=source.clip)
                            {
                                removeIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        removeIndex = 0;
                    }
                    //如果是本地语音则要把名称加入名字中
                    string removeName = clips[removeIndex].name;
                    // Index names below 100000 have at most five characters, so they pass this
                    // test.
                    if(removeName.Length<6)//表示是本地语音
                    {
                        removedLocalVoice.Add(removeName);
                    }
                    clips.RemoveAt(removeIndex);
                }
                clips.Add(clip);
            }
        }
    }
}
