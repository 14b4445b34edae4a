/*
 * Drives one asynchronous bundle-asset request. Start marks it running, reads the dependency names
 * from the manifest, and asks AsyncLoadDependentManager to load the main bundle and each
 * dependency, passing callbacks and a priority getter. As bundles report in,
 * onDependLoadBundleSucc fills the matching slots. Once the main bundle and every dependency are
 * created, it either returns the AssetBundle itself or asks the main bundle for the asset and
 * waits for OnLoadAssetSuccess. AsyncLoadComplete reports the outcome, notifies the manager
 * through the static AsyncLoadOperateComplete, and drops the running count held on each bundle.
 */
using UnityEngine;
using System;
using Memory;

namespace ResourceLoad
{
    public class AsyncLoadItem : IAsyncloadItem
    {
        protected internal static AsyncloadPool<AsyncloadDependentItem> m_DependItemPool = new AsyncloadPool<AsyncloadDependentItem>();
        /// <summary>
        /// Set by AsyncLoadManager.Init. It is called after every finished item so the manager can
        /// queue that item for removal.
        /// </summary>
        public static OnAsyncLoadOperateComplete AsyncLoadOperateComplete = null;
        public MemoryBuffer m_Bytes = null;

        /// <summary>
        /// AssetBundleManifest 名字
        /// </summary>
        public string m_ABMRootPath;
        /// <summary>
        /// ab 资源名
        /// </summary>
        public string m_BundleName;
        public string m_SubName;
        /// <summary>
        /// 请求的类型
        /// </summary>
        public Type m_ResType;
        /// <summary>
        /// 请求成功后的回调
        /// </summary>
        public OnAsyncLoadSuccess m_SuccessFunc;
        /// <summary>
        /// 请求失败后的回调
        /// </summary>
        public OnAsyncLoadError m_ErrorFunc;

        /// <summary>
        /// bundle load之后assetbundle的实例
        /// </summary>
        private object m_ResObj = null;
        public object ResObj
        {
            get
            {
                return m_ResObj;
            }
        }

        /// <summary>
        /// An unchanged value is ignored. A new priority is pushed to the main bundle and to every
        /// dependency slot already filled, so it affects bundles already loading.
        /// </summary>
        public int priority
        {
            get
            {
                return m_Priority;
            }
            set
            {
                if (m_Priority == value)
                    return;

                m_Priority = value;
                if (m_MainItem != null)
                {
                    m_MainItem.priority = m_Priority;
                }
                if (m_DependentItems != null)
                {
                    for (int iIndex = 0; iIndex < m_DependentItems.Length; iIndex++)
                    {
                        if (m_DependentItems[iIndex] != null)
                        {
                            m_DependentItems[iIndex].priority = m_Priority;
                        }
                    }
                }
            }
        }

        private AsyncloadDependentItem m_MainItem;
        public AsyncloadDependentItem MainItem
        {
            get
            {
                return m_MainItem;
            }
        }
        private AsyncloadDependentItem[] m_DependentItems;
        private string[] m_DependentItemNameList;

        private OnAsyncLoadDependentAssetSuccess m_OnLoadAssetSuccess;
        private OnAsyncLoadDependentError m_OnLoadAssetError;
        private OnAsyncLoadDependentBundleSuccess m_OnAsyncLoadDependentBundleSuccess;
        private OnAsyncLoadDependentError m_OnAsyncLoadDependentError;
        private GetAsyncLoadPriority m_GetAsyncLoadPriority;

        /// <summary>
        /// Release removes m_OnLoadAssetSuccess from the main bundle, which only works with this
        /// same delegate instance. onDependErr serves both the bundle and the asset error paths.
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_OnLoadAssetSuccess = new OnAsyncLoadDependentAssetSuccess(OnLoadAssetSuccess);
            m_OnLoadAssetError = new OnAsyncLoadDependentError(onDependErr);
            m_GetAsyncLoadPriority = new GetAsyncLoadPriority(GetPriority);
            m_OnAsyncLoadDependentError = new OnAsyncLoadDependentError(onDependErr);
            m_OnAsyncLoadDependentBundleSuccess = new OnAsyncLoadDependentBundleSuccess(onDependLoadBundleSucc);
        }

        /// <summary>
        /// CalcAllDepends must run before the loads. If the main bundle reported success while
        /// m_DependentItems was still null, the dependency check in onDependLoadBundleSucc would
        /// find nothing to wait for and load the asset without its dependencies.
        /// </summary>
        public void Start()
        {
            ChangeState(EAsyncloadState.Running);
            m_OperateStartTime = Time.realtimeSinceStartup;
            CalcAllDepends();
            LoadMainBundle();
            LoadAllDepends();
        }
        /// <summary>
        /// Turns a name into bundle-key form, for example "r/" and "a.ab" give "r/a.". This is the
        /// same form AsyncLoadManager stores in m_StrFileName.
        /// </summary>
        private string ToStrFileName(string abRoot, string fileName)
        {
            int spotIndex = fileName.LastIndexOf('.');
            return string.Format("{0}{1}", abRoot, spotIndex >= 0 ? fileName.Substring(0, spotIndex + 1) : fileName);
        }
        private void CalcAllDepends()
        {
            m_DependentItemNameList = AsyncLoadManifestManager.Instance.GetAllDepends(m_ABMRootPath, m_BundleName);
            if (m_DependentItemNameList != null && m_DependentItemNameList.Length > 0)
            {
                m_DependentItems = new AsyncloadDependentItem[m_DependentItemNameList.Length];
            }
        }

