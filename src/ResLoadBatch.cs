/*
 * Collects resource load requests into a batch, fires them all through AsyncLoadInterface in
 * Start, and reports per-item and whole-batch results. Each request is a pooled ResloadBatchData
 * passed as the attachment to shared success and error handlers, so they know which item finished.
 * Each finished item raises m_iIndex and reports progress. When m_iIndex reaches the item count,
 * the batch completes through the error callback if an error text was recorded, otherwise through
 * the success callback. Calls go AddResloadName and the handler setters, then Start. Clear readies
 * the next batch, marking items still in flight waitToClear so their late callbacks recycle them
 * instead of counting.
 */
using UnityEngine;
using System.Collections.Generic;
using ResourceLoad;

public delegate bool	ResloadBatchDataSuccess	( object resObj, string strFileName, object p );
public delegate void	ResloadBatchDataError	( string strFileName, object p, string strErrorInfo );
public delegate void	ResloadBatchError		( string strErrorInfo );
public delegate void	ResloadBatchSuccess		();
public delegate void	ResloadBatchProgress	( int progress, int count );

public class ResLoadBatch : CoreSingleton<ResLoadBatch>
{
	/// <summary>
	/// Items of the current batch; its Count is the total that m_iIndex must reach for the batch to
	/// complete.
	/// </summary>
	protected List<ResloadBatchData>	m_ltResloadList = new List<ResloadBatchData>();
	/// <summary>
	/// Clear moves items that are still loading here after marking them waitToClear.
	/// </summary>
	protected List<ResloadBatchData>	m_ltWaitToClearResList = new List<ResloadBatchData>();
	
	/// <summary>
	/// Number of current-batch items finished, by success or error; Start and Clear reset it to
	/// zero.
	/// </summary>
	protected int						m_iIndex = 0;
	/// <summary>
	/// Latest error text; if it is non-empty at completion, the error callback is chosen over the
	/// success one.
	/// </summary>
	protected string					m_strErrorInfo = string.Empty;
	
	protected ResloadBatchSuccess		m_BatchSucFunc = null;
	protected ResloadBatchError			m_BatchErrFunc = null;
	protected ResloadBatchProgress		m_BatchProFunc = null;
	
	/// <summary>
	/// Built once in the constructor and passed with every request, so Start creates no new
	/// delegates per item.
	/// </summary>
	protected ResourceLoad.OnSuccess	m_ResLoadSuccess = null;
	protected ResourceLoad.OnError 		m_ResLoadError = null;
	
	protected SimpleObjectPoll<ResloadBatchData> m_pool = new SimpleObjectPoll<ResloadBatchData>();

	public ResLoadBatch()
	{
		m_ResLoadSuccess = new ResourceLoad.OnSuccess(ResLoadSuccess);
		m_ResLoadError = new ResourceLoad.OnError(ResLoadError);
	}
	
	/// <summary>
	/// An empty or null bundle name is skipped silently while still returning this for chaining;
	/// nothing loads until Start.
	/// </summary>
	public ResLoadBatch AddResloadName(string abmRootPath, string bundleName, string subName, System.Type resType, int priority, ResloadBatchDataSuccess onSucc = null, ResloadBatchDataError onErr = null, object p = null)
	{
		if(string.IsNullOrEmpty(bundleName))
		{
			return this;
		}
		ResloadBatchData data = m_pool.GetNode();
		data.abmRootPath = abmRootPath;
		data.bundleName = bundleName;
		data.subName = subName;
		data.resType = resType;
		data.priority = priority;
		data.onSucc = onSucc;
		data.onErr = onErr;
		data.callbackP = p;
		// Both overloads mark the item running, so its callbacks count.
		data.isLoadFromNytes = false;
        data.state = ResloadBatchDataState.running;
		m_ltResloadList.Add(data);
		return this;
	}
	
	/// <summary>
	/// Byte-buffer overload. It leaves abmRootPath, subName and resType unassigned, and Start does
	/// not read them for byte-loaded items.
	/// </summary>
	public ResLoadBatch AddResloadName(string bundleName, Memory.MemoryBuffer buff, int priority, ResloadBatchDataSuccess onSucc = null, ResloadBatchDataError onErr = null, object p = null)
	{
		if(string.IsNullOrEmpty(bundleName))
		{
			return this;
		}
		ResloadBatchData data = m_pool.GetNode();
		data.bundleName = bundleName;
		data.buff = buff;
		data.priority = priority;
		data.onSucc = onSucc;
		data.onErr = onErr;
		data.callbackP = p;
		data.isLoadFromNytes = true;	
		data.state = ResloadBatchDataState.running;
		m_ltResloadList.Add(data);
		return this;	
	}
	
	/// <summary>
	/// Each setter replaces the previous handler, so a batch has at most one error, success and
	/// progress callback.
	/// </summary>
	public ResLoadBatch OnError(ResloadBatchError func)
	{
		m_BatchErrFunc = func;
		return this;
	}
	public ResLoadBatch OnSuccess(ResloadBatchSuccess func)
	{
		m_BatchSucFunc = func;
		return this;
	}
	public ResLoadBatch OnPrograss(ResloadBatchProgress func)
	{
		m_BatchProFunc = func;
		return this;
	}
	
