/*
 * Adds dynamically loaded skins to MUIBase. Three resource URLs are kept: the main skin, one shown
 * while it loads, and one shown when loading fails; each resolves to a ResData through resMgr, and
 * only the main one holds a reference. RefreshSkin releases a ResData that no longer matches the
 * URL, acquires a new one, and starts its load with SkinLoaded and SkinLoadError as callbacks
 * while the loading skin is shown. Whatever is chosen passes through SetShowSkinResData into the
 * RefreshShowSkinResData hook, which subclasses draw from. A config ID looked up through cfgMgr
 * binds config data onto the UI once it is awake.
 */
using UnityEngine;
using UI.UIRes;
using static IU;
using UI.UiCfg;

namespace UI.MUI
{
    public class MUIDynLoadBase : MUIBase
    {
        protected override void Awake()
        {
            base.Awake();
            // In the editor, config data is applied before the skins are refreshed, and the config
            // ID is then resolved again.
            if (UIUtil.MUI_EDITOR)
            {
                RefreshCfgData();
                RefreshUiCfgID();
            }
            // The loading and error ResData are resolved before RefreshSkin, because a missing
            // main skin fails at once and shows the error skin straight away.
            RefreshLoadingSkin();
            RefreshLoadErrorSkin();
            RefreshSkin();
        }

         #region Skin属性
        /// <summary>
        /// 当前显示的Skin资源数据
        /// </summary>
        protected UI.UIRes.ResData m_curSkinResData = null;

        /// <summary>
        /// Ui贴图所在的包路径
        /// </summary>
        [SerializeField]
        protected ResUrl m_uiSkinUrl = ResUrl.Empty;

        /// <summary>
        /// The main skin's ResData; it carries a reference added in RefreshSkin and removed in
        /// ReleaseRes.
        /// </summary>
        protected UI.UIRes.ResData m_skinResData = null;

         /// <summary>
        /// 贴图加载时显示
        /// </summary>
        [SerializeField]
        protected ResUrl m_loadingSkinUrl = ResUrl.Empty;

        /// <summary>
        /// The loading and error ResData are resolved without adding a reference and are never
        /// loaded here, so they appear only if they are already ready when chosen.
        /// </summary>
        protected UI.UIRes.ResData m_loadingSkinResData = null;


        /// <summary>
        /// 贴图加载出错时显示
        /// </summary>
        [SerializeField]
        protected ResUrl m_loadErrorSkinUrl = ResUrl.Empty;

        protected UI.UIRes.ResData m_loadErrorSkinResData = null;

        /// <summary>
        /// ui界面skin item
        /// </summary>
        public virtual string loadingSkin
        {
            get
            {
                return m_loadingSkinUrl.resUrl;
            }
            set
            {
                // Compares the full URL string, then parses the new value into the stored URL
                // parts before resolving it again.
                if (loadingSkin == value)
                    return;
                resMgr.AnalyticResName(value, ref m_loadingSkinUrl);
                RefreshLoadingSkin();
            }
        }

        public virtual ResUrl loadingSkinUrl
        {
            get
            {
                return m_loadingSkinUrl;
            }
            set
            {
                if (m_loadingSkinUrl == value)
                    return;
                m_loadingSkinUrl = value;
                RefreshLoadingSkin();
            }
        }

        public virtual string loadingSkinBundleUrl
        {
            get
            {
                return m_loadingSkinUrl.bundleUrl;
            }
            set
            {
                // Changing only the bundle or extension does not resolve again; the change applies
                // on the next RefreshLoadingSkin.
                m_loadingSkinUrl.bundleUrl = value;
            }
        }

        public virtual string loadingSkinResName
        {
            get
            {
                return m_loadingSkinUrl.resName;
            }
            set
            {
                if (m_loadingSkinUrl.resName == value)
                    return;
                m_loadingSkinUrl.resName = value;
                RefreshLoadingSkin();
            }
        }

        public virtual string loadingSkinResExt
        {
            get
            {
                return m_loadingSkinUrl.resExt;
            }
            set
            {
                m_loadingSkinUrl.resExt = value;
            }
        }

        public virtual void SetLoadingSkinUrl(string bundleUrl, string resName, string resExt = "png")
        {
            m_loadingSkinUrl.bundleUrl = bundleUrl;
            m_loadingSkinUrl.resName = resName;
            m_loadingSkinUrl.resExt = resExt;
            RefreshLoadingSkin();
        }

        protected virtual void RefreshLoadingSkin()
        {
            m_loadingSkinResData = resMgr.GetResData(m_loadingSkinUrl);
        }

        /// <summary>
        /// 是否加载中
        /// </summary>
        protected virtual bool isLoadingSkinShow { get { return m_loadingSkinResData != null && m_curSkinResData == m_loadingSkinResData; } }

