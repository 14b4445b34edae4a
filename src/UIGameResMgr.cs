using UI.UIRes;
using UnityEngine;

/// <summary>
/// The game's UI resource manager; GIU makes its bundles UIGameResBundle.
/// </summary>
public class UIGameResMgr : UIResMgr
{
    public UIGameResMgr()
    {
    }

    /// <summary>
    /// Hands the assets of an asset bundle loaded elsewhere to the UI bundle of that url.
    /// </summary>
    public virtual void AddResBundle(string bundleUrl, Object[] objs, bool neverRelease)
    {
        UIGameResBundle bundle = GetBundleByUrl(bundleUrl) as UIGameResBundle;
        if (null == bundle)
            return;
        bundle.neverRelease = neverRelease;
        bundle.SetResObjs(objs);
    }

    /// <summary>
    /// Loads the bundle at once if needed and returns its prefab, or null.
    /// </summary>
    public virtual GameObject TryLoadPanelPrefab(string bundleUrl, string prefabName)
    {
        UIResBundle bundle = GetBundleByUrl(bundleUrl);
        if (null == bundle)
            return null;
        bundle.TryLoad(null, null);
        return bundle.GetResObj(prefabName, "prefab") as GameObject;
    }
}