        private void LoadMainBundle()
        {
            // m_Bytes, if set, goes to the main bundle load only. The flag is false only when an
            // AssetBundle is the requested type.
            m_MainItem = AsyncLoadDependentManager.Instance.LoadDependentBundle(ToStrFileName(m_ABMRootPath, m_BundleName), m_OnAsyncLoadDependentBundleSuccess, m_OnAsyncLoadDependentError, m_GetAsyncLoadPriority, m_ResType == typeof(AssetBundle) ? false : true, m_Bytes);
        }

        public void LoadAllDepends()
        {
            if (m_DependentItemNameList != null && m_DependentItemNameList.Length > 0)
            {
                for (int iIndex = 0; iIndex < m_DependentItemNameList.Length; iIndex++)
                {
                    // Names are rewritten in place into key form so that the Array.IndexOf lookups
                    // in onDependLoadBundleSucc and onDependErr compare the same strings.
                    m_DependentItemNameList[iIndex] = ToStrFileName(m_ABMRootPath, m_DependentItemNameList[iIndex]);
                    m_DependentItems[iIndex] = AsyncLoadDependentManager.Instance.LoadDependentBundle(m_DependentItemNameList[iIndex], m_OnAsyncLoadDependentBundleSuccess, m_OnAsyncLoadDependentError, m_GetAsyncLoadPriority);
                }
            }
        }

        /// <summary>
        /// Passed as a delegate so the dependent manager reads the current priority each time it
        /// asks, including changes made after Start.
        /// </summary>
        private int GetPriority()
        {
            return m_Priority;
        }

        /// <summary>
        /// 停止继续加载，减少Bundle的引用计数变为0时则停止下载或者卸载
        /// 但是如果已经创建资源，调用bundle的load接口则会继续创建下去
        /// 当引用计数大于0时会中断下载，让正常引用计数的Bundle进行下载，提高下载的成功率
        /// </summary>
        public void Stop()
        {
            if (m_MainItem != null)
            {
                m_MainItem.RemoveRunningCount();
            }

            if (m_DependentItems != null)
            {
                for (int iIndex = 0; iIndex < m_DependentItems.Length; iIndex++)
                {
                    if (m_DependentItems[iIndex] != null)
                    {
                        m_DependentItems[iIndex].RemoveRunningCount();
                    }
                }
            }
            // The item stays in the manager's list here. AsyncLoadManager.StopItem queues it for
            // removal right after this call.
            ChangeState(EAsyncloadState.Stopped);
        }

        public override void Release()
        {
            base.Release();
            m_ABMRootPath = string.Empty;
            m_BundleName = string.Empty;
            m_SubName = string.Empty;
            m_ResType = typeof(GameObject);
            m_SuccessFunc = null;
            m_ErrorFunc = null;

            // The value -1 means the next priority set, even 0, is not skipped as unchanged. The
            // Disposed state makes every later bundle callback return early.
            m_Priority = -1;
            m_State = EAsyncloadState.Disposed;

            if (m_MainItem != null)
            {
                m_MainItem.RemoveOnLoadAssetSuccess(m_OnLoadAssetSuccess);
            }
            m_MainItem = null;
            m_Bytes = null;
            m_ResObj = null;
            m_DependentItems = null;
            m_DependentItemNameList = null;
        }

        private void onDependErr(AsyncloadDependentItem item, string strErrorInfo)
        {
            // Each handler ignores an item that is stopped, disposed or already finished, so a
            // finished item does not report a second outcome.
            if (m_State == EAsyncloadState.Stopped || m_State == EAsyncloadState.Disposed || m_State == EAsyncloadState.Complete || m_State == EAsyncloadState.Error)
            {
                return;
            }
            // A bundle that this load did not ask for (still holding the callback from an earlier
            // use of this pooled item) does not fail it.
            if (item.m_StrFileName != m_StrFileName && (m_DependentItemNameList == null || Array.IndexOf(m_DependentItemNameList, item.m_StrFileName) < 0))
            {
                return;
            }

            AsyncLoadComplete(EAsyncloadOperate.Error, strErrorInfo);
        }

