/*
 * Holds a frame-animation definition (size, pivot, frame list and source sprite path) as a
 * ScriptableObject, and keeps a static registry of definitions keyed by id. TryGetFAniData
 * resolves a sprite path in three steps: it checks the registry, then loads a matching .asset
 * through IU.resMgr, and finally builds a grid sprite-sheet animation from numbers encoded in the
 * file name. Whatever it finds is given the .asset name as its id and registered. Each frame holds
 * a back-reference to its owner, which AddFrameData and CopyTo set to the list that now holds it.
 * The sprite itself is loaded lazily from spriteUrl on first access.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Text.RegularExpressions;
using UI.UIRes;

namespace UI.UGUI.FAnimation
{
    /// <summary>
    /// Frames and their point data are serialised with the asset, while spriteData is looked up at
    /// runtime from spriteUrl and cached in the unserialised m_spriteData.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 帧动画数据对象
    /// </summary>
    public class FAniData : ScriptableObject
    {
        /// <summary>
        /// 名字信息解析类
        /// </summary>
        public static readonly Regex nameInfoRegex = new Regex(@"(.+?)\.(\d+)\.(\d+)\.(\d+)\.png$",RegexOptions.Singleline);
        /// <summary>
        /// 尝试获取或者创建帧动画数据实例
        /// </summary>
        /// <param name="uiSkin">sprite皮肤</param>
        /// <param name="autoCreateData">自动创建状态</param>
        /// <returns>帧动画数据</returns>
        public static FAniData TryGetFAniData(string uiSkin, bool autoCreateData = true)
        {
            // Null or empty input returns null without touching the registry.
            if (string.IsNullOrEmpty(uiSkin))
            {
                return null;
            }
            // The registry key and resource name is the sprite path with its png extension swapped
            // for .asset, e.g. "fx/fire.4.2.100.png" becomes "fx/fire.4.2.100.asset".
            string assetName = Regex.Replace(uiSkin,".png",".asset");
            // A registered instance wins over loading, so repeated calls for the same path return
            // the same object.
            FAniData aData = GetAniData(assetName);
            if(aData!=null)
            {
                return aData;
            }
            // Next try a prebuilt data asset under that name. A definition is built from the file
            // name only when no asset exists and autoCreateData is set.
            aData = IU.resMgr.GetResObj<FAniData>(assetName);
            if(aData==null&&autoCreateData)
            {
                Match nameInfoMatch = nameInfoRegex.Match(uiSkin);
                // Only names ending in three dot-separated integers before .png qualify. The
                // groups are read as columns, rows and a per-frame time in milliseconds.
                if(nameInfoMatch!=null&&nameInfoMatch.Success)
                {
                    Sprite srt = IU.resMgr.GetResObj<Sprite>(uiSkin);
                    // The outer UV of the sprite inside its texture is (xMin, yMin, xMax, yMax).
                    // When no sprite loads, the zero rect makes every frame's UV zero.
                    Vector4 uv = srt==null ? Vector4.zero : UnityEngine.Sprites.DataUtility.GetOuterUV(srt);
                    aData = TryParseFAniDataByPngUiSkin(nameInfoMatch,uv);
                    // The sheet path is kept so that spriteData can load the image later.
                    aData.spriteUrl = uiSkin;
                }
            }
            if(aData!=null)
            {
                // The id is set before registering because AddAniData skips entries with an empty
                // id. If the id is already present, the first instance stays in the registry.
                aData.id = assetName;
                AddAniData(aData);
            }
            return aData;
        }
        /// <summary>
        /// 尝试用png敞亮解析
        /// </summary>
        /// <param name="nameInfoMatch">名字信息匹配对象</param>
        /// <param name="uv">对应的UV坐标</param>
        /// <returns></returns>
        public static FAniData TryParseFAniDataByPngUiSkin(Match nameInfoMatch, Vector4 uv)
        {
            FAniData aniData = null;
            // A null or failed match returns null.
            if(nameInfoMatch!=null&&nameInfoMatch.Success)
            {
                aniData = new FAniData();
                // Grid-sheet animations built here are tagged with type 2.
                aniData.aniType = 2;
                aniData.width = int.Parse(nameInfoMatch.Groups[2].Value);
                aniData.height = int.Parse(nameInfoMatch.Groups[3].Value);
                // Milliseconds become seconds, and every frame gets the same duration, e.g. 100
                // gives 0.1 s.
                float duration = int.Parse(nameInfoMatch.Groups[4].Value)/1000f;
                float frameNum = aniData.width*aniData.height;
                // One cell's size in UV space is the sprite's UV span divided by the number of
                // columns and rows.
                float disU = (uv.z-uv.x)/aniData.width;
                float disV = (uv.w-uv.y)/aniData.height;
                // Cells are read row by row starting from the top. For "fire.4.2.100.png" with
                // outer UV (0,0,1,1) there are 8 frames and each cell is 0.25 by 0.5. Frame 5 is
                // column 5%4=1 and row floor(5/4)=1, so u=0.25 and v=(2-1-1)*0.5=0. That is the
                // second cell of the bottom row, because v grows upward.
                for(int i=0;i<frameNum;i++)
                {
                    float u = uv.x+(i%aniData.width)*disU;
                    float v = uv.y+(aniData.height-Mathf.FloorToInt(i/aniData.width)-1)*disV;
                    float u2 = u+disU;
                    float v2 = v+disV;
                    FAniFrameData frameData = new FAniFrameData();
                    frameData.aniData = aniData;
                    // frameNum is still the count before this frame is added, which gives indices
                    // 0, 1, 2, and so on.
                    frameData.frameIndex = aniData.frameNum;
                    frameData.duration = duration;
                    frameData.points = new FAniFramePointData[4];
                    // The corners go bottom-left, top-left, top-right, bottom-right, with
                    // positions normalised to 0..1 of the drawn rect. FAniFrameData.OnPopulateMesh
                    // turns each consecutive group of four into two triangles.
                    frameData.points[0] = new FAniFramePointData(0,0,u,v,0,0);
                    frameData.points[1] = new FAniFramePointData(0,1,u,v2,0,0);
                    frameData.points[2] = new FAniFramePointData(1,1,u2,v2,0,0);
                    frameData.points[3] = new FAniFramePointData(1,0,u2,v,0,0);
                    aniData.AddFrameData(frameData);
                }
            }
            return aniData;
        }
        /// <summary>
        /// 帧动画数据
        /// </summary>
        protected static Dictionary<string, FAniData> m_aniDatas = new Dictionary<string, FAniData>();
        /// <summary>
        /// 唯一标识
        /// </summary>
        [SerializeField]
        protected string m_id = null;
        /// <summary>
        /// 动画类型，请参考 FAniCtrl 类中，动画类型静态常量说明
        /// </summary>
        [SerializeField]
        protected int m_aniType = 0;
        /// <summary>
        /// sprite资源路径（为了减少资源内存）
        /// </summary>
        [SerializeField]
        protected string m_spriteUrl = null;
        /// <summary>
        /// Sprite 资源数据
        /// </summary>
        protected SpriteData m_spriteData = null;
        /// <summary>
        /// 宽
        /// </summary>
        [SerializeField]
        protected float m_width = 0;
        /// <summary>
        /// 高
        /// </summary>
        [SerializeField]
        protected float m_height = 0;
        /// <summary>
        /// 锚点位置
        /// </summary>
        [SerializeField]
        protected Vector2 m_pivot = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// 所有帧数据
        /// </summary>
        [SerializeField]
        protected List<FAniFrameData> m_frames = new List<FAniFrameData>();
        /// <summary>
        /// 是否保持原始大小
        /// </summary>
        [SerializeField]
        protected bool m_keepImgOriginalSize = false;
        /// <summary>
        /// 是否是多动画配置
        /// </summary>
        [SerializeField]
        protected bool m_isMultAni = false;

        public FAniData()
        {

        }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public virtual string id
        {
            set {m_id = value; }
            get {return m_id; }
        }
        /// <summary>
        /// 动画类型，请参考 FAniCtrl 类中，动画类型静态常量说明
        /// </summary>
        public virtual int aniType
        {
            set {m_aniType = value; }
            get {return m_aniType; }
        }
        /// <summary>
        /// sprite资源路径（为了减少资源内存）
        /// </summary>
        public string spriteUrl
        {
            set { m_spriteUrl = value; }
            get { return m_spriteUrl; }
        }

        /// <summary>
        /// 宽
        /// </summary>
        public virtual float width
        {
            set {m_width = value; }
            get {return m_width; }
        }
        /// <summary>
        /// 高
        /// </summary>
        public virtual float height
        {
            set {m_height = value; }
            get {return m_height; }
        }
        /// <summary>
        /// 锚点位置
        /// </summary>
        public virtual Vector2 pivot
        {
            set { m_pivot = value; }
            get { return m_pivot; }
        }
        /// <summary>
        /// 锚点位置
        /// </summary>
        public virtual float pivotX
        {
            // Vector2 is a struct, so Set on the field changes the stored pivot in place.
            set { m_pivot.Set(value, m_pivot.y); }
            get { return m_pivot.x; }
        }
        /// <summary>
        /// 锚点位置
        /// </summary>
        public virtual float pivotY
        {
            set { m_pivot.Set(m_pivot.x, value); }
            get { return m_pivot.y; }
        }
        /// <summary>
        /// 取帧数量
        /// </summary>
        public virtual int frameNum
        {
            // This is the number of frames actually added, which can differ from width*height.
            get { return m_frames.Count; }
        }
        /// <summary>
        /// 添加帧数据
        /// </summary>
        /// <param name="frameData">帧数据</param>
        public virtual void AddFrameData(FAniFrameData frameData)
        {
            if(frameData==null)
                return;
            // The frame's back-reference is pointed at this instance, replacing any earlier owner.
            frameData.aniData = this;
            m_frames.Add(frameData);
        }
        /// <summary>
        /// 取某一帧对应的数据
        /// </summary>
        /// <param name="index">帧索引</param>
        /// <returns>帧数据</returns>
        public virtual FAniFrameData GetFrameData(int index)
        {
            // Out-of-range indices return null instead of throwing.
            if(index<0||index>=m_frames.Count)
                return null;
            return m_frames[index];
        }
        /// <summary>
        /// 是否保持原始大小（为了保证渲染有效）
        /// </summary>
        public bool keepImgOriginalSize
        {
            set { m_keepImgOriginalSize = value; }
            get { return m_keepImgOriginalSize; }
        }
        /// <summary>
        /// 是否是多动画配置
        /// </summary>
        public bool isMultAni
        {
            set { m_isMultAni = value; }
            get { return m_isMultAni; }
        }
        /// <summary>
        /// 尝试添加动画数据
        /// </summary>
        /// <param name="aniData">动画数据</param>
        public static void AddAniData(FAniData aniData)
        {
            // Entries without an id are ignored, and a duplicate id leaves the existing instance
            // in place.
            if(aniData==null||string.IsNullOrEmpty(aniData.id))
                return;
            if(m_aniDatas.ContainsKey(aniData.id))
                return;
            m_aniDatas.Add(aniData.id,aniData);
        }
        
        public static FAniData GetAniData(string id)
        {
            if(string.IsNullOrEmpty(id))
                return null;
            FAniData aniData = null;
            m_aniDatas.TryGetValue(id,out aniData);
            return aniData;
        }

        /// <summary>
        /// Loaded once from spriteUrl through IU.resMgr and then cached. If the lookup returns
        /// nothing or a non-SpriteData object, the field stays null and the lookup runs again on
        /// the next read.
        /// </summary>
        public virtual SpriteData spriteData
        {
            get
            {
                if(m_spriteData==null&&!string.IsNullOrEmpty(m_spriteUrl))
                    m_spriteData = IU.resMgr.GetResData(m_spriteUrl) as SpriteData;
                return m_spriteData;
            }
        }
        /// <summary>
        /// 取sprite图
        /// </summary>
        /// <returns></returns>
        public virtual Sprite GetImageSprite()
        {
            // Reading spriteData here triggers the lazy load.
            if(spriteData!=null)
                return spriteData.obj as Sprite;
            return null;
        }
        /// <summary>
        /// 取图片
        /// </summary>
        /// <returns></returns>
        public virtual Texture GetTexture()
        {
            Sprite srt = GetImageSprite();
            if(srt!=null)
                return srt.texture;
            return null;
        }
        /// <summary>
        /// Frames are deep-copied: each is cloned and its back-reference is pointed at the target,
        /// because FAniFrameData.CopyTo leaves aniData unset. The cached sprite data is not copied,
        /// so the target loads it again from spriteUrl.
        /// </summary>
        public virtual void CopyTo(FAniData data)
        {
            if(data==null)
                return;
            data.id = id;
            data.aniType = aniType;
            data.spriteUrl = spriteUrl;
            data.width = width;
            data.height = height;
            if(m_frames!=null)
            {
                data.m_frames = new List<FAniFrameData>();
                for(int i=0;i<m_frames.Count;i++)
                {
                    data.m_frames.Add(m_frames[i].Clone());
                    data.m_frames[i].aniData = data;
                }
            }
            else
                data.m_frames = null;
            data.keepImgOriginalSize = keepImgOriginalSize;
            data.isMultAni = isMultAni;
        }

        public virtual FAniData Clone()
        {
            // The copy is a separate instance and is not added to the static registry.
            FAniData data = new FAniData();
            CopyTo(data);
            return data;
        }
    }
}
