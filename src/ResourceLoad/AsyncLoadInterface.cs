/*
 * Public entry point, as a lazily created singleton, for loading, unloading and stopping bundle
 * assets. Bad requests are reported straight to the caller's error callback rather than thrown.
 * Bundle names become a lookup key by prefixing the manifest root path and cutting after the last
 * dot. An asset that AsyncLoadDependentManager already holds is handed back at once. Otherwise an
 * AsyncLoadDispatchItem from AsyncLoadDispatch carries the request and its callbacks. Unload and
 * stop calls rebuild the same key or the same lookup, so they reach what the load registered.
 */
using Memory;
using System;

namespace ResourceLoad
{
    /// <summary>
    /// 此类作为资源加载外部接口
    /// </summary>
    public class AsyncLoadInterface
    {
        private static AsyncLoadInterface s_Instance = null;

        public static AsyncLoadInterface Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new AsyncLoadInterface();
                }

                return s_Instance;
            }
        }

        private bool m_IsLog = false;
        private AsyncLoadInterface()
        {

        }

        public bool IsLog
        {
            set
            {
                m_IsLog = value;
            }
            get
            {
                return m_IsLog;
            }
        }

        /// <summary>
        /// 设置同时最大异步并行加载的数量
        /// </summary>
        /// <param name="count"></param>
        public void SetMaxAsyncCreateCount(int count)
        {
            // Both limits are forwarded unchanged to AsyncLoadDependentManager.
            AsyncLoadDependentManager.Instance.SetMaxAsyncCreateCount(count);
        }

        public void SetMaxAsyncloadCount(int count)
        {
            AsyncLoadDependentManager.Instance.SetMaxAsyncloadCount(count);
        }

        /// <summary>
        /// Loads synchronously and returns the asset or null, and it never calls back. The manifest
        /// root only has to be registered. Unlike LoadResource, the key is bundleName exactly as
        /// given, with no root prefix and no cut at the dot.
        /// </summary>
        public object SyncLoadResource(string abmRootPath, string bundleName, string subName, Type resType)
        {
            if (string.IsNullOrEmpty(bundleName))
            {
                return null;
            }

            AssetBundleManifestItem abmItem = null;
            if (!string.IsNullOrEmpty(abmRootPath))
            {
                abmItem = AsyncLoadManifestManager.Instance.GetABMData(abmRootPath);
                if (abmItem == null)
                {
                    return null;
                }
            }

            string filename = bundleName;
            // A cached asset is returned at once. Otherwise the bundle is loaded synchronously,
            // and the flag passed is false only when an AssetBundle itself is requested.
            object obj = AsyncLoadDependentManager.Instance.GetDependItemAsset(filename, subName, resType);
            if (obj != null)
            {
                return obj;
            }
            AsyncloadDependentItem dependentItem = AsyncLoadDependentManager.Instance.SyncLoadDependentBundle(filename, resType == typeof(UnityEngine.AssetBundle) ? false : true);
            if (dependentItem != null)
            {
                return dependentItem.GetAssetResource(subName, resType);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 从内存中获取 AsyncloadDependentItem 
        /// </summary>
        /// <param name="bundleName"></param>
        public void SyncUnloadResource(string bundleName)
        {
            if (string.IsNullOrEmpty(bundleName))
            {
                return;
            }
            // Looks up by bundleName as given, and does nothing when no item is found.
            AsyncloadDependentItem item = AsyncLoadDependentManager.Instance.GetAsyncLoadDependentItem(bundleName, false, false);
            if (item == null)
            {
                return;
            }
            item.UnLoad();
        }

        /// <summary>
        /// 外部接口  异步加载资源
        /// </summary>
        /// <param name="bundleName"></param>
        /// <param name="subName"></param>
        /// <param name="resType"></param>
        /// <param name="priority"></param>
        /// <param name="succFunc"></param>
        /// <param name="succAttachObject"></param>
        /// <param name="errorFunc"></param>
        /// <param name="erroAttachObject"></param>
        public void LoadResource(string abmRootPath, string bundleName, string subName, Type resType, int priority, OnSuccess succFunc, object succAttachObject, OnError errorFunc, object erroAttachObject)
        {
            // None of these checks throws. An empty name, a null success callback or an
            // unregistered manifest root each go to errorFunc synchronously, and nothing is
            // loaded.
            if (string.IsNullOrEmpty(bundleName))
            {
                if (errorFunc != null)
                {
                    errorFunc(bundleName, erroAttachObject, "AsyncLoadInterface LoadResource Error: bundleName IsNullOrEmpty ");
                }
            }
            else
            {
                if (succFunc == null)
                {
                    if (errorFunc != null)
                    {
                        errorFunc(bundleName, erroAttachObject, "AsyncLoadInterface LoadResource Error: succFunc IsNull ");
                    }
                }
                else
                {
                    AssetBundleManifestItem abmItem = null;
                    if (!string.IsNullOrEmpty(abmRootPath))
                    {
                        abmItem = AsyncLoadManifestManager.Instance.GetABMData(abmRootPath);
                        if (abmItem == null)
                        {
                            if (errorFunc != null)
                            {
                                errorFunc(bundleName, erroAttachObject, "AsyncLoadInterface LoadResource Error : abmRootPath [" + abmRootPath + "] is not register !");
                            }
                            return;
                        }
                    }

                    // Worked key: root "r/" and bundleName "ui/panel.ab" give spotIndex 8,
                    // Substring(0, 9) = "ui/panel.", and filename "r/ui/panel.". The dot is kept,
                    // and a name with no dot is used whole.
                    int spotIndex = bundleName.LastIndexOf('.');
                    string filename = string.Format("{0}{1}", abmRootPath, spotIndex >= 0 ? bundleName.Substring(0, spotIndex + 1) : bundleName);
                    object obj = AsyncLoadDependentManager.Instance.GetDependItemAsset(filename, subName, resType);
                    if (obj != null)
                    {
                        // A cached asset calls succFunc synchronously, before LoadResource
                        // returns. A true return adds one bundle reference, as LoadResSuccess does
                        // for asynchronous results.
                        bool bInvokeSucc = succFunc(obj, bundleName, succAttachObject);
                        if (bInvokeSucc)//(返回是否调用成功回调来控制ab卸载)
                        {
                            AsyncLoadDependentManager.Instance.AddDependentQuoteount(filename);
                        }
                    }
                    else
                    {
                        // On a miss, the dispatch item collects the callbacks and Start begins the
                        // load. AsyncLoadDispatchItem.Start returns early if that item is already
                        // loading.
                        AsyncLoadDispatchItem item = AsyncLoadDispatch.Instance.GetDispatch(abmRootPath, bundleName, subName, resType, priority);
                        item.OnSuccess(succFunc, succAttachObject);
                        item.OnError(errorFunc, erroAttachObject);
                        item.Start();
                    }
                }
            }
        }


        /// <summary>
        /// 外部接口  异步加载资源
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="priority"></param>
        /// <param name="succFunc"></param>
        /// <param name="succAttachObject"></param>
        /// <param name="errorFunc"></param>
        /// <param name="erroAttachObject"></param>
        public void LoadResourceFromBytes(string bundleName, MemoryBuffer buff, int priority, OnSuccess succFunc, object succAttachObject, OnError errorFunc, object erroAttachObject)
        {
            if (string.IsNullOrEmpty(bundleName) || buff == null)
            {
                if (errorFunc != null)
                {
                    errorFunc(bundleName, erroAttachObject, "AsyncLoadInterface LoadResourceFromBytes Error: bundleName or byte[] IsNullOrEmpty ");
                }
                return;
            }
            if (succFunc == null)
            {
                if (errorFunc != null)
                {
                    errorFunc(bundleName, erroAttachObject, "AsyncLoadInterface LoadResourceFromBytes Error: succFunc IsNull ");
                }
                return;
            }

            // This key has no manifest root prefix, and the asset type is always object[], for
            // both the cache lookup and the dispatch. The buffer is attached to the dispatch item
            // before Start so the main bundle load receives it.
            int spotIndex = bundleName.LastIndexOf('.');
            string filename = spotIndex >= 0 ? bundleName.Substring(0, spotIndex + 1) : bundleName;
            object obj = AsyncLoadDependentManager.Instance.GetDependItemAsset(filename, string.Empty, typeof(object[]));
            if (obj != null)
            {
                bool bInvokeSucc = succFunc(obj, bundleName, succAttachObject);
                if (bInvokeSucc)//(返回是否调用成功回调来控制ab卸载)
                {
                    AsyncLoadDependentManager.Instance.AddDependentQuoteount(filename);
                }
            }
            else
            {
                AsyncLoadDispatchItem item = AsyncLoadDispatch.Instance.GetDispatch(string.Empty, bundleName, string.Empty, typeof(object[]), priority);
                item.m_Bytes = buff;
                item.OnSuccess(succFunc, succAttachObject);
                item.OnError(errorFunc, erroAttachObject);
                item.Start();
            }
        }

        /// <summary>
        /// 从内存中获取 AsyncloadDependentItem ，无需Extension
        /// </summary>
        /// <param name="bundleName"></param>
        public AsyncloadDependentItem GetAsyncloadDependentItem(string abmRootPath, string bundleName)
        {
            if (string.IsNullOrEmpty(bundleName))
            {
                return null;
            }
            // Builds the same root-prefixed key as LoadResource, so it finds the item that a load
            // of that name created.
            int spotIndex = bundleName.LastIndexOf('.');
            string filename = string.Format("{0}{1}", abmRootPath, spotIndex >= 0 ? bundleName.Substring(0, spotIndex + 1) : bundleName);
            return AsyncLoadDependentManager.Instance.GetAsyncLoadDependentItem(filename, false, false);
        }

        /// <summary>
        /// unload单个文件(load时返回一次retain 1 )
        /// </summary>
        /// <param name="bundleName"></param>
        public void UnLoadResource(string abmRootPath, string bundleName)
        {
            if (string.IsNullOrEmpty(bundleName))
            {
                return;
            }

            // An unregistered manifest root makes the call a no-op.
            AssetBundleManifestItem abmItem = null;
            if (!string.IsNullOrEmpty(abmRootPath))
            {
                abmItem = AsyncLoadManifestManager.Instance.GetABMData(abmRootPath);
                if (abmItem == null)
                {
                    return;
                }
            }

            // Uses the same key as LoadResource, so the release reaches the bundle whose reference
            // a true success callback added.
            int spotIndex = bundleName.LastIndexOf('.');
            string filename = string.Format("{0}{1}", abmRootPath, spotIndex >= 0 ? bundleName.Substring(0, spotIndex + 1) : bundleName);

            AsyncLoadDependentManager.Instance.UnLoadDependent(filename);
        }

        /// <summary>
        /// 停止加载
        /// </summary>
        public void StopLoadResource(string abmRootPath, string bundleName, string subName = "", OnSuccess succFunc = null, object succAttachObject = null, OnError errorFunc = null, object erroAttachObject = null)
        {
            // Without succFunc the whole dispatch is stopped and every listener dropped. With it,
            // only that success and error pair is detached, and the load continues while other
            // success listeners remain. abmRootPath, bundleName and subName must all match the
            // original load for the dispatch to be found.
            if (string.IsNullOrEmpty(bundleName))
            {
                return;
            }

            AsyncLoadDispatchItem dispatchItem = AsyncLoadDispatch.Instance.GetDispatchItem(abmRootPath, bundleName, subName);
            if (dispatchItem != null)
            {
                if (succFunc != null)
                {
                    dispatchItem.Stop(succFunc, succAttachObject, errorFunc, erroAttachObject);
                }
                else
                {
                    dispatchItem.Stop();
                }
            }
        }
    }
}