        /// <summary>
        /// 资源成功加载
        /// </summary>
        /// <param name="item"></param>
        private void OnLoadAssetSuccess(AsyncloadDependentItem item)
        {
            if (m_State == EAsyncloadState.Stopped || m_State == EAsyncloadState.Disposed || m_State == EAsyncloadState.Complete || m_State == EAsyncloadState.Error)
            {
                return;
            }

            if (m_MainItem == null)
            {
                return;
            }

            // The asset is read by m_SubName and m_ResType from the bundle that reported. A null
            // result becomes an error naming both.
            m_ResObj = item.GetAssetResource(m_SubName, m_ResType);

            if (m_ResObj != null)
            {
                AsyncLoadComplete(EAsyncloadOperate.Success);
            }
            else
            {
                AsyncLoadComplete(EAsyncloadOperate.Error, "AsyncLoadItem : LoadAssetSuccess Error : AsyncloadDependentItem item = [" + item.m_StrFileName + "] GetAssetResource(" + m_SubName + ", " + m_ResType + ") is Null!!!");
            }
        }

        /// <summary>
        /// 依赖资源加载成功
        /// </summary>
        /// <param name="item"></param>
        private void onDependLoadBundleSucc(AsyncloadDependentItem item)
        {
            if (m_State == EAsyncloadState.Stopped || m_State == EAsyncloadState.Disposed || m_State == EAsyncloadState.Complete || m_State == EAsyncloadState.Error)
            {
                return;
            }

            //当加载完MainAsset，也检索bundle是否加载完毕
            if (item.m_StrFileName == m_StrFileName)
            {
                m_MainItem = item;
                // With no manifest root and an AssetBundle request, the main bundle alone
                // completes the request, without waiting for dependencies.
                if (string.IsNullOrEmpty(m_ABMRootPath) && m_ResType == typeof(AssetBundle))
                {
                    m_ResObj = item.Ab;
                    AsyncLoadComplete(EAsyncloadOperate.Success);
                    return;
                }
            }

            if (m_DependentItemNameList != null)
            {
                // Slots are matched by key, so a dependency lands in its own slot whether it
                // reports before or after the main bundle.
                int iIndex = Array.IndexOf(m_DependentItemNameList, item.m_StrFileName);
                if (iIndex >= 0)
                {
                    m_DependentItems[iIndex] = item;
                }
            }

            // Worked case: the main bundle is created, and dependencies are [A created, B null].
            // The loop stops at B, so isCreated is false and nothing more happens until B reports.
            // A null slot counts as not created.
            bool isCreated = m_MainItem != null ? m_MainItem.IsBundleCreated : false;
            if (isCreated)
            {
                if (m_DependentItems != null)
                {
                    for (int iIndex = 0; iIndex < m_DependentItems.Length; iIndex++)
                    {
                        isCreated = m_DependentItems[iIndex] != null ? m_DependentItems[iIndex].IsBundleCreated : false;
                        if (!isCreated)
                            break;
                    }
                }
            }

            //load MainAsset
            if (isCreated)
            {
                // Dependencies are attached to the main bundle before the asset is requested from
                // it.
                m_MainItem.DependentItems = m_DependentItems;
              
                if (m_ResType == typeof(AssetBundle))
                {
                    m_ResObj = m_MainItem.Ab;
                    AsyncLoadComplete(EAsyncloadOperate.Success);
                }
                else
                {
                    // Asset callbacks are registered on the main bundle before ReadyLoadAsset, and
                    // OnLoadAssetSuccess or onDependErr finishes this item.
                    m_MainItem.OnLoadAssetSuccess(m_OnLoadAssetSuccess);
                    m_MainItem.OnError(m_OnLoadAssetError);
                    m_MainItem.ReadyLoadAsset();
                }
            }
        }

        /// <summary>
        /// AsyncLoadItem 异步加载操作完成(无论成功或失败)
        /// </summary>
        /// <param name="op"></param>
        /// <param name="errorInfo"></param>
        private void AsyncLoadComplete(EAsyncloadOperate op, string errorInfo = null)
        {
            // The state changes before the caller's callback, so a bundle report arriving during
            // that callback sees a finished item and returns. The manager is notified after the
            // callback, and running counts are dropped last.
            m_OperateEndTime = Time.realtimeSinceStartup;
            if (op == EAsyncloadOperate.Success)
            {
                ChangeState(EAsyncloadState.Complete);
                if (m_SuccessFunc != null)
                {
                    m_SuccessFunc(this);
                }
            }
            else if (op == EAsyncloadOperate.Error)
            {
                m_ErrorInfo = errorInfo;
                ChangeState(EAsyncloadState.Error);
                if (m_ErrorFunc != null)
                {
                    m_ErrorFunc(this, errorInfo);
                }
            }

            if (AsyncLoadOperateComplete != null)
            {
                AsyncLoadOperateComplete(this);
            }

            if (m_MainItem != null)
            {
                m_MainItem.RemoveRunningCount();
            }

            if (m_DependentItems != null)
            {
                for (int iIndex = 0; iIndex < m_DependentItems.Length; iIndex++)
                {
                    if (m_DependentItems[iIndex] != null)
                    {
                        m_DependentItems[iIndex].RemoveRunningCount();
                    }
                }
            }
        }

        public override void ChangeState(EAsyncloadState state)
        {
            base.ChangeState(state);
        }
    }
}
