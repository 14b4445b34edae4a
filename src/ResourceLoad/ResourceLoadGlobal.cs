/*
 * Offers static entry points for the resource loading system: startup of the load manager,
 * manifest registration passed on to the manifest manager, and bulk control of the object pools
 * owned by the loading, dependency and dispatch classes. SetDefaultPool and LimitPool set the same
 * six pool caps to 100 or 0. ClearAllPool empties those pools and then asks Unity to unload
 * unreferenced assets.
 */
using UnityEngine;
using DalreVan;

namespace ResourceLoad
{
    public class ResourceLoadGlobal
    {
        public const string RESOURCE_LOAD_NAME = "RESOURCE_LOAD";

        public static READ_FILE ReadFile;
        public static READ_FILE_PATH ReadFilePath;
        //初始化
        public static void Init()
        {
            AsyncLoadManager.Instance.Init();
        }

        public static AssetBundleManifestItem RegisterAssetBundleManifest(string abRootPath, AssetBundleManifest abm)
        {
            return AsyncLoadManifestManager.Instance.RegisterAssetBundleManifest(abRootPath, abm);
        }

        public static void UnRegisterAssetBundleManifest(string abRootPath)
        {
            AsyncLoadManifestManager.Instance.UnRegisterAssetBundleManifest(abRootPath);
        }

        public static void SetDefaultPool()
        {
            AsyncLoadDependentManager.Instance.m_pool.iMaxNodeCount = 100;
            AsyncLoadDispatch.Instance.m_pool.m_iMaxNodeCount = 100;
            AsyncLoadDispatchItem.m_ErroCallBuckpool.m_iMaxNodeCount = 100;
            AsyncLoadDispatchItem.m_SuccCallBuckpool.m_iMaxNodeCount = 100;
            AsyncLoadManager.Instance.m_pool.iMaxNodeCount = 100;
            AsyncLoadItem.m_DependItemPool.iMaxNodeCount = 100;
        }

        public static void LimitPool()
        {
            // In AsyncloadPool, a cap of 0 means recovered nodes are released but never kept, so
            // each later request builds a new node; nodes already pooled stay until cleared.
            AsyncLoadDependentManager.Instance.m_pool.iMaxNodeCount = 0;
            AsyncLoadDispatch.Instance.m_pool.m_iMaxNodeCount = 0;
            AsyncLoadDispatchItem.m_ErroCallBuckpool.m_iMaxNodeCount = 0;
            AsyncLoadDispatchItem.m_SuccCallBuckpool.m_iMaxNodeCount = 0;
            AsyncLoadManager.Instance.m_pool.iMaxNodeCount = 0;
            AsyncLoadItem.m_DependItemPool.iMaxNodeCount = 0;
        }

        public static void ClearAllPool()
        {
            AsyncLoadDependentManager.Instance.ClearMemory();
            AsyncLoadDispatch.Instance.ClearMemory();
            AsyncLoadDispatchItem.m_ErroCallBuckpool.Clear();
            AsyncLoadDispatchItem.m_SuccCallBuckpool.Clear();
            AsyncLoadManager.Instance.ClearMemory();
            AsyncLoadItem.m_DependItemPool.Clear();

            // This runs after the pools are cleared, so Unity looks for unreferenced assets only
            // once the pooled objects have been dropped.
            Resources.UnloadUnusedAssets();
        }



    }
}
