/*
 * Draws a frame animation as a UGUI graphic built on URawImage, with an FAniCtrl holding the
 * playback state. Play starts a repeating timer through IU.gUpdateMgr, and each tick calls
 * DoUpdate, which advances the controller and forwards frame, loop and end events to the optional
 * MFAni. Stop clears that timer. When the controller changes frame it calls OnVDirty, which either
 * moves the raw image's uvRect or requests a mesh rebuild; OnPopulateMesh then draws the current
 * frame's points.
 */
using UnityEngine;
using UI.MUI;
using UI.UIGUpdate;

namespace UI.UGUI.FAnimation
{
    /// <summary>
    /// 帧动画画新类
    /// </summary>
    public class UFAni : URawImage
    {
        /// <summary>
        /// Created with OnVDirty as its change callback. Most properties below read or write it
        /// directly, so the constructor, Awake and the mFAni setter all call TryInit to make sure
        /// it exists.
        /// </summary>
        protected FAniCtrl m_aniCtrl;

        [SerializeField]
        /// <summary>
        /// mui的数据对象
        /// </summary>
        protected MFAni m_mFAni = null;


        public UFAni()
        {
            // Awake also calls TryInit, which does nothing once the controller exists, so the same
            // controller is kept.
            TryInit();
        }

        protected override void Awake()
        {
            base.Awake();
            TryInit();
        }

        /// <summary>
        /// mui的数据对象
        /// </summary>
        public virtual MFAni mFAni
        {
            set {m_mFAni = value; TryInit(); }
            get {return m_mFAni; }
        }

        public virtual void TryInit()
        {
            if(m_aniCtrl==null)
                m_aniCtrl = new FAniCtrl(OnVDirty);
        }


        /// <summary>
        /// 是否用当前真实时间计算时间来找播放帧
        /// </summary>
        public virtual bool isCalcFTimeByNow
        {
            set { m_aniCtrl.isCalcFTimeByNow = value; }
            get { return m_aniCtrl.isCalcFTimeByNow; }
        }
        /// <summary>
        /// 是否正在播放
        /// </summary>
        public virtual bool isPlay
        {
            get { return m_aniCtrl.isPlay; }
        }
        /// <summary>
        /// 从当前位置开始播放
        /// </summary>
        public virtual void Play()
        {
            m_aniCtrl.Play();
            // The tick interval in seconds comes from the MFAni's updateFrequence, or is 0.05 s
            // (20 ticks per second) when there is none.
            IU.gUpdateMgr.DoLoop(mFAni==null?0.05f:mFAni.updateFrequence,DoUpdate,null);
        }
        /// <summary>
        /// 停止播放
        /// </summary>
        public virtual void Stop()
        {
            if(m_aniCtrl!=null)
                m_aniCtrl.Stop();
            IU.gUpdateMgr.ClearUpdateTimer(DoUpdate);
        }
        /// <summary>
        /// 循环播放次数，小于等于0表示一直循环
        /// </summary>
        public virtual int loop
        {
            set { m_aniCtrl.loop = value; }
            get { return m_aniCtrl.loop; }
        }
        /// <summary>
        /// 动画数据
        /// </summary>
        public virtual FAniData fAniData
        {
            set 
            {
                // Setting the same data again is ignored; a change marks layout, vertices and
                // material dirty.
                if(m_aniCtrl.fAniData==value)
                    return;
                m_aniCtrl.fAniData = value;
                SetAllDirty();
            }
            get { return m_aniCtrl.fAniData; }
        }
        /// <summary>
        /// 手动播放某一帧
        /// </summary>
        public virtual int frameIndex
        {
            set { m_aniCtrl.frameIndex = value; }
            get { return m_aniCtrl.frameIndex; }
        }
        /// <summary>
        /// 当前帧
        /// </summary>
        public virtual FAniFrameData curFrameData
        {
            set { m_aniCtrl.curFrameData = value; }
            get { return m_aniCtrl.curFrameData; }
        }
        /// <summary>
        /// 当前帧是否采用uv绘制
        /// </summary>
        public virtual bool useUvRectDraw
        {
            get{return curFrameData!=null&&curFrameData.useUvRect; }
        }


        protected virtual void OnVDirty(FAniCtrl ctrl)
        {
            // Uv-rect frames only move the raw image's uvRect, while point frames need the mesh
            // rebuilt.
            if(useUvRectDraw)
                uvRect = curFrameData.uvRect;
            else
                SetVerticesDirty();
        }

        public virtual void DoUpdate(TimerHandler timer, object paramList)
        {
            // A false result from the controller means nothing changed on this tick, so no events
            // fire.
            if(m_aniCtrl==null||!m_aniCtrl.DoUpdate())
                return;
            // Stop runs before the events, so an OnAniEnd handler sees the timer already cleared.
            if(m_aniCtrl.isAniEnd)
                Stop();
            if(m_mFAni!=null)
            {
                m_mFAni.OnFrameEnd();
                if(m_aniCtrl.isLoopEnd)
                    m_mFAni.OnLoopEnd();
                if(m_aniCtrl.isAniEnd)
                    m_mFAni.OnAniEnd();
            }
        }

        /// <summary>
        /// 设置为原始大小。
        /// </summary>
        public override void SetNativeSize()
        {
            if(fAniData!=null)
            {
                float w = fAniData.width;
                float h = fAniData.height;
                // Anchors are collapsed onto anchorMin so that sizeDelta equals the final size,
                // which is taken from the data's width and height.
                rectTransform.anchorMax = rectTransform.anchorMin;
                UIUtil.tV2.Set(w,h);
                rectTransform.sizeDelta = UIUtil.tV2;
                SetVerticesDirty();
            }
        }

        protected override void OnPopulateMesh(UnityEngine.UI.VertexHelper vh)
        {
            if(useUvRectDraw)// 采用uv绘制方式
            {
                base.OnPopulateMesh(vh);
                return;
            }
            Color c = color;
            vh.Clear();
            // With no frame to draw, four zero vertices and no triangles are emitted, so nothing
            // is visible.
            if(m_aniCtrl==null||curFrameData==null||curFrameData.pointNum<=0)
            {
                vh.AddVert(Vector3.zero,c,Vector2.zero);
                vh.AddVert(Vector3.zero,c,Vector2.zero);
                vh.AddVert(Vector3.zero,c,Vector2.zero);
                vh.AddVert(Vector3.zero,c,Vector2.zero);
                return;
            }
            Rect rt = GetPixelAdjustedRect();
            // The rect is converted to (xMin, yMin, xMax, yMax), the form
            // FAniFrameData.OnPopulateMesh expects.
            UIUtil.tV4.Set(rt.x,rt.y,rt.x+rt.width,rt.y+rt.height);
            curFrameData.OnPopulateMesh(this,vh,UIUtil.tV4);
        }
    }
}
