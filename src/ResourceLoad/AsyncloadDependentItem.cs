/*
 * Tracks one asset bundle through its load: waiting, creating the bundle from a memory buffer or
 * from a file path read through ResourceLoadGlobal, optionally loading all its assets, then
 * complete or error. The manager drives it through StartCreate, StartLoad and Update. The item
 * reports back through static delegates the manager installs, covering create end, load end,
 * readiness for asset loading, priority changes and unloading. Success and error callbacks fire
 * once and are then cleared. A reference count and a running count decide when UnLoad frees the
 * bundle and its assets and hands the item back for pooling.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Memory;

namespace ResourceLoad
{
    /// <summary>
    ///	异步处理依赖包
    /// </summary>
    public class AsyncloadDependentItem : IAsyncloadItem
    {

        /// <summary>
        /// Static, so every item shares them and they point at the single manager. Each call site
        /// checks for null, so an item without a manager still loads but reports nothing.
        /// </summary>
        public static OnUnloadDependent UnloadDependent = null;
        public static OnAsyncCreateOperateEnd AsyncCreateOperateEnd = null;
        public static OnAsyncLoadOperateEnd AsyncLoadOperateEnd = null;
        public static OnReadToLoadAsset ReadyToLoadAsset = null;
        public static OnAsyncDependLoadPriorityChanged PriorityChanged = null;

        /// <summary>
        /// 依赖Item
        /// </summary>
        public AsyncloadDependentItem[] DependentItems;

        /// <summary>
        /// 是否同步
        /// </summary>
        public bool m_IsSync = false;
        /// <summary>
        /// If set with a nonzero size before StartCreate, the bundle is created from these bytes
        /// instead of reading a file. CreateABComplete returns the buffer to MemoryAllocator and
        /// clears the field.
        /// </summary>
        public MemoryBuffer m_Buff = null;
        /*功能状态*/
        private bool m_IsBundleCreated = false;
        public bool m_NeedLoadAsset = false;
        private bool m_IsAssetLoaded = false;
        private AssetBundle m_ab;
        /// <summary>
        /// Number of async requests in flight. While it is above zero, UnLoad frees nothing unless
        /// forced. LoadAssetComplete resets it to zero whatever its value.
        /// </summary>
        private int m_iRunningCount = 0;
        /// <summary>
        /// 引用计数
        /// </summary>
        private int m_iQuoteount = 0;

        /// <summary>
        /// Pending requests polled in Update; each is set to null once handled, so it is processed
        /// once.
        /// </summary>
        private AssetBundleCreateRequest m_AssetBundleCreateRequest = null;
        private AssetBundleRequest m_AssetBundleLoadRequest = null;
        private UnityEngine.Object m_ResObj = null;
        private UnityEngine.Object[] m_ResObjs = null;

        /// <summary>
        /// Created once in the constructor and passed to every ReadFilePath call this item makes.
        /// </summary>
        private Action<string> m_ReadFilePathComplete;

        public AsyncloadDependentItem()
        {
            m_ReadFilePathComplete = ReadFilePathComplete;
        }

        /// <summary>
        /// Polls every priority provider and keeps the largest. With providers returning 3 and 8
        /// the result is 8; with none it is int.MinValue.
        /// </summary>
        private int GetMaxPriority()
        {
            int iMaxPriority = int.MinValue;
            int iTempPriority;
            for (int i = 0; i < m_ltPriority.Count; i++)
            {
                iTempPriority = m_ltPriority[i]();
                if (iTempPriority > iMaxPriority)
                {
                    iMaxPriority = iTempPriority;
                }
            }
            return iMaxPriority;
        }

        #region 接口实现
        public AssetBundle Ab
        {
            get { return m_ab; }
        }
        public bool IsBundleCreated
        {
            get { return m_IsBundleCreated; }
        }
        public bool IsAssetLoaded
        {
            get { return m_IsAssetLoaded; }
        }
        public EAsyncloadState State
        {
            get { return m_State; }
        }
        public bool IsError
        {
            get { return m_State == EAsyncloadState.Error; }
        }
		/// <summary>
		/// 异步包中需要添加回调函数来异步添加回调函数
		/// </summary>
		protected List<OnAsyncLoadDependentBundleSuccess> m_ltCreateBundleSucc;
		protected List<OnAsyncLoadDependentAssetSuccess> m_ltLoadAssetSucc;
		protected List<OnAsyncLoadDependentError> m_ltErr;
		protected List<GetAsyncLoadPriority> m_ltPriority;

		public int priority
		{
			get { return m_Priority; }
			// Apart from the equality check, the assigned value is not stored: the priority is
			// recomputed from the providers, so assigning 5 when they return 3 and 8 stores 8.
			set
			{
				if (m_Priority == value) return;
				m_Priority = GetMaxPriority();

				if (PriorityChanged != null)
				{
					PriorityChanged(this);
				}
			}
		}
		/// <summary>
		/// Time the file path or buffer became available, taken from realtimeSinceStartup like the
		/// other timings.
		/// </summary>
		public float m_DownloadEndTime;
        public float m_LoadAssetStartTime;
        #endregion


        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Loads on the calling thread, using the file name directly as the path. If the bundle
        /// cannot be loaded, the method returns with the state unchanged rather than Error. Without
        /// asset loading the bundle itself becomes the resource; otherwise every asset is loaded
        /// and the first one becomes the main resource.
        /// </summary>
        public void StartSyncLaod()
        {
            if (!m_IsSync) return;

            m_ab = AssetBundle.LoadFromFile(m_StrFileName);

            if (m_ab == null)
            {
                return;
            }

            if (!m_NeedLoadAsset)
            {
                m_ResObj = m_ab;
                ChangeState(EAsyncloadState.Complete);
                return;
            }

            m_ResObjs = m_ab.LoadAllAssets();
            if (m_ResObjs != null && m_ResObjs.Length > 0)
            {
                m_ResObj = m_ResObjs[0];
            }

            ChangeState(EAsyncloadState.Complete);
        }

        /// <summary>
        /// Called by the manager when the item is promoted to the creating list. With a buffer, the
        /// create request is issued at once; otherwise the file path is requested at this item's
        /// priority and the create request is issued in ReadFilePathComplete. Either way, Update
        /// polls the request.
        /// </summary>
        public void StartCreate()
        {
             if (AsyncLoadInterface.Instance.IsLog)
            {
                LogSystem.Instance.Log("===Resload===StartCreate:" + m_StrFileName);
            }
            ChangeState(EAsyncloadState.Creating);
            m_OperateStartTime = Time.realtimeSinceStartup;
            /* ab包数据不为空，那么直接创建 */
            if (m_Buff != null && m_Buff.size > 0)
            {
                m_DownloadEndTime = Time.realtimeSinceStartup;
                m_OperateEndTime = m_DownloadEndTime;
                m_AssetBundleCreateRequest = AssetBundle.LoadFromMemoryAsync(m_Buff.bytes);

            }
            else
            {
                ResourceLoadGlobal.ReadFilePath(m_StrFileName, m_ReadFilePathComplete, m_Priority);
            }
        }

        /// <summary>
        /// Only switches the state. The next Update sees Loading with no request yet and issues
        /// LoadAllAssetsAsync.
        /// </summary>
        public void StartLoad()
        {
            ChangeState(EAsyncloadState.Loading);
        }

        /// <summary>
        /// Asks the manager to queue this item for asset loading; assets are not loaded until this
        /// is called.
        /// </summary>
        public void ReadyLoadAsset()
        {
            if (ReadyToLoadAsset != null)
            {
                ReadyToLoadAsset(this);
            }
        }

        public void Stop()
        {
        }

        /// <summary>
        /// Resets the item for reuse from the pool. A bundle still held by a create request that
        /// was not yet consumed is unloaded together with its loaded objects.
        /// </summary>
        public override void Release()
        {
            base.Release();
            m_IsSync = false;
            m_ab = null;
            if (m_AssetBundleCreateRequest != null)
            {
                if (m_AssetBundleCreateRequest.assetBundle != null)
                {
                    m_AssetBundleCreateRequest.assetBundle.Unload(true);
                }
            }
            m_AssetBundleCreateRequest = null;
            m_AssetBundleLoadRequest = null;

            m_IsBundleCreated = false;
            m_IsAssetLoaded = false;
            m_ResObj = null;
            m_ResObjs = null;
            m_iRunningCount = 0;
            m_iQuoteount = 0;
            m_Buff = null;
            m_ltCreateBundleSucc = null;
            m_ltLoadAssetSucc = null;
            m_ltErr = null;
        }

        public override void ChangeState(EAsyncloadState state)
        {
            base.ChangeState(state);
        }


        /// <summary>
        /// Ticked on every manager Update while the item sits in the creating or loading list. A
        /// create completion leaves the state at Complete, Error or Creating, never Loading, so
        /// asset loading starts on a later tick.
        /// </summary>
        public void Update()
        {
            if (m_State == EAsyncloadState.Creating)
            {
                if (m_AssetBundleCreateRequest != null)
                {
                    /* 创建ab包操作完成 */
                    if (m_AssetBundleCreateRequest.isDone)
                    {
                        CreateABComplete(m_AssetBundleCreateRequest);
                        m_AssetBundleCreateRequest = null;
                    }
                }
            }
            if (m_State == EAsyncloadState.Loading)
            {
                if (m_AssetBundleLoadRequest != null)
                {
					/* ab包操作完成 */
                    if (m_AssetBundleLoadRequest.isDone)
                    {
                        LoadAssetComplete(m_AssetBundleLoadRequest);
                        m_AssetBundleLoadRequest = null;
                    }
                }
                else
                {
                    /* 开启加载资源操作 */
                    if (m_ab != null)
                    {
                        // If starting the request throws, the error is only logged and the request
                        // stays null, so the next Update tries again.
                        try
                        {
                            m_AssetBundleLoadRequest = m_ab.LoadAllAssetsAsync();
                            m_LoadAssetStartTime = Time.realtimeSinceStartup;
                        }
                        catch (Exception e)
                        {
                            LogSystem.Instance.LogError(e.ToString() + "on LoadFromMemoryAsync fromfile [" + m_StrFileName + "]");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 读文件完
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="buffer"></param>
        private void ReadFileComplete(string strFileName, MemoryBuffer buffer)
        {
            // A missing or empty buffer is an error. The create end is still reported, so the
            // manager drops the item from its creating list.
            if (buffer == null || buffer.size == 0)
            {
                OperateError("Error : AsyncloadDependentItem ReadFileComplete " + strFileName + "iDataSize <= 0");
                if (AsyncCreateOperateEnd != null)
                {
                    AsyncCreateOperateEnd(this, EAsyncloadOperate.Error);
                }
            }
            else
            {
                m_Buff = buffer;
                m_AssetBundleCreateRequest = AssetBundle.LoadFromMemoryAsync(m_Buff.bytes);
                if (m_AssetBundleCreateRequest == null)
                {
                    OperateError("Error : AsyncloadDependentItem LoadFromMemoryAsync " + m_StrFileName + " Error");

                    if (AsyncCreateOperateEnd != null)
                    {
                        AsyncCreateOperateEnd(this, EAsyncloadOperate.Error);
                    }

                }
            }
        }

        /// <summary>
        /// Callback from ResourceLoadGlobal.ReadFilePath. An empty path fails the item and reports
        /// the create end; otherwise an async load from the path starts and is left for Update to
        /// poll.
        /// </summary>
        private void ReadFilePathComplete(string path)
        {
            m_DownloadEndTime = Time.realtimeSinceStartup;

            if (string.IsNullOrEmpty(path))
            {
                OperateError("Error : AsyncloadDependentItem ReadFileComplete " + m_StrFileName + "path IsNullOrEmpty");
                if (AsyncCreateOperateEnd != null)
                {
                    AsyncCreateOperateEnd(this, EAsyncloadOperate.Error);
                }
            }
            else
            {
                if (AsyncLoadInterface.Instance.IsLog)
                {
                    LogSystem.Instance.Log("===Resload===LoadFromFileAsync111:" + m_StrFileName);
                }
                m_AssetBundleCreateRequest = AssetBundle.LoadFromFileAsync(path);
                if (m_AssetBundleCreateRequest == null)
                {
                    OperateError("Error : AsyncloadDependentItem LoadFromFileAsync " + m_StrFileName + " Error");

                    if (AsyncCreateOperateEnd != null)
                    {
                        AsyncCreateOperateEnd(this, EAsyncloadOperate.Error);
                    }

                }
            }
        }

        #region 操作完成
        /// <summary>
        /// 创建ab包完成
        /// </summary>
        /// <param name="abcq"></param>
        private void CreateABComplete(AssetBundleCreateRequest abcq)
        {
             if (AsyncLoadInterface.Instance.IsLog)
            {
                LogSystem.Instance.Log("===Resload===CreateABComplete:" + m_StrFileName);
            }
            // The buffer goes back to the allocator as soon as the create request is done, whether
            // or not the bundle was created.
            if (m_Buff != null)
            {
                MemoryAllocator.Instance.RecoverBuffer(m_Buff);
            }
            m_Buff = null;
            EAsyncloadOperate iOpReuslt;

            /* ab包创建失败 */
            if (abcq.assetBundle == null)
            {
                iOpReuslt = EAsyncloadOperate.Error;
                OperateError("Error : AsyncloadDependentItem [" + m_StrFileName + "] m_AssetBundleCreateRequest.assetBundle is null ");
            }
            else
            {
                iOpReuslt = EAsyncloadOperate.Success;
                m_ab = abcq.assetBundle;
                m_IsBundleCreated = true;
                CreateBundleSuccess();
            }
            // Reported for success and error alike; this is what moves the item out of the
            // manager's creating list.
            if (AsyncCreateOperateEnd != null)
            {
                AsyncCreateOperateEnd(this, iOpReuslt);
            }
        }

        /// <summary>
        /// ab包加载完成
        /// </summary>
        /// <param name="abq"></param>
        private void LoadAssetComplete(AssetBundleRequest abq)
        {
            EAsyncloadOperate iOpReuslt;
            // Fails only when both results are null, so SetBundleResource can rely on allAssets
            // when asset is null.
            if (abq.asset == null && abq.allAssets == null)
            {
                iOpReuslt = EAsyncloadOperate.Error;
                OperateError("Error : AsyncLoadItem [" + m_StrFileName + "] AssetBundleRequest.asset and AssetBundleRequest.allAssets is null!");
            }
            else
            {
                iOpReuslt = EAsyncloadOperate.Success;
                SetBundleResource(abq.asset, abq.allAssets);
                m_IsAssetLoaded = true;
                LoadAssetSuccess();
            }
            if (AsyncLoadOperateEnd != null)
            {
                AsyncLoadOperateEnd(this, iOpReuslt);
            }
            // Cleared whatever the outcome, so a later UnLoad can free the item once its reference
            // count reaches zero.
            m_iRunningCount = 0;
        }

        /// <summary>
        /// Error callbacks run once with the message and are then cleared, so a later error on the
        /// same item reaches only handlers added after this one.
        /// </summary>
        private void OperateError(string errorInfo = null)
        {
            m_ErrorInfo = errorInfo;
            m_OperateEndTime = Time.realtimeSinceStartup;
            ChangeState(EAsyncloadState.Error);
            if (m_ltErr != null)
            {
                for (int i = 0; i < m_ltErr.Count; i++)
                {
                    m_ltErr[i](this, errorInfo);
                }
                m_ltErr.Clear();
            }
        }

        /// <summary>
        /// 创建成功
        /// </summary>
        private void CreateBundleSuccess()
        {
            m_OperateEndTime = Time.realtimeSinceStartup;

            // When assets are not needed, the bundle itself is the resource and the item is
            // complete. Otherwise the state stays Creating until ReadyLoadAsset queues the asset
            // load.
            if (!m_NeedLoadAsset)
            {
                m_ResObj = m_ab;
                ChangeState(EAsyncloadState.Complete);
            }
            if (m_ltCreateBundleSucc != null)
            {
                for (int i = 0; i < m_ltCreateBundleSucc.Count; i++)
                {
                    m_ltCreateBundleSucc[i](this);
                }
                m_ltCreateBundleSucc.Clear();
            }
        }

        private void LoadAssetSuccess()
        {
            m_OperateEndTime = Time.realtimeSinceStartup;

            ChangeState(EAsyncloadState.Complete);

            
            if (m_ltLoadAssetSucc != null)
            {
                for (int i = 0; i < m_ltLoadAssetSucc.Count; i++)
                {
                    m_ltLoadAssetSucc[i](this);
                }
                m_ltLoadAssetSucc.Clear();
            }
        }
        #endregion

        #region 添加 移除回调

        /// <summary>
        /// 添加创建bundle 成功回调
        /// </summary>
        /// <param name="func"></param>
        public void OnCreateBundleSuccess(OnAsyncLoadDependentBundleSuccess func)
        {
            // The list is created on first use. A delegate already in the list is ignored,
            // compared by delegate equality; the same holds for the other callback lists.
            if (m_ltCreateBundleSucc == null) m_ltCreateBundleSucc = new List<OnAsyncLoadDependentBundleSuccess>();

            int iFind = m_ltCreateBundleSucc.IndexOf(func);
            if (iFind < 0)
            {
                m_ltCreateBundleSucc.Add(func);
            }
        }

        /// <summary>
        /// 添加加载资源成功回调
        /// </summary>
        /// <param name="func"></param>
        public void OnLoadAssetSuccess(OnAsyncLoadDependentAssetSuccess func)
        {
            if (m_ltLoadAssetSucc == null) m_ltLoadAssetSucc = new List<OnAsyncLoadDependentAssetSuccess>();

            int iFind = m_ltLoadAssetSucc.IndexOf(func);
            if (iFind < 0)
            {
                m_ltLoadAssetSucc.Add(func);
            }
        }

        /// <summary>
        /// 移除加载资源成功回调
        /// </summary>
        public void RemoveOnLoadAssetSuccess(OnAsyncLoadDependentAssetSuccess func)
        {
            if (m_ltLoadAssetSucc == null) return;
            int iFind = m_ltLoadAssetSucc.IndexOf(func);
            if (iFind >= 0)
            {
                m_ltLoadAssetSucc.RemoveAt(iFind);
            }
        }

        public void OnError(OnAsyncLoadDependentError func)
        {
            if (m_ltErr == null) m_ltErr = new List<OnAsyncLoadDependentError>();

            int iFind = m_ltErr.IndexOf(func);
            if (iFind < 0)
            {
                m_ltErr.Add(func);
            }
        }

        /// <summary>
        /// Unlike the callback lists, providers are kept after use. The maximum is recomputed and
        /// the manager is notified on every call, even when the provider was a duplicate.
        /// </summary>
        public void AddPriority(GetAsyncLoadPriority func)
        {
            if (m_ltPriority == null) m_ltPriority = new List<GetAsyncLoadPriority>();

            int iFind = m_ltPriority.IndexOf(func);
            if (iFind < 0)
            {
                m_ltPriority.Add(func);
            }
            m_Priority = GetMaxPriority();

            if (PriorityChanged != null)
            {
                PriorityChanged(this);
            }
        }

        #endregion

        #region 其他
        /// <summary>
        /// With no main asset, the first of allAssets becomes the main resource, and the array is
        /// kept only when it has more than one element. A single-asset bundle therefore leaves
        /// m_ResObjs null, and lookups return that asset.
        /// </summary>
        private void SetBundleResource(UnityEngine.Object asset, UnityEngine.Object[] allAssets)
        {
            if (asset == null)
            {
                if (allAssets.Length >= 1)
                    m_ResObj = allAssets[0];
                if (allAssets.Length > 1)
                {
                    m_ResObjs = allAssets;
                }
            }
            else
            {
                m_ResObjs = allAssets;
                m_ResObj = asset;
            }
        }

        /// <summary>
        /// 得到资源
        /// </summary>
        /// <param name="subName"></param>
        /// <param name="resType"></param>
        /// <returns></returns>
        public System.Object GetAssetResource(string subName, Type resType)
        {
            // Resolution order: with no array, return the main resource; for a null type or
            // object[], return the whole array. Otherwise return the first asset whose runtime
            // type equals resType and whose name matches subName when one is given, falling back
            // to the main resource.
            if (m_ResObjs == null)
                return m_ResObj;

            if (resType == null || resType == typeof(object[]))
                return m_ResObjs;

            for (int i = 0; i < m_ResObjs.Length; ++i)
            {
                // Exact type comparison, so an asset of a derived type does not match a base
                // resType.
                if (m_ResObjs[i].GetType() != resType)
                    continue;

                if (!string.IsNullOrEmpty(subName))
                {
                    if (m_ResObjs[i].name == subName)
                        return m_ResObjs[i];
                    else
                        continue;
                }

                return m_ResObjs[i];
            }
            return m_ResObj;
        }


        public void AddRunningCount()
        {
            m_iRunningCount++;
        }

        /// <summary>
        /// Clamped at zero, so extra calls cannot push the count negative.
        /// </summary>
        public void RemoveRunningCount()
        {
            m_iRunningCount--;
            if (m_iRunningCount < 0)
                m_iRunningCount = 0;
        }

        public void AddQuoteount()
        {
            m_iQuoteount++;
        }

        /// <summary>
        /// Returns false only when the reference count was already zero. The count drops by one,
        /// clamped at zero, and the item is freed when both counts are zero or when isRelease
        /// forces it. With a count of 2 it becomes 1 and nothing is freed. With a count of 1 it
        /// becomes 0 and, if no request is running, the bundle and every resource object are
        /// destroyed and the manager recycles the item.
        /// </summary>
        public bool UnLoad(bool isRelease = false)
        {
            bool bIsSuccess = true;
            if (m_iQuoteount <= 0)
                bIsSuccess = false;

            m_iQuoteount--;
            if (m_iQuoteount < 0)
                m_iQuoteount = 0;

            if (m_iQuoteount <= 0 && m_iRunningCount <= 0 || isRelease)
            {
                m_iQuoteount = 0;

                if (m_ab != null)
                {
                    m_ab.Unload(true);
                }
                m_ab = null;

                if (m_ResObj != null)
                {
                    GameObject.DestroyImmediate(m_ResObj, true);
                }
                m_ResObj = null;

                if (m_ResObjs != null)
                {
                    for (int i = 0; i < m_ResObjs.Length; i++)
                    {
                        GameObject.DestroyImmediate(m_ResObjs[i], true);
                    }
                }
                m_ResObjs = null;

                // Must come last: the manager removes the item from its lists and returns it to
                // the pool, where it may be handed out again.
                if (UnloadDependent != null)
                {
                    UnloadDependent(this);
                }
            }
            return bIsSuccess;
        }
        #endregion

        // 针对低端机器内存碎片化太严重，导致内存不足，加读请求时进行预分配
        private const int c_iBufferSize = 1 * 1024 * 1024;
        /// <summary>
        /// Leaves a buffer that is already long enough untouched. Otherwise it grows from the
        /// current length in 1 MB steps and allocates a fresh array without copying the old
        /// contents. A 1 MB buffer asked for 1.5 MB becomes 2 MB; a null buffer asked for 2.5 MB
        /// becomes 3 MB.
        /// </summary>
        public static void AllocBuffer(int iLength, ref Byte[] buff)
        {
            if (buff != null && buff.Length >= iLength)
                return;
            int iCapacity = buff != null ? buff.Length : 0;
            while (iCapacity < iLength)
            {
                iCapacity += c_iBufferSize;
            }
            buff = new byte[iCapacity];
        }
    }
}