	/// <summary>
	/// Example: with three items of which one has loaded, that one is cleared and pooled now. The
	/// other two are marked waitToClear and recycled by whichever callback later arrives for them.
	/// </summary>
	public ResLoadBatch Clear()
	{
		m_strErrorInfo = string.Empty;
		m_BatchSucFunc = null;
		m_BatchErrFunc = null;
		m_BatchProFunc = null;
		
		m_iIndex = 0;
		for(int i = 0;i < m_ltResloadList.Count; i++)
		{
			if(m_ltResloadList[i].isLoaded == false)
			{
				m_ltResloadList[i].state = ResloadBatchDataState.waitToClear;
				m_ltWaitToClearResList.Add(m_ltResloadList[i]);
			}
			else
			{
				m_ltResloadList[i].Clear();
				m_pool.RecoverNode(m_ltResloadList[i]);	
			}
		}
		m_ltResloadList.Clear();
		return this;
	}
	
	/// <summary>
	/// Drops the list and pool references without recycling any items; unlike Release, it keeps the
	/// callbacks and the error text.
	/// </summary>
	public ResLoadBatch Destory()
	{
		m_ltResloadList = null;
		m_pool = null;
		return this;
	}
	
	/// <summary>
	/// Clears the list before dropping it, and resets the error text and the success and error
	/// callbacks; the progress callback is left as it was.
	/// </summary>
	public void Release()
	{
		if(m_ltResloadList != null)
		{
			m_ltResloadList.Clear();
			m_ltResloadList = null;
		}
		
		m_strErrorInfo = null;
		m_BatchSucFunc = null;
		m_BatchErrFunc = null;
		
		m_pool = null;
	}

	
	/// <summary>
	/// Each item is passed as the attachment for both callbacks, which is how the handlers find it.
	/// With an empty list no callback fires, so neither batch callback ever runs.
	/// </summary>
	public ResLoadBatch Start()
	{
		m_iIndex = 0;
		for(int i = 0;i < m_ltResloadList.Count; i++)
		{
			ResloadBatchData data = m_ltResloadList[i];
			if(data.isLoadFromNytes)
			{
				AsyncLoadInterface.Instance.LoadResourceFromBytes(data.bundleName, data.buff, 
					data.priority, m_ResLoadSuccess, data, m_ResLoadError, data);
			}
			else
			{
				AsyncLoadInterface.Instance.LoadResource(data.abmRootPath, data.bundleName, data.subName, 
					data.resType, data.priority, m_ResLoadSuccess, data, m_ResLoadError, data);
			}
		}
		return this;
	}
	
	private bool ResLoadSuccess(object resObj, string strFileName, object attachObject)
	{
		ResloadBatchData data = attachObject as ResloadBatchData;
		LogSystem.Instance.Assert(data != null, "ResloadPatch Error: on func ResLoadSuccess attachObject == null");
		// An item from a batch that was already cleared is recycled here and not counted toward
		// the current batch.
		if(data.state == ResloadBatchDataState.waitToClear)
		{
			data.Clear();
			m_pool.RecoverNode(data);
			return true;
		}
        else if( data.state != ResloadBatchDataState.running)
        {
            return true;
        }
		LogSystem.Instance.Assert(data != null, "ResloadPatch Error: on func ResLoadSuccess attachObject == null");
		// Marks the item finished so that a later Clear recycles it at once instead of parking it.
		data.isLoaded = true;
		bool ret = false;
		if(data.onSucc != null)
		{
			ret = data.onSucc(resObj, strFileName, data.callbackP);
		}
		
		m_iIndex ++;
		OnProgress();
		
		// Example: with three items, the third finished callback makes m_iIndex 3, equal to Count,
		// and completes the batch.
		if(m_iIndex == m_ltResloadList.Count)
		{
			OnCompleted();
		}
		return  true;
	}
	
	private void ResLoadError(string strFileName, object attachObject, string strErrorInfo)
	{
		ResloadBatchData data = attachObject as ResloadBatchData;
		LogSystem.Instance.Assert(data != null, "ResloadPatch Error: on func ResLoadError attachObject == null");
		if(data.state == ResloadBatchDataState.waitToClear)
		{
			data.Clear();
			m_pool.RecoverNode(data);
			return ;	
		}
        else if( data.state != ResloadBatchDataState.running)
        {
            return ;
        }
		// Only the most recent error text is kept; earlier ones are overwritten.
		m_strErrorInfo = strErrorInfo;
		data.isLoaded = true;
		m_iIndex ++;
		// Unlike the success path, progress is reported here before the item's own callback runs.
		OnProgress();
		
		if(data.onErr != null)
		{
			data.onErr(strFileName, data.callbackP, strErrorInfo);
		}
		
		if(m_iIndex == m_ltResloadList.Count)
		{
			OnCompleted();
		}
	}
	
	private void OnProgress()
	{
		if(m_BatchProFunc != null)
		{
			m_BatchProFunc(m_iIndex, m_ltResloadList.Count);
		}
	}
	/// <summary>
	/// If an error was recorded but no error callback is set, the success callback runs instead.
	/// </summary>
	private void OnCompleted()
	{
		if(m_BatchErrFunc != null && string.IsNullOrEmpty(m_strErrorInfo) == false)
		{
			m_BatchErrFunc(m_strErrorInfo);
		}
		else if(m_BatchSucFunc != null)
		{
			m_BatchSucFunc();
		}
    }

    //清理对象池，随时回收池里的内存
    public void ClearPool()
    {
        m_pool.Clear();
    }
}
