using UnityEngine;

namespace ResourceLoad
{
    /// <summary>
    /// The manifest of one bundle root path.
    /// </summary>
    public class AssetBundleManifestItem
    {
        public string abRootPath = string.Empty;
        /// <summary>
        /// May be null: the root then has no dependency data.
        /// </summary>
        public AssetBundleManifest abm = null;

        /// <summary>
        /// Names of the bundles bundleName depends on; null without a manifest.
        /// </summary>
        public string[] GetAllDepends(string bundleName)
        {
            if (abm == null)
                return null;
            return abm.GetAllDependencies(bundleName);
        }

        public void Release()
        {
            abm = null;
            abRootPath = string.Empty;
        }
    }
}
