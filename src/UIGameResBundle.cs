/*
 * Loads the assets of one asset bundle synchronously through AsyncLoadInterface and serves them by
 * name to the UI resource system. DoLoad resolves the full path from the lower-cased bundle name,
 * loads an object array and passes it to SetResObjs. SetResObjs sets the state and raises the
 * error or loaded callback, and can also take arrays loaded elsewhere. Clear drops the array and
 * unloads the bundle only when DoLoad loaded it.
 */
using System;
using GameEntry.Base;
using ResourceLoad;
using UI.UIRes;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// UI bundle over the assets of one asset bundle; DoLoad loads it synchronously.
/// </summary>
public class UIGameResBundle : UIResBundle
{
    /// <summary>
    /// Null before loading, after a failed load and after Clear.
    /// </summary>
    protected Object[] m_objs;
    /// <summary>
    /// Path of the asset bundle that DoLoad loaded, unloaded again by Clear.
    /// </summary>
    protected string m_loadPath;

    public UIGameResBundle()
    {
    }

    public override void Init(string bundleUrl)
    {
        base.Init(bundleUrl);
        neverRelease = GIU.cfgMgr.IsBundleNeverRelease(bundleUrl);
    }

    public virtual void SetResObjs(Object[] objs)
    {
        m_objs = objs;
        // The state is set before the callback runs, so the callback already sees it.
        state = null == objs ? BundleState.LoadError : BundleState.LoadedSuccess;
        if (null == objs)
            OnErrorCallback();
        else
            OnLoadedCallback();
    }

    protected override void DoLoad()
    {
        string path = GameEntryUtils.TryGetAssetsBundleFullPath(name.ToLower());
        object result = null;
        if (!string.IsNullOrEmpty(path))
            result = AsyncLoadInterface.Instance.SyncLoadResource(string.Empty, path, string.Empty, typeof(object[]));
        // The path is kept only on success, so Clear unloads only what DoLoad loaded.
        if (null != result)
            m_loadPath = path;
        SetResObjs(result as Object[]);
    }

    /// <summary>
    /// The asset of that name, of the type the extension stands for when there are several.
    /// </summary>
    public override Object DoGetSelfResObj(ResData resData)
    {
        if (null == m_objs || null == resData)
            return null;
        Type t = GetResType(resData.extention);
        Object found = null;
        for (int i = 0; i < m_objs.Length; i++)
        {
            Object obj = m_objs[i];
            // Names match case-insensitively, so "Btn" finds an asset named "btn".
            if (null == obj || !string.Equals(obj.name, resData.name, StringComparison.OrdinalIgnoreCase))
                continue;
            // Returns the first name match of the extension's type. A Texture2D and a Sprite both
            // named "icon", asked for as "png", yield the Sprite. Without a type match, the first
            // name match is returned.
            if (null == t || t.IsInstanceOfType(obj))
                return obj;
            if (null == found)
                found = obj;
        }
        return found;
    }

    protected virtual Type GetResType(string ext)
    {
        switch (ext)
        {
            case "prefab": return typeof(GameObject);
            case "png": return typeof(Sprite);
            case "asset": return typeof(ScriptableObject);
            case "txt":
            case "xml":
            case "bytes": return typeof(TextAsset);
        }
        // With a null type, DoGetSelfResObj returns the first asset whose name matches.
        return null;
    }

    public override void Clear()
    {
        base.Clear();
        m_objs = null;
        if (!string.IsNullOrEmpty(m_loadPath))
            AsyncLoadInterface.Instance.SyncUnloadResource(m_loadPath);
        m_loadPath = null;
    }
}
