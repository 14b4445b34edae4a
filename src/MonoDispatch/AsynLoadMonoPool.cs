/*
 * Pools Unity objects loaded asynchronously from the scene asset bundle root, spreading
 * instantiation and destruction over frames. RequestObject first hands back a saved object with
 * the same name and type. Otherwise it records the request and starts a load, and on success the
 * loaded asset is either instantiated at once or queued for the per-frame update to instantiate
 * one at a time. DestoryObject either keeps an object in the saved list for reuse or queues it for
 * destruction, and the update trims both lists within per-cull limits. Start must run before any
 * request, since it sets the load callbacks and registers the update.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using ResourceLoad;
using Memory;
using GroundMesh;
using LineEffect;
using MountPoint;
using Effect;
using Logic.Mono;

namespace MonoDispatch
{
    public class AsynLoadMonoPool: CoreSingleton<AsynLoadMonoPool>
    {
        /// <summary>
        /// Holds every list, limit and frame counter of the pool, exposed through Data so the
        /// memory handlers can change the saved-object cap.
        /// </summary>
        protected AsynLoadMonoPoolData m_data = new AsynLoadMonoPoolData();
        protected OnSuccess m_OnSuccess;
        protected OnError m_OnError;
        public AsynLoadMonoPool()
        {

        }
        public AsynLoadMonoPoolData Data
        {
            get
            {
                return m_data;
            }
        }
        public void Start()
        {
            m_OnSuccess = AsyncLoadSuccess;
            m_OnError = AsynLoadError;
            Updater.UpdaterManager.Instance.RegisterUpdater(Update, "AsynLoadMonoPool");
        }
        protected bool AsyncLoadSuccess(object resObj, string strObjectName, object attachObject)
        {
            SpawnRequestData data = attachObject as SpawnRequestData;
            LogSystem.Instance.Assert(data != null, "Async load mono sucess.");
            LogSystem.Instance.Assert(m_data.m_ltRequesting.Contains(data) == true, "Async load mono sucess.");
            m_data.m_ltRequesting.Remove(data);

            data.obj = resObj as UnityEngine.Object;
            // CheckNotWaitRequest is true when the name is not on the not-wait list, so the result
            // is queued unless that name is listed or the request asked for immediate creation.
            // The queued record keeps the loaded asset in obj for CheckRequest to instantiate.
            if (m_data.CheckNotWaitRequest(data.fileName) && data.createImmd == false)
            {
                m_data.m_ltWaitRequest.Add(data);
            }
            else
            {
                // A copy is made and given to the callback; the loaded asset itself is not handed
                // out.
                UnityEngine.Object obj = GameObject.Instantiate(data.obj);
				GameObject.DontDestroyOnLoad(obj);
                data.callback(data.fileName, obj, data.param);
                m_data.RecorveRequestData(data);
            }
            return true;
        }
        protected  void AsynLoadError(string strFileName, object attachObject, string strErrorInfo)
        {
            SpawnRequestData data = attachObject as SpawnRequestData;
            LogSystem.Instance.Assert(data != null, "Async load mono error.");
            LogSystem.Instance.Assert(m_data.m_ltRequesting.Contains(data) == true, "Async load mono error.");
            m_data.m_ltRequesting.Remove(data);
            // The callback gets a null object, which the LogicMonoManager callbacks turn into
            // OnLoadError.
            data.callback(strFileName, null, data.param);
            m_data.RecorveRequestData(data);
        }
        protected void ResourceReturns(string name, Type type, SpawnObjectRequested func, object param, bool createImmd = false)
        {
            SpawnRequestData data = m_data.GetRequestData();
            data.fileName = name;
            data.type = type;
            data.callback = func;
            data.param = param;
            data.createImmd = createImmd;
            m_data.m_ltRequesting.Add(data);
			// The same record is attached to both callbacks, which is how they find and remove it
			// from the requesting list.
			ResourceLoad.AsyncLoadInterface.Instance.LoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, data.fileName, string.Empty, type, 0, m_OnSuccess, data, m_OnError, data);
        }
        protected bool PoolReturns(string name, Type type, SpawnObjectRequested func, object param)
        {
            // Linear search: the first saved object matching both name and type is reused without
            // a new instance. The callback runs before RequestObject returns.
            for (int i = 0; i < m_data.m_ltSaveData.Count; ++i)
            {
                if (m_data.m_ltSaveData[i].fileName == name && m_data.m_ltSaveData[i].type == type)
                {
                    SpawnDestoryData data = m_data.m_ltSaveData[i];
                    m_data.m_ltSaveData.RemoveAt(i);
                    if (type == typeof(GameObject))
                    {
                        (data.obj as GameObject).SetActive(true);
                    }
                    func(data.fileName, data.obj, param);
                    m_data.RecorveDestoryData(data);
                    return true;
                }
            }
            return false;
        }
        public void RequestObject(string name, Type type, SpawnObjectRequested func, object param, bool createImmd = false)
        {
            // A request with an empty name, a null type or a null callback is dropped, and its
            // callback is never called.
            if (string.IsNullOrEmpty(name) || type == null || func == null)
                return;
            if (PoolReturns(name, type, func, param))
                return;
            ResourceReturns(name, type, func, param, createImmd);
        }
        protected int FindRequestingIndex(List<SpawnRequestData> list, string name, Type type, SpawnObjectRequested func, object param)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Delegates compare by target and method, so a delegate newly built from the same
                // method group still matches; param compares by reference.
                if (list[i].fileName == name && list[i].type == type && list[i].callback == func && list[i].param == param)
                {
					return i;
                }
            }
			return -1;
        }
        /// <summary>
        /// Only the first matching record in each list is cancelled: a running load is stopped, and
        /// a finished but not yet instantiated load has its resource unloaded. Objects already
        /// delivered are not affected.
        /// </summary>
        public void CancelRequestObject(string name, Type type, SpawnObjectRequested func, object param)
        {
            int index = FindRequestingIndex(m_data.m_ltRequesting, name, type, func, param);
            if(index >= 0)
            {
                SpawnRequestData data = m_data.m_ltRequesting[index];
                AsyncLoadInterface.Instance.StopLoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, data.fileName, string.Empty, m_OnSuccess, data, m_OnError, data);
                m_data.RecorveRequestData(data);
                m_data.m_ltRequesting.RemoveAt(index);
            }
            index = FindRequestingIndex(m_data.m_ltWaitRequest, name, type, func, param);
            if (index >= 0)
            {
                SpawnRequestData data = m_data.m_ltWaitRequest[index];
                ResourceLoad.AsyncLoadInterface.Instance.UnLoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, data.fileName);
                m_data.RecorveRequestData(data);
                m_data.m_ltWaitRequest.RemoveAt(index);
            }
        }
        public void DestoryObject(string name, Type type, UnityEngine.Object obj, bool isPool) 
        {            
            if (string.IsNullOrEmpty(name) || obj == null)
                return;
            // GameObjects are hidden at once, even when their destruction is deferred to a later
            // cull frame.
            if (type == typeof(GameObject))
            {
                (obj as GameObject).SetActive(false);
            }
            SpawnDestoryData data = m_data.GetDestoryData();
            data.fileName = name;
            data.type = type;
            data.obj = obj;
            if (isPool)
            {
				GameObject.DontDestroyOnLoad(data.obj);
                m_data.m_ltSaveData.Add(data);
            }
            else
            {
                m_data.m_ltWaitDestory.Add(data);
            }
        }
        protected void CheckRequest()
        {
            // The index wraps at m_iLoadFrame, so with the default 1 a queued object is
            // instantiated every frame, and with 3 it would be every third frame. Only one object
            // is instantiated per eligible frame.
            m_data.m_iLoadFrameIndex = (m_data.m_iLoadFrameIndex + 1) % m_data.m_iLoadFrame;
            if(m_data.m_iLoadFrameIndex == 0 && m_data.m_ltWaitRequest.Count > 0)
            {
                SpawnRequestData data = m_data.m_ltWaitRequest[0];
                m_data.m_ltWaitRequest.RemoveAt(0);
                UnityEngine.Object obj = UnityEngine.Object.Instantiate(data.obj);
                GameObject.DontDestroyOnLoad(obj);
				data.callback(data.fileName, obj, data.param);
				m_data.RecorveRequestData(data);
            }
        }
        protected void RemoveFromList(int count, List<SpawnDestoryData> list)
        {
            // Removes the oldest entries first, from the front of the list, and count must not
            // exceed the list size. The bundle resource is unloaded unless the name is on the
            // unload list; that check returns true when the name is absent.
            while (count-- > 0)
            {
                SpawnDestoryData data = list[ 0 ];
                list.RemoveAt(0);
                UnityEngine.Object.DestroyImmediate(data.obj);
                if (m_data.CheckUnloadResource(data.fileName))
                {
                    AsyncLoadInterface.Instance.UnLoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, data.fileName);
                }
                m_data.RecorveDestoryData(data);
            }
        }
        protected void CheckRemove()
        {
            // Runs every m_iCullFrame frames. Example with defaults (cull max 5, max amount 15,
            // total 20) and 2 pending destroys: those 2 go first, then 18 saved objects are
            // trimmed by min(5 - 2, 18 - 15) = 3. With 25 saved, above the total, the count
            // becomes 20 - 15 = 5 whatever was already used.
            m_data.m_iCullFrameIndex = (m_data.m_iCullFrameIndex + 1) % m_data.m_iCullFrame;
            if(m_data.m_iCullFrameIndex == 0)
            {
                int useCount = Math.Min(m_data.m_ltWaitDestory.Count, (int)m_data.m_iCullMaxCount);
                if(useCount > 0)
                {
                    RemoveFromList(useCount, m_data.m_ltWaitDestory);
                }
                useCount = Math.Min((int)m_data.m_iCullMaxCount - useCount, m_data.m_ltSaveData.Count - (int)m_data.m_iMaxAmount);
                if(m_data.m_ltSaveData.Count > m_data.m_iTotalAmount)
                {
                    useCount = (int)(m_data.m_iTotalAmount - m_data.m_iMaxAmount);
                }
                if(useCount > 0)
                {
                    RemoveFromList(useCount, m_data.m_ltSaveData);
                }
            }
        }
        protected void Update()
        {
            CheckRequest();
            CheckRemove();
        }
        public void ClearAllData()
        {
            // Destroys every saved object and every object queued for destruction; requests still
            // loading or waiting to be instantiated stay in place.
            RemoveFromList(m_data.m_ltSaveData.Count, m_data.m_ltSaveData);
            RemoveFromList(m_data.m_ltWaitDestory.Count, m_data.m_ltWaitDestory);
        }
    }
    /// <summary>
    /// One pending spawn request: what to load, whom to call back and, after loading, the asset
    /// waiting to be instantiated.
    /// </summary>
    public class SpawnRequestData
    {
        protected internal string fileName = string.Empty;
        protected internal System.Type type;
        protected internal SpawnObjectRequested callback;
        protected internal object param;
        protected internal UnityEngine.Object obj;
        protected internal bool createImmd;
        /// <summary>
        /// Clears each field so a recycled record carries no old callback, parameter or object.
        /// </summary>
        public static void Reset(SpawnRequestData data)
        {
            data.callback = null;
            data.fileName = string.Empty;
            int cout = GroundMeshSystem.Instance.m_List.Count;
            data.obj = null;
            cout = GroundMeshSystem.Instance.m_List.Count;
            data.param = null;
            data.type = null;
            data.createImmd = false;
        }
    }
    /// <summary>
    /// One object handed back to the pool, kept either for reuse or until it is destroyed.
    /// </summary>
    public class SpawnDestoryData
    {
        protected internal string fileName = string.Empty;
        protected internal System.Type type;
        protected internal UnityEngine.Object obj;
        public static void Reset(SpawnDestoryData data)
        {
            data.fileName = string.Empty;
            int cout = GroundMeshSystem.Instance.m_List.Count;
            data.obj = null;
            cout = GroundMeshSystem.Instance.m_List.Count;
            data.type = null;
        }
    }

    /// <summary>
    /// Shared state of the pool: the four working lists, the recycling pools for records, the frame
    /// and count limits, and two name lists that change behavior per file.
    /// </summary>
    public class AsynLoadMonoPoolData
    {
        protected SimpleObjectPoll<SpawnRequestData> m_RequestPool;
        protected SimpleObjectPoll<SpawnDestoryData> m_DestoryPool;

        protected internal List<SpawnRequestData> m_ltWaitRequest;
        protected internal List<SpawnDestoryData> m_ltWaitDestory;
        protected internal List<SpawnRequestData> m_ltRequesting;
        protected internal List<SpawnDestoryData> m_ltSaveData;
        protected internal uint m_iLoadFrame = 1;           //加载频率，1帧1次
        protected internal uint m_iLoadFrameIndex = 0;      //加载帧
        protected internal uint m_iCullFrame = 2;           //删除频率，2帧1次  
        protected internal uint m_iCullFrameIndex = 0;      //删除帧
        protected internal uint m_iCullMaxCount = 5;        //每次最多删除个数
        protected internal uint m_iMaxAmount = 15;          //池内可存储数    超过调此值，会慢慢的删除
        protected internal uint m_iTotalAmount = 20;        //池子最多可存储个数   超过调此值，会立即删除

        /// <summary>
        /// Both name lists are filled only through BinaryInsert and searched with BinaryFind. Names
        /// in this list are not unloaded when their objects are culled.
        /// </summary>
        protected List<string> m_ltUnloadFiles;
        /// <summary>
        /// Names in this list skip the wait queue and are instantiated as soon as their load
        /// completes.
        /// </summary>
        protected List<string> m_ltNotWaitRequest;
        public AsynLoadMonoPoolData()
        {
            m_ltWaitRequest = new List<SpawnRequestData>();
            m_ltWaitDestory = new List<SpawnDestoryData>();
            m_ltRequesting = new List<SpawnRequestData>();
            m_ltSaveData = new List<SpawnDestoryData>();
            m_RequestPool = new SimpleObjectPoll<SpawnRequestData>();
            m_DestoryPool = new SimpleObjectPoll<SpawnDestoryData>();
            m_ltUnloadFiles = new List<string>();
            m_ltNotWaitRequest = new List<string>();
            m_iLoadFrameIndex = 0;
            m_iCullFrameIndex = 0;
        }
        /// <summary>
        /// Write-only; the memory handlers set it to 0 or 20 to change how many saved objects
        /// culling keeps.
        /// </summary>
        public uint iMaxAmount
        {
            set
            {
                m_iMaxAmount = value;
            }
        }
        /// <summary>
        /// Inserts only when the name is absent, so the list holds no duplicates; AddNotWaitRequest
        /// follows the same rule.
        /// </summary>
        public void AddUnloadResource(string fileName)
        {
            if (CheckUnloadResource(fileName))
            {
                GlobalConfig.BinaryInsert(m_ltUnloadFiles, fileName);
            }
        }
        /// <summary>
        /// Returns true when the name is not listed, meaning its resource may be unloaded.
        /// </summary>
        public bool CheckUnloadResource(string fileName)
        {
            int index = GlobalConfig.BinaryFind(m_ltUnloadFiles, fileName);
            if (index >= 0)
            {
                return false;
            }
            return true;
        }
        public void RemoveUnloadResource(string fileName)
        {
            int index = GlobalConfig.BinaryFind(m_ltUnloadFiles, fileName);
            if (index >= 0)
            {
                m_ltUnloadFiles.RemoveAt(index);
            }
        }
        public void ClearUnloadResource()
        {
            m_ltUnloadFiles.Clear();
        }
        public void AddNotWaitRequest(string fileName)
        {
            if (CheckNotWaitRequest(fileName))
            {
                GlobalConfig.BinaryInsert(m_ltNotWaitRequest, fileName);
            }
        }
        public bool CheckNotWaitRequest(string fileName)
        {
            int index = GlobalConfig.BinaryFind(m_ltNotWaitRequest, fileName);
            if (index >= 0)
            {
                return false;
            }
            return true;
        }
        public void RemoveNotWaitRequest(string fileName)
        {
            int index = GlobalConfig.BinaryFind(m_ltNotWaitRequest, fileName);
            if (index >= 0)
            {
                m_ltNotWaitRequest.RemoveAt(index);
            }
        }
        public SpawnRequestData GetRequestData()
        {
            return m_RequestPool.GetNode();
        }
        /// <summary>
        /// A record is reset before it goes back to the pool, and the caller must not use it
        /// afterward.
        /// </summary>
        public void RecorveRequestData(SpawnRequestData data)
        {
            SpawnRequestData.Reset(data);
            m_RequestPool.RecoverNode(data);
        }
        public SpawnDestoryData GetDestoryData()
        {
            return m_DestoryPool.GetNode();
        }
        public void RecorveDestoryData(SpawnDestoryData data)
        {
            SpawnDestoryData.Reset(data);
            m_DestoryPool.RecoverNode(data);
        }
    }
}