        /// <summary>
        /// ui界面skin item
        /// </summary>
        public virtual string loadErrorSkin
        {
            get
            {
                return m_loadErrorSkinUrl.resUrl;
            }
            set
            {
                if (loadErrorSkin == value)
                    return;
                resMgr.AnalyticResName(value, ref m_loadErrorSkinUrl);
                RefreshLoadErrorSkin();
            }
        }

        public virtual ResUrl loadErrorSkinUrl
        {
            get
            {
                return m_loadErrorSkinUrl;
            }
            set
            {
                if (m_loadErrorSkinUrl == value)
                    return;
                m_loadErrorSkinUrl = value;
                RefreshLoadErrorSkin();
            }
        }

        public virtual string loadErrorSkinBundleUrl
        {
            get
            {
                return m_loadErrorSkinUrl.bundleUrl;
            }
            set
            {
                m_loadErrorSkinUrl.bundleUrl = value;
            }
        }

        public virtual string loadErrorSkinResName
        {
            get
            {
                return m_loadErrorSkinUrl.resName;
            }
            set
            {
                if (m_loadErrorSkinUrl.resName == value)
                    return;
                m_loadErrorSkinUrl.resName = value;
                RefreshLoadErrorSkin();
            }
        }

        public virtual string loadErrorSkinResExt
        {
            get
            {
                return m_loadErrorSkinUrl.resExt;
            }
            set
            {
                m_loadErrorSkinUrl.resExt = value;
            }
        }

        public virtual void SetLoadErrorSkinUrl(string bundleUrl, string resName, string resExt = "png")
        {
            m_loadErrorSkinUrl.bundleUrl = bundleUrl;
            m_loadErrorSkinUrl.resName = resName;
            m_loadErrorSkinUrl.resExt = resExt;
            RefreshLoadErrorSkin();
        }

        protected virtual void RefreshLoadErrorSkin()
        {
            m_loadErrorSkinResData = resMgr.GetResData(m_loadErrorSkinUrl);
        }
        /// <summary>
        /// 是否显示错误信息
        /// </summary>
        protected virtual bool isLoadErrorSkinShow { get { return m_loadErrorSkinResData != null && m_curSkinResData == m_loadErrorSkinResData; } }

        /// <summary>
        /// ui界面skin item 由 uiBundle uiResName uiResExt 3个字段的拼接而成，中间一个”／”,可为空
        /// </summary>
        public virtual string uiSkin
        {
            get
            {
                return m_uiSkinUrl.resUrl;
            }
            set
            {
                if (value == uiSkin)
                    return;
                // The old reference is released before the URL is replaced. Before Awake the new
                // URL is only stored, and Awake's own RefreshSkin loads it.
                ReleaseRes();
                resMgr.AnalyticResName(value, ref m_uiSkinUrl);
                if (!m_isAwake)
                    return;
                RefreshSkin();
            }
        }

        public virtual ResUrl uiSkinUrl
        {
            get
            {
                return m_uiSkinUrl;
            }
            set
            {
                if (m_uiSkinUrl == value)
                    return;
                ReleaseRes();
                m_uiSkinUrl = value;
                if (!m_isAwake)
                    return;
                RefreshSkin();
            }
        }

        public virtual string uiSkinBundleUrl
        {
            get
            {
                return m_uiSkinUrl.bundleUrl;
            }
            set
            {
                // Changing only the bundle or extension does not reload; the change applies on the
                // next RefreshSkin.
                m_uiSkinUrl.bundleUrl = value;
            }
        }

        public virtual string uiSkinResName
        {
            get
            {
                return m_uiSkinUrl.resName;
            }
            set
            {
                if (m_uiSkinUrl.resName == value)
                    return;
                m_uiSkinUrl.resName = value;
                // Refreshes directly; RefreshSkin itself releases the held ResData because its
                // name no longer matches the URL.
                RefreshSkin();
            }
        }

        public virtual string uiSkinResExt
        {
            get
            {
                return m_uiSkinUrl.resExt;
            }
            set
            {
                m_uiSkinUrl.resExt = value;
            }
        }

        public virtual void SetUiSkinUrl(string bundleUrl, string resName, string resExt = "png")
        {
            m_uiSkinUrl.bundleUrl = bundleUrl;
            m_uiSkinUrl.resName = resName;
            m_uiSkinUrl.resExt = resExt;
            RefreshSkin();
        }
        #endregion

