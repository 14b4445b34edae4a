/*
 * Drives a frame animation through a UFAni component. If none is serialized, the UFAni is taken
 * from the same object, given a back-reference to this control, and sent the by-now timing flag
 * whenever either is set. Frame index, loop count, play and stop are read from and written to the
 * UFAni. The skin refresh loads the FAniData for the current skin and takes the texture from it.
 * Frame, loop and animation end callbacks are turned into UI events for listeners.
 */
using UI.UGUI;
using UI.UGUI.FAnimation;
using UI.UiEvent;
using UI.UIRes;
using UnityEngine;
namespace UI.MUI
{
    public class MFAni : MDrawer
    {

        public static float Default_UpdateFrequence = 0.05f;//默认动画刷新时间
        public static float Default_UpdateFrequence_ClclByNow = 0.03f;//默认动画刷新时间
        [SerializeField]
        protected UFAni m_uFAni;
        [SerializeField]
        protected bool m_isCalcFTimeByNow = false;
        [SerializeField]
        protected float m_updateFrequence = 0;
        public MFAni()
        {
            m_uiType = (int)UiTypeEnmu.fani;
            m_canBeQuickFound = true;//默认情况下需求注册快速查找
        }
        protected override void OnAwake()
        {
            base.OnAwake();
            if (uFAni == null)
                uFAni = GetComponent<UFAni>();
            RefreshUFAni();
        }
        /// <summary>
        /// 动画组件
        /// </summary>
        public virtual UFAni uFAni
        {
            get { return m_uFAni; }
            set
            {
                m_uFAni = value;
                RefreshUFAni();
            }
        }
        protected virtual void RefreshUFAni()
        {
            if (m_uFAni == null)
                return;
            // Links the animation component back to this control before initialising it, then
            // copies the timing flag so both sides agree.
            uFAni.mFAni = this;
            uFAni.TryInit();
            m_uFAni.isCalcFTimeByNow = m_isCalcFTimeByNow;
        }
        public virtual bool isCalcFTimeByNow
        {
            get { return m_isCalcFTimeByNow; }
            set
            {
                m_isCalcFTimeByNow = value;
                m_uFAni.isCalcFTimeByNow = m_isCalcFTimeByNow;
            }
        }
        public virtual float updateFrequence
        {
            // A positive explicit value wins; otherwise the mode decides. For example,
            // m_updateFrequence 0 with isCalcFTimeByNow true gives 0.03, and with false gives
            // 0.05.
            get { return m_updateFrequence>0?m_updateFrequence: isCalcFTimeByNow? Default_UpdateFrequence_ClclByNow: Default_UpdateFrequence; }
            set
            {
                m_updateFrequence = value;
            }
        }
        public virtual bool isPlay
        {
            get { return m_uFAni.isPlay; }
        }
        /// <summary>
        /// 自动动画模式
        /// </summary>
        /// <param name="loop">循环次数</param>
        /// <param name="fIndex">起始帧索引</param>
        public virtual void Play(int loop = 1, int fIndex = 0)
        {
            // The frame index is set before the loop count and Play so that playback starts from
            // fIndex.
            frameIndex = fIndex;
            m_uFAni.loop = loop;
            m_uFAni.Play();
        }
        public virtual void Stop()
        {
            if (m_uFAni != null)
                m_uFAni.Stop();
        }
        public virtual void StopClear()
        {
            // -1 is written before stopping, so the frame index ends at -1 rather than at the
            // frame playback reached.
            frameIndex = -1;
            Stop();
        }
        public virtual int frameIndex
        {
            get { return m_uFAni.frameIndex; }
            set { m_uFAni.frameIndex = value; }
        }
        /// <summary>
        /// 动画剪辑
        /// </summary>
        public virtual FAniData fAniData
        {
            get
            {
                return uFAni.fAniData;
            }
            set
            {
                uFAni.fAniData = value;
            }
        }
        protected override void RefreshShowSkinResData()
        {
            // A null result also clears the texture, so a skin without animation data shows
            // nothing.
            fAniData = FAniData.TryGetFAniData(curShowSkin, true);
            if (fAniData == null)
                texture = null;
            else
                texture = fAniData.GetTexture();
        }
        /// <summary>
        /// 帧播放结束
        /// </summary>
        public virtual void OnFrameEnd()
        {
            // Each finished frame is reported as ItemIndexChange, each finished loop as
            // ValueChange, and the end of the whole animation as complete.
            DispatchEvent(UiEvtEnum.ItemIndexChange);
        }
        /// <summary>
        /// 循环结束
        /// </summary>
        public virtual void OnLoopEnd()
        {
            DispatchEvent(UiEvtEnum.ValueChange);
        }
        /// <summary>
        /// 播放动画结束
        /// </summary>
        public virtual void OnAniEnd()
        {
            DispatchEvent(UiEvtEnum.complete);
        }
        public override void Release()
        {
            // Playback stops before the base release; Stop tolerates a missing UFAni.
            Stop();
            base.Release();
        }
    }
}
