/*
 * Keeps one AssetBundleManifestItem per bundle root path in a singleton created on first use, so
 * loaders can look up dependency data by path. Callers register a path and its manifest first,
 * then query it through GetABMData or GetAllDepends. Unregistering releases the item and forgets
 * the path. Lookups on unregistered paths return null instead of throwing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ResourceLoad
{
    /**@Brief
     * 管理不同路径的
     * AssetBundleManifest 的数据
     */
    public class AsyncLoadManifestManager
    {
        private static AsyncLoadManifestManager m_Instance;

        public static AsyncLoadManifestManager Instance
        {
            get
            {
                // The instance is created on first access, and the private constructor leaves this
                // getter as the only way to obtain one.
                if (m_Instance == null)
                {
                    m_Instance = new AsyncLoadManifestManager();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Entries are keyed by the root path string given at registration, so lookups must pass
        /// the same string.
        /// </summary>
        Dictionary<string, AssetBundleManifestItem> m_AbmDataDic = new Dictionary<string, AssetBundleManifestItem>();

        private AsyncLoadManifestManager()
        {

        }

        //根据AB文件路径，获取ABM对应数据，如果没得到，可能会导致异常，未注册即使用。
        public AssetBundleManifestItem GetABMData(string abmRootPath)
        {
            AssetBundleManifestItem abm = null;
            // TryGetValue leaves abm null when the path was never registered, so callers must
            // check the result.
            m_AbmDataDic.TryGetValue(abmRootPath, out abm);
            return abm;
        }

        //标记一个压缩包的目录，与其ABM
        /**@Brief
         * AssetBundleManifest 在AB打包后会由unity产生出来，一个压缩包路径
         * 一个AssetBundleManifest，如果AssetBundleManifest为空，则会由AB自动记录依赖关系，
         * 可以在后续使用GetAllDepends时由AB的记录得到该压缩包路径的依赖关系。   
         */
        public AssetBundleManifestItem RegisterAssetBundleManifest(string abRootPath, AssetBundleManifest abm)
        {
            // Both checks only log, and execution continues; a null manifest still produces an
            // item without one.
            if (string.IsNullOrEmpty(abRootPath))
            {
                LogSystem.Instance.LogError("RegisterAssetBundleManifest error : abRootPath IsNullOrEmpty");
            }
            if (abm == null)
            {
                LogSystem.Instance.LogError("RegisterAssetBundleManifest error : AssetBundleManifest IsNull");
            }

            AssetBundleManifestItem abmItem = null;
            // Registering a path that already exists returns the existing item and ignores the new
            // manifest.
            if (!m_AbmDataDic.TryGetValue(abRootPath, out abmItem))
            {
                abmItem = new AssetBundleManifestItem();
                abmItem.abRootPath = abRootPath;
                if (abm != null)
                {
                    abmItem.abm = abm;
                }
                m_AbmDataDic[abRootPath] = abmItem;
            }
            return abmItem;
        }

        public void UnRegisterAssetBundleManifest(string abRootPath)
        {
            AssetBundleManifestItem abmItem = null;
            if (m_AbmDataDic.TryGetValue(abRootPath, out abmItem))
            {
                // The item is released before its entry is removed, and an unknown path is
                // ignored.
                abmItem.Release();
                m_AbmDataDic.Remove(abRootPath);
            }
        }

        public string[] GetAllDepends(string abmRootPath, string strKey)
        {
            AssetBundleManifestItem abmItem = null;
            if (m_AbmDataDic.TryGetValue(abmRootPath, out abmItem))
            {
                return abmItem.GetAllDepends(strKey);
            }
            return null;
        }
    }
}