        /// <summary>
        /// 刷新Skin显示
        /// </summary>
        public virtual void RefreshSkin()
        {
            OnSkinChange();
            PrepareForLoad();
            // The state is set to Loading before the load starts. If a callback has already run
            // inside DoTryLoadSkin, it has replaced that state, isLoading is false, and the
            // loading skin does not cover the result.
            m_loadState = ResLoadState.Loading;
            // A held ResData is kept only when its bundle, name and extension all match the URL;
            // any difference releases it so that a new one is fetched below.
            if (m_skinResData != null && (m_skinResData.bundleName != m_uiSkinUrl.bundleUrl || m_skinResData.name != m_uiSkinUrl.resName || m_skinResData.extention != m_uiSkinUrl.resExt))
                ReleaseRes();
            if (m_skinResData == null)
            {
                // AddResRefer runs only for a newly fetched ResData, pairing with the single
                // RemoveResRefer in ReleaseRes.
                m_skinResData = resMgr.GetResData(m_uiSkinUrl);
                if (m_skinResData != null)
                    m_skinResData.AddResRefer();
            }
            DoTryLoadSkin();
            if (isLoading)
                TryShowLoadingSkin();
        }

        #region 资源包加载信息数据
        [SerializeField]
        protected ResLoadState m_loadState = ResLoadState.Empty;
        /// <summary>
        /// 获取当前Skin资源加载状态
        /// </summary>
        public virtual ResLoadState loadState { get { return m_loadState; } }

        /// <summary>
        /// 是否加载中
        /// </summary>
        public virtual bool isLoading { get { return loadState == ResLoadState.Loading; } }

        /// <summary>
        /// 是否加载成功
        /// </summary>
        public virtual bool isLoadSuc { get { return loadState == ResLoadState.LoadedSuccess; } }

        #endregion

        #region alpha通道分离贴图数据属性
        /// <summary>
        /// 该skin 是否进行了alpha通道分离(该属性并不代表着skin中当前设定的贴图是否进行了分离，而是skin上的合并prefab是否进行了orl分离，可以通过这些属性获取到分别的贴图)
        /// </summary>
        public virtual bool alphaSplit { get { return m_skinResData != null && m_skinResData.alphaSplit; } }

        /// <summary>
        /// All alpha-split properties read the held main ResData, not the one currently shown, and
        /// give null or false without it.
        /// </summary>
        public virtual string alphaTextureName { get { return m_skinResData == null ? null : m_skinResData.alphaTextureName; } }

        /// <summary>
        /// skin alpha 通道分离贴图名字(不包含包含分离后缀)
        /// </summary>
        public virtual string alphaTextureResName { get { return m_skinResData == null ? null : m_skinResData.alphaTextureResName; } }

        /// <summary>
        /// skin alpha 通道分离贴图名字(包含分离后缀)
        /// </summary>
        public virtual string alphaTextureFlag { get { return m_skinResData == null ? null : m_skinResData.alphaTextureFlag; } }

        public virtual Texture2D alphaTexture { get { return m_skinResData == null ? null : m_skinResData.alphaTexture; } }
        #endregion

        /// <summary>
        /// skin所在的bundle 名字
        /// </summary>
        public virtual string uiBundleName
        {
            get
            {
                return m_skinResData == null ? null : m_skinResData.bundleName;
            }
        }

        protected virtual void OnSkinChange()
        {
        }

        /// <summary>
        /// 加载之前的准备
        /// </summary>
        protected virtual void PrepareForLoad() { }

        protected virtual void DoTryLoadSkin()
        {
            // With no ResData for the URL, the error path runs at once and no load is started.
            if (m_skinResData == null)
                SkinLoadError();
            else
                m_skinResData.TryLoad(SkinLoaded, SkinLoadError);
        }

        /// <summary>
        /// 尝试显示载入时的资源
        /// </summary>
        protected virtual void TryShowLoadingSkin()
        {
            SetShowSkinResData(m_loadingSkinResData);
        }

        /// <summary>
        /// Skin贴图加载出错
        /// </summary>
        protected virtual void SkinLoadError()
        {
            // Failure sets the state, shows the error skin, then runs the OnSkinLoadError hook for
            // subclasses.
            m_loadState = ResLoadState.LoadError;

            TryShowLoadErrorSkin();
            OnSkinLoadError();
        }

        /// <summary>
        /// 尝试显示载入出错时的资源
        /// </summary>
        protected virtual void TryShowLoadErrorSkin()
        {
            SetShowSkinResData(m_loadErrorSkinResData);
        }

        protected virtual void OnSkinLoadError() { }

        /// <summary>
        /// Skin贴图加载完成
        /// </summary>
        protected virtual void SkinLoaded()
        {
            // Success sets the state, shows the main ResData, then runs the OnSkinLoaded hook for
            // subclasses.
            m_loadState = ResLoadState.LoadedSuccess;

            TryShowLoadedSkin();
            OnSkinLoaded();
        }

