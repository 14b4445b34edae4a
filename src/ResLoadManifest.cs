/*
 * Static helpers that read an AssetBundleManifest from a bundle, taken either from an in-memory
 * buffer or from a file path, and register it with ResourceLoadGlobal under a root key. They also
 * resolve bundle dependencies through AsyncLoadManifestManager. Both register paths read the asset
 * named "AssetBundleManifest" and then unload the bundle. Failures at any step return quietly, and
 * only a missing file is logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using UnityEngine;

using ResourceLoad;

using Updater;

public class ResLoadManifest
{
	public static  string SCENE_ASSETBUNDLE_ROOT = "scene/";

    public static void RegisterManifestByBuff(string root, Memory.MemoryBuffer buff)
    {
        if (buff == null)
        {
            return;
        }

        AssetBundle ab = AssetBundle.LoadFromMemory(buff.bytes);
        // The buffer goes back to MemoryAllocator right after the bundle is built, even when
        // loading failed, so the caller must not use buff again.
        Memory.MemoryAllocator.Instance.RecoverBuffer(buff);

        if (ab == null)
        {
            return;
        }
        AssetBundleManifest manifest = ab.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        // Unload(false) frees the bundle while keeping assets already loaded from it, so manifest
        // stays usable.
        ab.Unload(false);
        if (manifest == null)
        {
            return;
        }

        ResourceLoadGlobal.RegisterAssetBundleManifest(root, manifest);
    }

    public static void RegisterManifestByPath(string root, string bundleName)
    {
        // No separator is added, so root must end with one; for example, "scene/" plus "a" gives
        // "scene/a".
        string fullpath = root + bundleName;
        if (FileSystem.Instance.Exists(fullpath) == false)
        {
            LogSystem.Instance.LogError(fullpath + " File Not Exists !! ");
            return;
        }
        string fullName = FileSystem.Instance.GetFullPath(fullpath);

        AssetBundle ab = AssetBundle.LoadFromFile(fullName);
        if (ab == null)
        {
            return;
        }
        AssetBundleManifest manifest = ab.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        ab.Unload(false);
        if (manifest == null)
        {
            return;
        }
        ResourceLoadGlobal.RegisterAssetBundleManifest(root, manifest);
    }

    /// <summary>
    /// The returned bundle is left loaded; the caller owns it and must unload it.
    /// </summary>
    public static AssetBundle GetAssetBundle(string root, string bundleName)
    {
        string fullpath = root + bundleName;
        if (FileSystem.Instance.Exists(fullpath) == false)
        {
            LogSystem.Instance.LogError(fullpath + " File Not Exists !! ");
            return null;
        }
        string fullName = FileSystem.Instance.GetFullPath(fullpath);
        AssetBundle ab = AssetBundle.LoadFromFile(fullName);
        return ab;
    }

	public static string[] GetAllDepends(string root, string bundleName)
	{
        return AsyncLoadManifestManager.Instance.GetAllDepends(root, bundleName);
	}

    /// <summary>
    /// Shared builder reset on each call; ToString copies the text out before the next reuse.
    /// </summary>
    private static StringBuilder m_sb = new StringBuilder();
    static string GetBundleFileName(string root, string bundleName)
    {
        m_sb.Length = 0;
        m_sb.AppendFormat("{0}{1}", root, bundleName);
        return m_sb.ToString();
    }

    /// <summary>
    /// Appends root-prefixed names without duplicates, so the list can gather results across calls.
    /// Example: root "scene/", bundle "a" with dependencies b and c, list ["scene/b"] and isInClude
    /// true give ["scene/b", "scene/a", "scene/c"]. The list is left unchanged when no manifest is
    /// registered for root.
    /// </summary>
    public static void GetAllDepends(string root, string bundleName, List<string> dependsNames, bool isInClude = false)
    {
        AssetBundleManifestItem abmData = AsyncLoadManifestManager.Instance.GetABMData(root);
        if (abmData == null)
        {
            return;
        }
        if (abmData.abm == null)
        {
            return;
        }

        string depRealName = string.Empty;
        if (isInClude)
        {
            depRealName = GetBundleFileName(root, bundleName);
            if (dependsNames.Contains(depRealName) == false)
            {
                dependsNames.Add(depRealName);
            }
        }

        string[] depends = abmData.abm.GetAllDependencies(bundleName);
        for (int i = 0; i < depends.Length; i++)
        {
            depRealName = GetBundleFileName(root, depends[i]);
            if (dependsNames.Contains(depRealName) == false)
            {
                dependsNames.Add(depRealName);
            }
        }
    }
}
