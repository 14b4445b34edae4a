/*
 * Loads one scene additively in two stages, first its asset bundle through AsyncLoadInterface and
 * then the scene itself through SceneManager, and can unload it again. Instances come from a
 * shared pool via GetNode, which starts the bundle load at once, and go back via Recover. Apart
 * from Unload on a scene that never loaded, progress after the bundle stage is only detected in
 * Update, so the owner has to call it repeatedly. Update retries failed bundle loads, sees when
 * the load or unload operation is done, and raises the static load-end and unload-end callbacks,
 * which all instances share.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ResourceLoad;

public enum AdditiveSceneState
{
    None,
    LoadingBundle,
    LoadingAsset,
    loadEnd,
    Stop,
    Unloading,
    UnLoadEnd
}
public delegate void OnAdditiveSceneObjectLoadEnd(AdditiveSceneObject aso);
public delegate void OnAdditiveSceneObjectUnLoadEnd(AdditiveSceneObject aso);

public class AdditiveSceneObject
{
    private static SimpleObjectPoll<AdditiveSceneObject> m_Pool = new SimpleObjectPoll<AdditiveSceneObject>();
    public static OnAdditiveSceneObjectLoadEnd m_OnAdditiveSceneObjectLoadEnd;
    public static OnAdditiveSceneObjectUnLoadEnd m_OnAdditiveSceneObjectUnLoadEnd;
    ResourceLoad.OnSuccess m_OnSuccess;
    ResourceLoad.OnError m_OnError;
    GameObject m_Root;
    Scene m_Scene;
    string m_AssetPath;
    string m_AssetName;
    AdditiveSceneState m_State;
    /// <summary>
    /// OnLoadError raises m_TryReload and Update consumes it, while m_TryReloadTime counts retries,
    /// so at most MAX_TRY_RELOAD_TIME (10) extra bundle requests are made per use.
    /// </summary>
    bool m_TryReload = false;
    int m_TryReloadTime = 0;
    static int MAX_TRY_RELOAD_TIME = 10;
    AsyncOperation m_LoadAsync, m_UnLoadAsync;
    /// <summary>
    /// The callbacks are stored once so each LoadResource call reuses the same delegate objects
    /// instead of creating new ones from the method groups.
    /// </summary>
    public AdditiveSceneObject()
    {
        m_OnSuccess = OnLoadSuccess;
        m_OnError = OnLoadError;
    }

    public AdditiveSceneState State
    {
        get { return m_State; }
    }

    /// <summary>
    /// The returned object is already in LoadingBundle, because SetData starts its bundle request
    /// immediately.
    /// </summary>
    public static AdditiveSceneObject GetNode(GameObject root, string assetPath, string sceneAssetName)
    {
        AdditiveSceneObject aso = m_Pool.GetNode();
        aso.SetData(root, assetPath, sceneAssetName);
        return aso;
    }

    /// <summary>
    /// Resets the object to None before it returns to the pool, so callbacks that arrive later see
    /// None and are ignored.
    /// </summary>
    public static void Recover(AdditiveSceneObject aso)
    {
        aso.Recover();
        m_Pool.RecoverNode(aso);
    }

    public void SetData(GameObject root, string assetPath, string sceneAssetName)
    {
        m_Root = root;
        m_AssetPath = assetPath;
        m_AssetName = sceneAssetName;
        m_State = AdditiveSceneState.LoadingBundle;
        AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_AssetPath, string.Empty, typeof(AssetBundle), 0, m_OnSuccess, this, m_OnError, this);
    }

    /// <summary>
    /// Bundle-ready callback: a recovered (None) or stopped object returns false and starts no
    /// scene load, otherwise the additive scene load begins and Update polls it.
    /// </summary>
    bool OnLoadSuccess(object resObj, string strFileName, object attachObject)
    {
        if (m_State == AdditiveSceneState.None || m_State == AdditiveSceneState.Stop)
        {
            return false;
        }
        m_State = AdditiveSceneState.LoadingAsset;
        m_LoadAsync = SceneManager.LoadSceneAsync(m_AssetName, LoadSceneMode.Additive);
        return true;
    }

    /// <summary>
    /// A recovered object ignores errors; otherwise the retry is only flagged here and sent on the
    /// next Update.
    /// </summary>
    void OnLoadError(string strFileName, object attachObject, string strErrorInfo)
    {
        if (m_State == AdditiveSceneState.None)
        {
            return;
        }
        LogSystem.Instance.LogError("AdditiveSceneObject OnError fileName : " + strFileName + " info : " + strErrorInfo + " Tyr ReLoad");
        m_TryReload = true;
    }

    public void Update()
    {
        // Retries happen only while still waiting on the bundle, e.g. after the tenth retry
        // m_TryReloadTime is 10 and no further request is made.
        if (m_State == AdditiveSceneState.LoadingBundle && m_TryReload && m_TryReloadTime < MAX_TRY_RELOAD_TIME)
        {
            m_TryReloadTime++;
            AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_AssetPath, string.Empty, typeof(AssetBundle), 0, m_OnSuccess, this, m_OnError, this);
            m_TryReload = false;
        }

        if (m_State == AdditiveSceneState.LoadingAsset && m_LoadAsync != null && m_LoadAsync.isDone)
        {
            // The Scene handle is looked up by name once loading is done, and Unload uses it to
            // decide whether anything needs unloading.
            m_Scene = SceneManager.GetSceneByName(m_AssetName);
            m_LoadAsync = null;
            m_State = AdditiveSceneState.loadEnd;
            if (m_OnAdditiveSceneObjectLoadEnd != null)
            {
                m_OnAdditiveSceneObjectLoadEnd(this);
            }
        }

        if (m_State == AdditiveSceneState.Unloading && m_UnLoadAsync != null && m_UnLoadAsync.isDone)
        {
            m_UnLoadAsync = null;
            m_State = AdditiveSceneState.UnLoadEnd;
            if (m_OnAdditiveSceneObjectUnLoadEnd != null)
            {
                m_OnAdditiveSceneObjectUnLoadEnd(this);
            }
        }
    }

    /// <summary>
    /// Ignored in None and LoadingAsset, since the scene operation is already running in the
    /// latter; while the bundle is still loading it makes the later success callback start no scene
    /// load.
    /// </summary>
    public void Stop()
    {
        if (m_State == AdditiveSceneState.None || m_State == AdditiveSceneState.LoadingAsset)
        {
            return;
        }
        m_State = AdditiveSceneState.Stop;
    }

    public void Unload()
    {
        if (m_State == AdditiveSceneState.None)
        {
            return;
        }
        m_State = AdditiveSceneState.Unloading;
        // If the scene never finished loading there is nothing to unload, so the unload-end
        // callback fires right here instead of from Update.
        if (m_Scene.isLoaded)
        {
            m_UnLoadAsync = SceneManager.UnloadSceneAsync(m_Scene);
        }
        else
        {
            m_State = AdditiveSceneState.UnLoadEnd;
            if (m_OnAdditiveSceneObjectUnLoadEnd != null)
            {
                m_OnAdditiveSceneObjectUnLoadEnd(this);
            }
        }
    }

    /// <summary>
    /// The bundle is released only when no bundle load, scene load or unload is in progress.
    /// </summary>
    public void Release()
    {
        if (m_State == AdditiveSceneState.LoadingAsset || m_State == AdditiveSceneState.Unloading || m_State == AdditiveSceneState.LoadingBundle)
        {
            return;
        }
        AsyncLoadInterface.Instance.UnLoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_AssetPath);
    }

    public void Recover()
    {
        m_Root = null;
        m_AssetPath = string.Empty;
        m_AssetName = string.Empty;
        m_State = AdditiveSceneState.None;
        m_LoadAsync = null;
        m_UnLoadAsync = null;
        m_TryReload = false;
        m_TryReloadTime = 0;
    }

    public static void ClearPool()
    {
        m_Pool.Clear();
    }
}
