/*
 * Runs dissolve effects on logic objects through a DissolveComponent that each public call finds
 * or attaches on demand. Init loads a default noise texture and installs LoadDissTxt as the
 * component's noise loader. That loader tries Resources first; on a miss it starts an asynchronous
 * asset-bundle load and returns null, and the result or error is later forwarded to the component
 * through IAsynLoadObject. Init should run before StartDissFromTo, or the default texture is still
 * null.
 */
using Logic.Component;
using UnityEngine;

public class DissolveManager
{
    private static DissolveManager instance = null;

    Texture m_DefaultDissTexture = null;

    ResourceLoad.OnSuccess m_AsynLoadObjectLoaded;
    ResourceLoad.OnError m_AsynLoadObjectError;

    public DissolveManager()
    {
        // Both callbacks are built once and reused by every LoadResource call.
        m_AsynLoadObjectLoaded = AsynLoadObjectLoaded;
        m_AsynLoadObjectError = AsynLoadObjectError;
    }

    public static DissolveManager Instance
    {
        get
        {
            // The instance is created on first access; the constructor is public, so other
            // instances can still be made.
            if (instance == null)
                instance = new DissolveManager();

            return instance;
        }
    }

    public void Init()
    {
        // If this asset is missing or is not a Texture, the default stays null and StartDissFromTo
        // passes null on.
        m_DefaultDissTexture = Resources.Load("Sources/Dissvloe") as Texture;
        DissolveComponent.m_loadNosieFun = LoadDissTxt;
    }

    private bool AsynLoadObjectLoaded(object resObj, string strObjectName, object attachObject)
    {
        IAsynLoadObject asynLoadObj = attachObject as IAsynLoadObject;
        // The attach object is the component handed over in LoadDissTxt; anything not implementing
        // IAsynLoadObject makes the load report false.
        if (asynLoadObj == null) return false;
        return asynLoadObj.AsyncLoadNotify(resObj, strObjectName, null);
    }

    private void AsynLoadObjectError(string strFileName, object attachObject, string strErrorInfo)
    {
        IAsynLoadObject asynLoadObj = attachObject as IAsynLoadObject;
        if (asynLoadObj == null) return;
        asynLoadObj.AsyncLoadError(strFileName, null, strErrorInfo);
    }

    private Texture LoadDissTxt(string path, DissolveComponent c)
    {
        // A synchronous Resources hit is returned at once, and the bundle load is never started.
        Texture r = Resources.Load(path) as Texture;
        if (r != null) return r;

        ResourceLoad.AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, path, string.Empty, typeof(Texture), 0,
                                                                m_AsynLoadObjectLoaded, c, m_AsynLoadObjectError, null);
        // Null tells the component that the texture arrives later through AsyncLoadNotify or
        // AsyncLoadError.
        return null;
    }

    /// <summary>
    /// 开始死亡溶解
    /// </summary>
    /// <param name="fromAmount"></param>
    /// <param name="toAmount"></param>
    /// <param name="duringTime"></param>
    public void StartDissFromTo(LogicObjectBase o, string noiseTxtPath, Texture noiseTxt, Color dissColor, float fromAmount, float toAmount, float duringTime, float amountOffset, Vector4 colorAnimate, Vector4 disTxt_ST
                               , bool autoRecovery = false)
    {
        DissolveComponent c = o.GetComponent(DissolveComponent.CompName) as DissolveComponent;
        if (c == null)
        {
            c = o.AddComponent(DissolveComponent.CompName, DissolveComponent.GetNewComp()) as DissolveComponent;
        }

        // The default applies only when neither a path nor a texture is given; a path alone leaves
        // noiseTxt null so the component loads by path.
        if (string.IsNullOrEmpty(noiseTxtPath) && noiseTxt == null)
        {
            noiseTxt = m_DefaultDissTexture;
        }

        c.StartDissolve(noiseTxtPath, noiseTxt, dissColor, fromAmount, toAmount, duringTime, amountOffset, colorAnimate, disTxt_ST, autoRecovery);
    }

    /// <summary>
    /// 设置溶解完成回复的参数
    /// </summary>
    /// <param name="o"></param>
    public void StopDiss(LogicObjectBase o)
    {
        // Stopping attaches a fresh component even when the object never had one.
        DissolveComponent c = o.GetComponent(DissolveComponent.CompName) as DissolveComponent;
        if (c == null)
        {
            c = o.AddComponent(DissolveComponent.CompName, DissolveComponent.GetNewComp()) as DissolveComponent;
        }
        c.StopDissolve();
    }

    /// <summary>
    /// 回复溶解材质参数
    /// </summary>
    /// <param name="o"></param>
    public void RecoveryDiss(LogicObjectBase o)
    {
        DissolveComponent c = o.GetComponent(DissolveComponent.CompName) as DissolveComponent;
        if (c == null)
        {
            c = o.AddComponent(DissolveComponent.CompName, DissolveComponent.GetNewComp()) as DissolveComponent;
        }
        c.Recover();
    }
}