        /// <summary>
        /// 尝试显示加载好的Skin
        /// </summary>
        protected virtual void TryShowLoadedSkin()
        {
            SetShowSkinResData(m_skinResData);
        }

        protected virtual void OnSkinLoaded()
        {

        }

        /// <summary>
        /// 尝试显示某个Skin
        /// </summary>
        /// <param name="resData"></param>
        protected virtual void SetShowSkinResData(ResData resData)
        {
            // Only ready data is shown and anything else shows nothing; RefreshShowSkinResData
            // runs in both cases, so subclasses can clear their display.
            if (resData != null && resData.isReady)
                m_curSkinResData = resData;
            else
                m_curSkinResData = null;
            RefreshShowSkinResData();
        }

        /// <summary>
        /// 刷新当前Skin资源数据的实际显示内容
        /// </summary>
        protected virtual void RefreshShowSkinResData()
        {

        }

        /// <summary>
        /// 获取当前显示的skin的url，用于外部进行收集
        /// </summary>
        public virtual string curShowSkin
        {
            get
            {
                // Null while nothing is shown.
                return m_curSkinResData == null ? null : m_curSkinResData.resUrl;
            }
        }

        /// <summary>
        /// 获取某资源包中指定名字和类型的资源
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="resName"></param>
        /// <param name="ext"></param>
        /// <returns></returns>
        public override T GetSkinResObj<T>(string resName = null, string ext = null)
        {
            return GetSkinResObj<T>(m_curSkinResData, resName, ext);
        }

        public override T GetSkinResObj<T>(ResData resData, string resName, string ext)
        {
            if (resData == null)
                return default(T);
            // An empty name returns the ResData's main object. An empty extension turns the name
            // into a suffix of the ResData's own name and reuses its extension: name "btn",
            // extension "png" and resName "_h" look up "btn_h" with "png" in the same bundle.
            if (string.IsNullOrEmpty(resName))
                return resData.obj as T;
            if (string.IsNullOrEmpty(ext))
            {
                resName = resData.name + resName;
                ext = resData.extention;
            }
            return resData.bundle.GetResObj(resName, ext) as T;
        }

        public override Texture2D GetMainTexture()
        {
            return GetMainTexture(m_curSkinResData);
        }

        public override Texture2D GetMainTexture(ResData resData)
        {
            if (resData == null)
                return null;
            // Takes the main texture of the ResData's bundle, not of the ResData itself.
            return resData.bundle.mainTexture;
        }

        #region 界面配置

        protected string m_uiCfgTag = null;
        /// <summary>
        /// 配置标记（有些相同节点想要绑定不同的配置的时候可用来区分）
        /// </summary>
        public virtual string uiCfgTag { get { return m_uiCfgTag; } }

        /// <summary>
        /// 界面配置ID
        /// </summary>
        [SerializeField]
        protected string m_uiCfgID;

        /// <summary>
        /// 界面配置ID
        /// </summary>
        public virtual string uiCfgID
        {
            get
            {
                return m_uiCfgID;
            }
            set
            {
                if (m_uiCfgID == value)
                    return;
                m_uiCfgID = value;
                RefreshUiCfgID();
            }
        }

        public virtual void RefreshUiCfgID()
        {
            // Looks up config by tag and ID and binds the result even when it is null;
            // RefreshCfgData then skips applying it.
            BindUiCfgData(cfgMgr.GetUiCfgData(uiCfgTag, uiCfgID));
        }

        /// <summary>
        /// 界面配置数据
        /// </summary>
        protected UiCfgData m_cfgData = null;

        /// <summary>
        /// 绑定界面具体配置文件（最好用于Active状态已改变的节点，因为是否 m_cfgData 也会触发Active状态改变）
        /// </summary>
        public virtual void BindUiCfgData(UiCfgData data)
        {
            m_cfgData = data;
            RefreshCfgData();
        }

        public virtual void RefreshCfgData()
        {
            // Before Awake the data is only stored; it is applied by a later RefreshCfgData call.
            if (m_cfgData == null || !m_isAwake)
                return;
            m_cfgData.BindUiPro(this);
        }

        #endregion

        protected virtual void ReleaseRes()
        {
            if (m_skinResData == null)
                return;
            // Pending callbacks are cancelled while loading, before the reference is dropped and
            // the field is cleared.
            if (isLoading)
                m_skinResData.CancelLoading(SkinLoaded, SkinLoadError);
            m_skinResData.RemoveResRefer();
            m_skinResData = null;
        }

        public override void Release()
        {
            // The skin reference is dropped before the base release runs.
            ReleaseRes();
            base.Release();
        }
    }
}
