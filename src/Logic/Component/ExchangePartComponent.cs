/*
 * Keeps a set of swappable parts attached to a logic object and keeps their animations in step
 * with the owner's main body. Parts are created through AddPart or Exchangepart and stored in a
 * dictionary keyed by name. The names of parts that follow the owner also go into a list, which
 * CrossFade, CrossFadeQueued and the deferred match in Update walk. When a part's model finishes
 * loading, LoadPartCallBack passes it to SetPart, which copies the owner's layer, saves material
 * data and starts the owner's current clip on the part. A main-body swap is handled in two
 * notifications: MainBodyReplace saves the owner's clip state and marks parts unset, then
 * MainBodyAttached restores that clip and runs SetPart again for every loaded part.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic.Mono;

namespace Logic.Component
{
    public class ExchangePartComponent: ComponentBase
    {
        /// <summary>
        /// One pool shared by all instances. GetNewComp creates it on first use, Removed hands each
        /// component back through Recovery, and Clear empties it.
        /// </summary>
        private static SimpleObjectPoll<ExchangePartComponent> s_pool;
        /// <summary>
        /// Parts keyed by part name. Added creates this dictionary and Removed sets it to null, so
        /// every part method needs the component to be added first.
        /// </summary>
        private Dictionary<string, Part.ExchangePartObject> partInfos;
        /// <summary>
        /// Set by OnVisible when the owner becomes visible. The next Update re-matches each listed
        /// part's animation and then clears the flag, so the work runs once.
        /// </summary>
        private bool m_MatchAllPartAnimation = false;
        private LogicObjectBase m_lo;
        /// <summary>
        /// Last playback speed pushed to the parts. OnMainBodyAttached resets it to 0, so the next
        /// Update sees a difference, for example 1 against 0, and pushes the speed again.
        /// </summary>
        private float m_curAnimationSpeed;
        /// <summary>
        /// Names of parts that follow the owner's animation, each listed once. clearPart does not
        /// remove names from here, but every loop looks each name up with TryGetValue, so names
        /// without a part are skipped.
        /// </summary>
        private List<string> matchMainParts;
        private Part.LoadPartCallBack m_LoadPartCallBack;
        private LogicalMessageNotifyCallback m_AnimationChanged;
        private LogicalMessageNotifyCallback m_OnMainBodyReplace;
        private LogicalMessageNotifyCallback m_OnSelfRelease;
        private LogicalMessageNotifyCallback m_OnMainBodyAttached;
        private LogicalMessageNotifyCallback m_OnVisible;
        /// <summary>
        /// Combiner taken in Added. onCombineException sets it to null, so every use checks for
        /// null first.
        /// </summary>
        private PartCombine m_Pb;

        #region 主模型替换时，保存一些需要优化接回去的信息，如当前动画名/动画播放时间/动画循环模式
        /// <summary>
        /// True from MainBodyReplace until the next MainBodyAttached. It tells OnMainBodyAttached
        /// to restore the saved clip state.
        /// </summary>
        private bool m_isReplaceMainBody = false;
        /// <summary>
        /// Saved state written by BeforeReplaceMainBody and read by AfterReplaceMainBody. When the
        /// owner has no current state, the defaults are an empty name, time 0, speed 1 and
        /// WrapMode.Default.
        /// </summary>
        private string m_MainBodyAniName;
        private float m_MainBodyAniTime;
        private float m_MainBodyAniSpeed;
        private WrapMode m_MainBodyAniMode;
        #endregion

        public static string CompName = "ExchangePart";
        /// <summary>
        /// Returns a pooled instance, creating the pool on the first call.
        /// </summary>
        public static ExchangePartComponent GetNewComp()
        {
            if (s_pool == null)
            {
                s_pool = new SimpleObjectPoll<ExchangePartComponent>();
            }

            return s_pool.GetNode();
        }

        private static void Recovery(ExchangePartComponent comp)
        {
            if (s_pool != null)
            {
                s_pool.RecoverNode(comp);
            }
        }

        public static void Clear()
        {
            if (s_pool != null)
            {
                s_pool.Clear();
            }
        }


        public ExchangePartComponent()
        {
            // The delegates are built once, so the exact same instances reach both AddNotify in
            // Added and RemoveNotify in Removed.
            m_LoadPartCallBack = LoadPartCallBack;
            m_AnimationChanged = AnimationChanged;
            m_OnMainBodyReplace = OnMainBodyReplace;
            m_OnSelfRelease = OnSelfRelease;
            m_OnMainBodyAttached = OnMainBodyAttached;
            m_OnVisible = OnVisible;
        }

        #region Component生成周期实现

        //生成
        public override void Added()
        {
            base.Added();
            m_lo = Owner as LogicObjectBase;

            m_Pb = PartCombine.GetObject();
            // If combining fails, the combiner releases itself through onCombineException.
            m_Pb.m_OnCombineException = onCombineException;
            m_Pb.AttachMainModel(m_lo);
        
            // Must run before the hooks below, because their handlers use partInfos and
            // matchMainParts.
            initInfo();

            m_lo.AddNotify("AnimationChanged", m_AnimationChanged, null);
            m_lo.AddNotify("MainBodyReplace", m_OnMainBodyReplace, null);
            m_lo.AddNotify("SelfRelease", m_OnSelfRelease, null);
            m_lo.AddNotify("MainBodyAttached", m_OnMainBodyAttached, null);
            m_lo.AddNotify("OnVisible", m_OnVisible, null);
        }

        /// <summary>
        /// Returns the combiner to its pool and drops the reference. Update, Removed and
        /// Exchangepart skip it after that.
        /// </summary>
        private void onCombineException()
        {
            PartCombine.Recovery(m_Pb);
            m_Pb = null;
        }

        private void OnSelfRelease(object value, object attachParam)
        {
        }

        /// <summary>
        /// First half of a main-body swap: it saves the clip state while the old body still exists.
        /// </summary>
        private void OnMainBodyReplace(object value, object attachParam)
        {
            m_isReplaceMainBody = true;

            BeforeReplaceMainBody();
        }

        /// <summary>
        /// Second half of the swap: it restores the saved clip, then runs SetPart again on every
        /// loaded part so each one takes the new body's layer and animation.
        /// </summary>
        private void OnMainBodyAttached(object obj, object attachParam)
        {
            if (m_isReplaceMainBody)
            {
                AfterReplaceMainBody();
                m_isReplaceMainBody = false;
            }

            RefreshAllPart();
            m_curAnimationSpeed = 0f;
        }

        //更新
        public override void Update()
        {
            if (m_lo==null ||m_lo.MainBody==null)
                return;

            // Deferred match requested by OnVisible. It copies the owner's current clip, time,
            // speed and wrap mode onto each listed part.
            if (m_MatchAllPartAnimation)
            {
                m_MatchAllPartAnimation = false;
                Part.ExchangePartObject pi = null;
                for (int i = 0; i < matchMainParts.Count; i++)
                {
                    if (partInfos.TryGetValue(matchMainParts[i], out pi))
                    {
                        MatchMainAnimation(pi);
                    }
                }
            }

            //参能状态
            if ((m_lo is AnimationObject) &&
                (((m_lo as AnimationObject).AnimComp as ActionAnimationComp).GetPlayAnimationSpeed() !=
                 m_curAnimationSpeed))
            {
                // Runs only when the owner's speed differs from the last pushed value. For
                // example, when the speed goes from 1 to 0.5, every state of each loaded, set and
                // matched part gets 0.5 once, and nothing more is pushed until the speed changes
                // again.
                m_curAnimationSpeed = ((m_lo as AnimationObject)
                    .AnimComp as ActionAnimationComp).GetPlayAnimationSpeed();
                foreach (var tPartInfoPair in partInfos)
                {
                    if (tPartInfoPair.Value.MainBody != null && tPartInfoPair.Value.isSetSucc &&
                        tPartInfoPair.Value.isMatchMain)
                    {
                        if (tPartInfoPair.Value.ani != null)
                        {
                            foreach (AnimationState state in tPartInfoPair.Value.ani)
                                state.speed = m_curAnimationSpeed;
                        }
                    }
                }
            }

            // The combiner ticks after the parts' animations have been updated this frame.
            if (m_Pb != null)
            {
                m_Pb.Update();
            }
        }

        //移除
        public override void Removed()
        {
            // Unregisters the same delegate instances that Added registered, resets the saved clip
            // state, releases every part and returns this instance to the pool before handing the
            // combiner back.
            base.Removed();
            m_lo.RemoveNotify("AnimationChanged", m_AnimationChanged);
            m_lo.RemoveNotify("MainBodyReplace", m_OnMainBodyReplace);
            m_lo.RemoveNotify("SelfRelease", m_OnSelfRelease);
            m_lo.RemoveNotify("MainBodyAttached", m_OnMainBodyAttached);
            m_lo.RemoveNotify("OnVisible", m_OnVisible);

            m_lo = null;
            m_MainBodyAniName = string.Empty;
            m_MainBodyAniTime = 0;
            m_MainBodyAniSpeed = 0;
            m_MainBodyAniMode = WrapMode.Default;
            matchMainParts = null;
            m_MatchAllPartAnimation = false;
            ClearAllParts();
            partInfos = null;
            Recovery(this);

            if (m_Pb != null)
            {
                PartCombine.Recovery(m_Pb);
            }
            m_Pb = null;
        }
        #endregion

        #region 核心实现
        void initInfo()
        {
            partInfos = new Dictionary<string, Part.ExchangePartObject>();
            matchMainParts = new List<string>();
        }

        //添加换装部件
        public Part.ExchangePartObject AddPart(string partName, bool isMatchMain = true)
        {
            // A duplicate name is only logged; the existing part comes back unchanged and
            // isMatchMain is not applied to it.
            if (partInfos.ContainsKey(partName))
            {
                LogSystem.Instance.Log("part : " + partName + " exited !!! ");
            }
            else
            {
                // The controller supplies the part, given the load-finished callback and the
                // owner's pooling flag.
                partInfos[partName] = Part.ExchangePartController.Instance.GetPart(m_LoadPartCallBack, m_lo.MData.bCanPool);
                partInfos[partName].Init();
                partInfos[partName].partName = partName;
                partInfos[partName].isMatchMain = isMatchMain;
                // The Contains check keeps each name in the list once.
                if (isMatchMain && !matchMainParts.Contains(partName))
                {
                    matchMainParts.Add(partName);
                }
            }

            return partInfos[partName];
        }

        /// <summary>
        /// Returns null when no part has that name.
        /// </summary>
        public Part.ExchangePartObject GetPartByName(string partName)
        {
            Part.ExchangePartObject epo = null;
            partInfos.TryGetValue(partName, out epo);
            return epo;
        }

        //获取部件加载完成后要执行的操作
        public void SetPart(Part.ExchangePartObject pi)
        {
            // Returns without marking the part when the owner or its main body is missing.
            // RefreshAllPart calls it again after the next main body is attached.
            if (m_lo==null)
            {
                return;
            }
                
            //判断主模型是否成功
            if (m_lo.MainBody == null)
            {
                return;
            }

            // isSetSucc gates the speed push in Update.
            pi.isSetSucc = true;
            pi.Layer = m_lo.Layer;  //主模型是什么阵营，其部件就是什么阵营

            #region 保存启用了材质替换保存HDR控制组件后，部件的材质HDR缓存
            // Saves the part's materials with the owner's material component, if it has one, so
            // ClearPartMount can clear them later.
            ModelMaterialComponent mmc = m_lo.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
            if (mmc != null)
            {
                mmc.SaveOrignalMatData(pi.MainBody);
            }
            #endregion

            // Only parts marked to follow the owner copy its current clip.
            if (pi.isMatchMain)
            {
                MatchMainAnimation(pi);
            }

            //配装好了，通知
            m_lo.Notify("SetPartEnd", pi);
        }
        #endregion

        #region 主模型替换的时候，换装组件的处理
        /// <summary>
        /// Saves the owner's current clip name, time, speed and wrap mode, then marks every loaded
        /// part as not set.
        /// </summary>
        void BeforeReplaceMainBody()
        {
            if (m_lo == null || m_lo.MainBody == null )
                return ;

            AnimationObject aniObj = m_lo as AnimationObject;

            string animName = aniObj != null ? aniObj.AnimName : null;
            // aniObj is null when the owner is not an AnimationObject; both values are then null
            // and the defaults below remain.
            AnimationState animationState = aniObj != null ? aniObj.GetAnimation()[animName] : null;

            m_MainBodyAniName = string.Empty;
            m_MainBodyAniTime = 0;
            m_MainBodyAniSpeed = 1.0f;
            m_MainBodyAniMode = WrapMode.Default;
            if (animationState != null)
            {
                m_MainBodyAniName = animationState.clip.name;
                m_MainBodyAniTime = animationState.time;
                // A time of 0 can mean the clip runs as a queued copy. If an enabled queued
                // state's name contains the clip name, its time is used instead.
                if (m_MainBodyAniTime == 0)
                {
                    var currQueueAnimState = aniObj.CurQueuedAnimationState;
                    if (currQueueAnimState != null && currQueueAnimState.enabled)
                    {
                        if (currQueueAnimState.name.Contains(m_MainBodyAniName))
                        {
                            m_MainBodyAniTime = currQueueAnimState.time;
                        }
                    }
                }
                m_MainBodyAniSpeed = animationState.speed;
                m_MainBodyAniMode = animationState.wrapMode;
            }

            // Marking parts not set keeps the speed push in Update off them until SetPart runs for
            // the new body.
            foreach (Part.ExchangePartObject tPartInfoPair in partInfos.Values)
            {
                if (tPartInfoPair.MainBody != null)
                {
                    tPartInfoPair.isSetSucc = false;
                }

            }
        }
        /// <summary>
        /// Replays the saved clip on the new body, but only if the new body has a clip with that
        /// name. Otherwise the new body keeps whatever it plays.
        /// </summary>
        void AfterReplaceMainBody()
        {
            if (m_lo == null || m_lo.MainBody == null)
                return;

            AnimationObject aniObj = m_lo as AnimationObject;
            Animation pAnim = aniObj != null ? aniObj.GetAnimation() : null;
            if (pAnim != null)
            {
                if (pAnim.GetClip(m_MainBodyAniName) != null)
                {
                    pAnim[m_MainBodyAniName].time = m_MainBodyAniTime;
                    pAnim[m_MainBodyAniName].wrapMode = m_MainBodyAniMode;
                    pAnim[m_MainBodyAniName].enabled = true;
                    pAnim[m_MainBodyAniName].speed = m_MainBodyAniSpeed;

                    // AnimName is set after Play, so the later MatchMainAnimation calls from
                    // RefreshAllPart read this clip's state.
                    pAnim.Play(m_MainBodyAniName );
                    aniObj.AnimName = m_MainBodyAniName;
                }

            }
        }
        #endregion

        #region 主模型发生改变,动画改变等情况下，刷新整个部件信息
        /// <summary>
        /// Runs SetPart on each part whose model has loaded; parts still loading are set later
        /// through LoadPartCallBack.
        /// </summary>
        void RefreshAllPart()
        {
            if (m_lo == null || m_lo.MainBody == null)
                return;

            foreach (Part.ExchangePartObject tPartInfoPair in partInfos.Values)
            {
                if (tPartInfoPair.MainBody != null)
                {
                    SetPart(tPartInfoPair);
                }
            }
        }
        #endregion

        //主身体改变前，将主身体挂载的信息都移除掉
        void ClearPartMount(Part.ExchangePartObject pi)
        {
            // Clears the material data that SetPart saved for this part's model.
            if (pi.MainBody != null)
            {
                #region 如果拥有材质替换保存HDR控制组件，通知矫正材质HDR值
                ModelMaterialComponent mmc = m_lo.GetComponent<ModelMaterialComponent>()
                    as ModelMaterialComponent;
                if (mmc != null)
                {
                    mmc.ClearOrignalMatData(pi.MainBody);
                }
                #endregion
            }
        }

        //主模型挂载配件
        void MountPart(Part.ExchangePartObject pi)
        {
            if (m_lo == null || m_lo.MainBody == null)
                return;
        }

        //部件动画匹配主身体动画
        void MatchMainAnimation(Part.ExchangePartObject pi)
        {
            // Copies the owner's current clip state onto the part. For example, if the owner is
            // 0.4 s into "run" at speed 1.2 with Loop, the part's "run" gets time 0.4, speed 1.2
            // and Loop, then plays. A part without that clip keeps its current animation.
            if (pi.MainBody == null || pi.ani == null)
                return;

            // AlwaysAnimate keeps the part animating while off screen, so it does not fall out of
            // step with the owner.
            pi.ani.cullingType = AnimationCullingType.AlwaysAnimate;
            AnimationObject aniObj = m_lo as AnimationObject;
            if (aniObj == null)
            {
                return;
            }
            Animation pAnim = aniObj.GetAnimation();
            if (pAnim == null)
            {
                return;
            }

            AnimationState animationState = pAnim[aniObj.AnimName];
            if (animationState == null)
            {
                return;
            }
            string animName = animationState.clip.name; //播放哪个动画
            float aniTime = animationState.time; //播放到哪一个时间点（如果动画已经结束的时候，意味着播放到终结的时间点）
            // Uses the same queued-copy fallback for time 0 as BeforeReplaceMainBody.
            if (aniTime == 0)
            {
                var currQueueAnimState = aniObj.CurQueuedAnimationState;
                if (currQueueAnimState != null && currQueueAnimState.enabled)
                {
                    if (currQueueAnimState.name.Contains(animName))
                    {
                        aniTime = currQueueAnimState.time;
                    }
                }
            }
            float aniSpeed = animationState.speed; //播放的速度是多少
            WrapMode aniWarp = animationState.wrapMode;  //播放的点结束的时候，动画是停滞还是循环，还是回退，一般情况下都是默认停滞

            AnimationClip ac = pi.ani.GetClip(animName);
            if (ac != null)
            {
                pi.ani[animName].speed = aniSpeed;
                pi.ani[animName].time = aniTime;
                pi.ani[animName].wrapMode = aniWarp;

                pi.ani[animName].enabled = true;
                pi.ani.Play(animName);
            }
        }
        //清除所有部件
        void ClearAllParts()
        {
            // Releases every part and empties the dictionary. It does nothing once partInfos is
            // null.
            if (partInfos == null)
            {
                return;
            }
            foreach (var tPartInfoPair in partInfos)
            {
                tPartInfoPair.Value.Release();
            }
            partInfos.Clear();
        }

        //换装
        public Part.ExchangePartObject Exchangepart(string partName, Part.EChangePartType changeType, string resPath = null,
            string mountID = "", float scale = 1f, Vector3 pos = default(Vector3), Vector3 fw = default(Vector3), bool isMatchMain = true,
            bool isRefresh = false)
        {
            // A null or empty name returns null before anything changes.
            if (string.IsNullOrEmpty(partName))
            {
                return null;
            }

            // This swaps the owner's whole model, loaded from resPath. No part is touched, so null
            // is returned.
            if (changeType == Part.EChangePartType.replaceMainBody)
            {
                m_lo.LoadModel(resPath);
                return null;
            }
            else
            {
                Part.ExchangePartObject pi = null;
                partInfos.TryGetValue(partName, out pi);     //判断部件是否来自ExchangePartComponent，partInfos是ExchangePartComponent内的字典
                if (pi == null)
                {
                    // AddPart receives isMatchMain, so the name is listed in matchMainParts only
                    // when the part should follow the owner.
                    pi = AddPart(partName, isMatchMain);//如果部件不是换装表里的就添加进去
                    // A new part is registered with the combiner only while one exists.
                    if (m_Pb != null)
                    {
                        m_Pb.AttachPartModel(partName, pi);
                    }
                }

                // On every call these settings overwrite the part's earlier ones. The
                // matchMainParts list is changed only by AddPart, so this isMatchMain does not add
                // or remove the name there.
                pi.isMatchMain = isMatchMain;
                pi.mountID = mountID;
                pi.scale = scale;
                // When loading finishes, LoadPartCallBack passes the part on to SetPart.
                pi.LoadModel(resPath);      //加载部件模型

                MonoInterface.BindModleTo(pi, m_lo, pi.mountID, pos, fw);       //后两个参数相同的时候，函数在内部设定pos为mountpoint的位置
                return pi;
            }
        }

        /// <summary>
        /// Unbinds the part from the owner, hands it back to the controller and drops it from the
        /// dictionary. Its name stays in matchMainParts.
        /// </summary>
        public void clearPart(string partName)
        {
            Part.ExchangePartObject epo = null;
            if (partInfos.TryGetValue(partName, out epo))
            {
                MonoInterface.RemoveBindModleTo(epo, m_lo);
                Part.ExchangePartController.Instance.ReleasePart(epo);
                partInfos.Remove(partName);
            }
        }

        /// <summary>
        /// ContainsValue scans every part. The entry is removed under the part's own partName.
        /// </summary>
        public void clearPart(Part.ExchangePartObject epo)
        {
            if (partInfos.ContainsValue(epo))
            {
                MonoInterface.RemoveBindModleTo(epo, m_lo);
                Part.ExchangePartController.Instance.ReleasePart(epo);
                partInfos.Remove(epo.partName);
            }
        }

        /// <summary>
        /// Ignores loads that finish after Removed has run, or that produced no model.
        /// </summary>
        void LoadPartCallBack(Part.ExchangePartObject pi)
        {
            if (m_lo==null)
            {
                return;
            }

            if (pi.MainBody == null)
                return;

            SetPart(pi);
        }


        /// <summary>
        /// Defers the re-match to Update instead of doing it inside the notification.
        /// </summary>
        void OnVisible(object value, object attachParam)
        {
            if (m_lo.Visible)
            {
                m_MatchAllPartAnimation = true;
            }
        }

        /// <summary>
        /// Mirrors the owner's animation change on the matched parts and ignores notifications
        /// about other objects. If the clip is the same, it queues it again only when clearing is
        /// requested; otherwise it cross-fades to the new clip.
        /// </summary>
        void AnimationChanged(object value, object param)  // 播放
        {
            LogicNotifyData3 data = value as LogicNotifyData3;
            AnimationObject aniObj = data.animObj as AnimationObject;

            string animName = data.nowAnimName;
            string animNameBefor = data.preAnimName;
            WrapMode aniWarp = data.wrapMode;
            bool clearBeforAnim = data.bClearPreAnim;
            float fadeLength = data.fFadeTime;
            QueueMode aniMode = data.queueMode;

            if (aniObj != m_lo)
                return;

            if (animName == animNameBefor)
            {
                if (clearBeforAnim)
                {
                    CrossFadeQueued(animName, fadeLength, aniMode, aniWarp);
                }
                return;
            }

            CrossFade(animName, fadeLength, clearBeforAnim, aniWarp);
        }

        /// <summary>
        /// Queues the clip on each listed part that has a loaded model and that clip.
        /// WrapMode.Default leaves the part's own wrap mode unchanged.
        /// </summary>
        public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue, WrapMode wrapMode)
        {
            Part.ExchangePartObject pi;
            for (int i = 0; i < matchMainParts.Count; i++)
            {
                pi = null;
                partInfos.TryGetValue(matchMainParts[i], out pi);
                if (pi != null)
                {
                    if (pi.MainBody != null)
                    {
                        if (pi.ani != null)
                        {
                            if (pi.ani.GetClip(animation) != null)
                            {
                                pi.ani.CrossFadeQueued(animation, fadeLength, queue);
                                if (wrapMode != WrapMode.Default)
                                {
                                    pi.ani[animation].wrapMode = wrapMode;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With isClear, a queued copy using PlayNow replaces the current playback at once instead
        /// of blending with it.
        /// </summary>
        public void CrossFade(string animation, float fadeLength, bool isClear, WrapMode wrapMode)
        {
            Part.ExchangePartObject pi;
            for (int i = 0; i < matchMainParts.Count; i++)
            {
                pi = null;
                if (partInfos.TryGetValue(matchMainParts[i], out pi))
                {
                    if (pi.MainBody != null)
                    {
                        if (pi.ani != null)
                        {
                            if (pi.ani.GetClip(animation) != null)
                            {
                                if (isClear)
                                {
                                    pi.ani.CrossFadeQueued(animation, fadeLength, QueueMode.PlayNow);
                                }
                                else
                                {
                                    pi.ani.CrossFade(animation, fadeLength);
                                }

                                if (wrapMode != WrapMode.Default)
                                {
                                    pi.ani[animation].wrapMode = wrapMode;
                                }
                            }
                            else if (pi.ani.clip != null)
                            {
                                // A part without the requested clip fades back to its default
                                // clip, with its wrap mode reset to Default.
                                pi.ani.CrossFade(pi.ani.clip.name, fadeLength);
                                pi.ani[pi.ani.clip.name].wrapMode = WrapMode.Default;
                            }
                        }
                    }
                }
            }
        }
    }
}
