/*
 * Hands out mount objects from a pool and reclaims them once they reach the destroyed state.
 * Update runs in two passes, so an object seen as destroyed in one tick is taken off the run list,
 * destroyed and pooled in the next.
 */
using Logic.Mono;
using System.Collections.Generic;
/// <summary>
///  坐骑模型控制...
/// </summary>
public class MountObjectController : CoreSingleton<MountObjectController>
{
	//                       尚未删除的                   将要删除的
	protected List<MountObject> m_RunList = new List<MountObject>();
	protected List<MountObject> m_RemoveList = new List<MountObject>();
	
	protected MountObjectObjectPool m_pool = new MountObjectObjectPool();
	
    
	public MountObjectController()
	{
		
	}
	
	public void Init()
	{
		// 注册 更新...
		Updater.UpdaterManager.Instance.RegisterUpdater(Update,"MountObjectController");
	}


	public MountObject GetMountObject(LoadMountCallBack callBack, bool bCanPool = false)
	{
		MountObject ret =m_pool.GetPartNode(bCanPool);
        ret.loadMountCallBack = callBack;
		m_RunList.Add(ret);
		return ret;
	}
	
	/// <summary>
	/// Only releases the object; it stays in the run list until its state becomes Destory.
	/// </summary>
	public void ReleaseMountObject(MountObject obj)
	{
		if(obj == null)
			return;
		
		obj.Release();	
	}
	
	protected void Update()
	{
		int i;
		
		for( i = 0; i < m_RemoveList.Count; i++ )
		{
			// The Contains check skips entries that were already removed.
			if( m_RunList.Contains( m_RemoveList[i] ) == true )
			{
				m_RunList.Remove( m_RemoveList[i] );
				m_RemoveList[i].Destory();
				m_pool.RecoverNode(m_RemoveList[i]);
			}
		}
		m_RemoveList.Clear();
		
		for( i = 0; i < m_RunList.Count; i++ )
		{
			if( m_RunList[i].State == ModelObjectState.Destory )
			{
				m_RemoveList.Add( m_RunList[i] );
			}
		}
	}
	
	public void ClearMemory()
	{
		MountComponent.ClearMemory();
		
		// Trims the lists' spare capacity without removing tracked objects.
		m_RunList.Capacity = m_RunList.Count;
		m_RemoveList.Capacity = m_RemoveList.Count;
		
		m_pool.Clear();
	}
}
