/*
 * Describes one frame of an animation: its display time, a list of textured points, and an
 * optional uv rect used in place of the points. The owning FAniData, reached through the aniData
 * back-reference, supplies the sprite bundle in which this frame's imageName is resolved. When
 * drawn as a mesh, UFAni passes OnPopulateMesh its pixel rect, and the frame emits one quad for
 * every four points.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UI.UIRes;

namespace UI.UGUI.FAnimation
{
    [Serializable]
    /// <summary>
    /// 帧动画某一帧数据对象
    /// </summary>
    public class FAniFrameData
    {
        /// <summary>
        /// 动画索引
        /// </summary>
        [SerializeField]
        public FAniData aniData = null;
        /// <summary>
        /// 帧索引
        /// </summary>
        [SerializeField]
        protected int m_frameIndex = -1;
        /// <summary>
        /// 每帧时间
        /// </summary>
        [SerializeField]
        protected float m_duration = 0;
        /// <summary>
        /// 点数据
        /// </summary>
        [SerializeField]
        protected FAniFramePointData[] m_points = null;
        /// <summary>
        /// 图片名
        /// </summary>
        [SerializeField]
        protected string m_imageName = null;
        /// <summary>
        /// 是否采用uv画
        /// </summary>
        [SerializeField]
        protected bool m_useUvRect = false;
        /// <summary>
        /// uv Rect
        /// </summary>
        [SerializeField]
        protected Rect m_uvRect = Rect.zero;
        /// <summary>
        /// Sprite 资源数据
        /// </summary>
        protected SpriteData m_spriteData = null;
        /// <summary>
        /// 点对应的uv数据
        /// </summary>
        protected Vector2[] m_pointUVs = null;
        /// <summary>
        /// 点对应的锚点独立偏移数据
        /// </summary>
        protected Vector2[] m_pointPOffs = null;

        public FAniFrameData()
        {

        }
        /// <summary>
        /// 动画类型
        /// </summary>
        public virtual int aniType
        {
            get { return aniData.aniType; }
        }
        /// <summary>
        /// 帧索引
        /// </summary>
        public virtual int frameIndex
        {
            set {m_frameIndex = value; }
            get {return m_frameIndex; }
        }
        /// <summary>
        /// 每帧时间
        /// </summary>
        public virtual float duration
        {
            set {m_duration = value; }
            get {return m_duration; }
        }
        /// <summary>
        /// 图片名
        /// </summary>
        public virtual string imageName
        {
            set {m_imageName = value; }
            get {return m_imageName; }
        }
        /// <summary>
        /// Sprite 资源数据
        /// </summary>
        public virtual SpriteData spriteData
        {
            get
            {
                // Resolved only once the owner's sprite data exists. imageName is split at its
                // last dot into resource id and extension, e.g. "run_01.png" gives "run_01" and
                // "png". A name without a dot leaves the data null.
                if(m_spriteData==null&&aniData!=null&&aniData.spriteData!=null&&!string.IsNullOrEmpty(m_imageName))
                {
                    int index = m_imageName.LastIndexOf('.');
                    if(index>=0)
                    {
                        string rid = m_imageName.Substring(0,index);
                        string exName = m_imageName.Substring(index+1);
                        m_spriteData = aniData.spriteData.bundle.GetResData(rid,exName) as SpriteData;
                    }
                }
                return m_spriteData;
            }
        }
        /// <summary>
        /// 点数量
        /// </summary>
        public virtual int pointNum
        {
            get
            {
                if(m_points!=null)
                    return m_points.Length;
                return 0;
            }
        }
        /// <summary>
        /// 点数据
        /// </summary>
        public virtual FAniFramePointData[] points
        {
            set {m_points = value; }
            get {return m_points; }
        }
        /// <summary>
        /// 取点数据
        /// </summary>
        /// <returns>点数据</returns>
        public virtual FAniFramePointData GetPointData(int index)
        {
            // Returns null when there are no points or the index is out of range.
            if(m_points!=null&&index>=0&&index<m_points.Length)
                return m_points[index];
            return null;
        }
        /// <summary>
        /// 是否采用uv画
        /// </summary>
        public virtual bool useUvRect
        {
            set {m_useUvRect = value; }
            get {return m_useUvRect; }
        }
        /// <summary>
        /// uv Rect
        /// </summary>
        public virtual Rect uvRect
        {
            set {m_uvRect = value; }
            get {return m_uvRect; }
        }
        /// <summary>
        /// 点对应的uv坐标
        /// </summary>
        public Vector2[] pointUVs
        {
            get
            {
                // Built from the current points on first read and then cached, so assigning points
                // afterwards does not rebuild it.
                if(m_pointUVs==null)
                {
                    m_pointUVs = new Vector2[pointNum];
                    for(int i=0;i<pointNum;i++)
                        m_pointUVs[i] = points[i].uv;
                }
                return m_pointUVs;
            }
        }
        /// <summary>
        /// 点对应的锚点独立偏移数据
        /// </summary>
        public Vector2[] pointPOffs
        {
            get
            {
                // Cached in the same way as pointUVs, from each point's pivot offset.
                if(m_pointPOffs==null)
                {
                    m_pointPOffs = new Vector2[pointNum];
                    for(int i=0;i<pointNum;i++)
                        m_pointPOffs[i] = points[i].pivotOff;
                }
                return m_pointPOffs;
            }
        }

        /// <summary>
        /// Copies the time, image name, uv rect settings and deep clones of the points. aniData and
        /// the cached arrays are not copied, so the caller must set an owner, as FAniData.CopyTo
        /// does.
        /// </summary>
        public virtual void CopyTo(FAniFrameData data)
        {
            if(data==null)
                return;
            data.frameIndex = frameIndex;
            data.duration = duration;
            data.imageName = imageName;
            if(points!=null)
            {
                data.points = new FAniFramePointData[pointNum];
                for(int i=0;i<pointNum;i++)
                    data.points[i] = points[i].Clone();
            }
            else
                data.points = null;
            data.useUvRect = useUvRect;
            data.uvRect = uvRect;
        }

        public virtual FAniFrameData Clone()
        {
            FAniFrameData data = new FAniFrameData();
            CopyTo(data);
            return data;
        }

        /// <summary>
        /// rect is (xMin, yMin, xMax, yMax) in local pixels, and each point's normalised pos is
        /// scaled into it. For example, pos (1,0) in rect (-50,-25,50,25) lands at (50,-25).
        /// </summary>
        public virtual void OnPopulateMesh(UFAni uFAni,UnityEngine.UI.VertexHelper vh,Vector4 rect)
        {
            FAniFramePointData pdata;
            float w = rect.z - rect.x;
            float h = rect.w - rect.y;
            // Vertex indices are taken from i, so the helper must be empty on entry; UFAni clears
            // it before calling.
            for(int i=0;i<pointNum;i++)
            {
                pdata = GetPointData(i);
                // AddVert takes the Vector3 by value, so the shared scratch vector can be reused
                // for the next point.
                UIUtil.tV3.Set(rect.x+pdata.pos.x*w,rect.y+pdata.pos.y*h,0);
                vh.AddVert(UIUtil.tV3,uFAni.color,pdata.uv);
                // After every fourth point, the last four vertices form a quad: for i=3 the
                // triangles are (0,1,2) and (2,3,0). Points left over past a multiple of four add
                // vertices but no triangles.
                if((i+1)%4==0)
                {
                    vh.AddTriangle(i-3,i-2,i-1);
                    vh.AddTriangle(i-1,i,i-3);
                }
            }
        }
    }
}
