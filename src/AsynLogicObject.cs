/*
 * Wraps one asynchronous asset load from the scene asset bundle root. The constructor starts the
 * load, and the success callback instantiates a copy of the loaded asset and raises AsyncLoadEnd.
 * UnLoadRes destroys that copy and unloads the asset. ResObject and ResGameObject stay null until
 * the success callback has run.
 */
using UnityEngine;
using ResourceLoad;

public class AsynLogicObject:IAsynLoadObject
{
    protected string m_strName = string.Empty;
    protected System.Type m_ResType = typeof(GameObject);
    protected OnSuccess m_AsynLoadObjectLoaded;
    protected OnError m_AsynLoadObjectError;
    protected Object m_ResObject;

    public AsynLogicObject.AsyncLoadSuccess AsyncLoadEnd;
    public delegate void AsyncLoadSuccess();

    public AsynLogicObject(string name, string type = "")
    {
        m_strName = name;
        m_AsynLoadObjectLoaded = new OnSuccess(AsyncLoadNotify);
        m_AsynLoadObjectError = new OnError(AsyncLoadError);

        // Any type string other than exactly "Material" keeps the default GameObject type.
        if(type == "Material")
            m_ResType = typeof(Material);

        // The load starts inside the constructor, so a handler attached to AsyncLoadEnd after the
        // success callback has run is never called.
        AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_strName, string.Empty,
                                              m_ResType, 0, m_AsynLoadObjectLoaded,
                                              null, m_AsynLoadObjectError, null);
    }

    public void AsyncLoadError(string strFileName, object attachObject, string strErrorInfo)
    {
        LogSystem.Instance.LogError("AsynLogicObject Error FileName = "+strFileName);
    }

    public bool AsyncLoadNotify(object resObj, string strObjectName, object attachObject)
    {
        // Stores an instantiated clone rather than the loaded asset itself, and UnLoadRes destroys
        // that clone.
        m_ResObject = GameObject.Instantiate(resObj as UnityEngine.Object);
        if(AsyncLoadEnd != null)
        {
            AsyncLoadEnd();
        }
        return true;
    }

    public void UnLoadRes()
    {
        GameObject.DestroyImmediate(m_ResObject);
        AsyncLoadInterface.Instance.UnLoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_strName);
    }

    public Object ResObject
    {
        get { return m_ResObject; }
    }

    public GameObject ResGameObject
    {
        get { return m_ResObject as GameObject; }
    }
}
