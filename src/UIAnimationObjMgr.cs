/*
 * Singleton that creates UIAnimationObject instances from a CreatureRole or CreatureNpc table
 * entry, or from a resource path, and updates them each frame through the updater registered in
 * its constructor. The current CanPool and CreateImmd values are copied into each object at
 * creation, so changing them affects only later objects. An object whose state reaches Destory is
 * collected in one Update, then removed from the list and destroyed at the start of the next.
 */
using UnityEngine;
using System.Collections.Generic;

class UIAnimationObjMgr : CoreSingleton<UIAnimationObjMgr>
{
	bool					m_CanPool = false;
	bool					m_CreateImmd = false;

	List<UIAnimationObject>	m_list = new List<UIAnimationObject>();
	List<UIAnimationObject> m_removes = new List<UIAnimationObject>();
	public UIAnimationObjMgr (){
		  Updater.UpdaterManager.Instance.RegisterUpdater(Update, "UIAnimationObjMgr");
	}


	public bool CanPool {
		get{ return this.m_CanPool ; }
		set{ this.m_CanPool = value ; }
	}


	public bool CreateImmd {
		get{ return this.m_CreateImmd ; }
		set{ this.m_CreateImmd = value ; }
	}

	public UIAnimationObject CreateObject(int iTableID, RoleObject attach, UIAnimationObject.CreateUIAnimationCallBack callbackFunc = null, object parem = null)
	{
	
		CreatureRoleEntry roleData = TableCallLua.Instance.GetEntryCS (EDatableType.CreatureRole, iTableID) as CreatureRoleEntry;
        // An unknown table ID yields null, and no object is created or tracked.
        if (roleData == null) { return null; }
		UIAnimationObject obj = new UIAnimationObject();
        obj.MData.bCanPool = m_CanPool;
        obj.MData.bCreateImmd = m_CreateImmd;

        // The pooling flags are set before Init, and Init runs before the ID is set and the load
        // starts in PostCreate.
        obj.Init();
		obj.SetID (iTableID, 0);
		
		string resPath = ResourcePathManager.Instance.GetResourcePathByID(roleData.ResPathID);
		obj.PostCreate(attach, resPath, callbackFunc, parem);

		m_list.Add (obj);
		
		return obj;
	
	}

	public UIAnimationObject CreateNpcObject(int iTableID, RoleObject attach, UIAnimationObject.CreateUIAnimationCallBack callbackFunc = null, object parem = null)
	{
		
		CreatureNpcEntry roleData = TableCallLua.Instance.GetEntryCS(EDatableType.CreatureNpc, iTableID) as CreatureNpcEntry;
        if (roleData == null) { return null; }
		UIAnimationObject obj = new UIAnimationObject();
        obj.MData.bCanPool = m_CanPool;
        obj.MData.bCreateImmd = m_CreateImmd;

        obj.Init();
		obj.SetID (iTableID, 0);
		
		string resPath = ResourcePathManager.Instance.GetResourcePathByID(roleData.ResPathID);
		obj.PostCreate(attach, resPath, callbackFunc, parem);
		
		m_list.Add (obj);
		
		return obj;
		
	}

    public UIAnimationObject CreateObjectByPath(string resPath, UIAnimationObject.CreateUIAnimationCallBack callbackFunc = null, object parem = null)
    {

        

		UIAnimationObject obj = new UIAnimationObject();
        obj.MData.bCanPool = m_CanPool;
        obj.MData.bCreateImmd = m_CreateImmd;

        obj.Init();

		// Objects created from a path have no attached role and keep table ID 0.
		obj.PostCreate(null, resPath, callbackFunc, parem);

        m_list.Add(obj);

        return obj;

    }



    public void RemoveObject(UIAnimationObject obj)
    {
        if(obj==null)
        {
            return;
        }
        // This only releases the object; it leaves the list only when Update sees its Destory
        // state.
        obj.Release();
    }


	void Update(){

		// Destroying the objects collected last frame before the scan keeps m_list from changing
		// while it is indexed below.
		for (int i = 0; i < m_removes.Count; i ++) {
			m_list.Remove(m_removes[i]);
			m_removes[i].Destory();
		}
		m_removes.Clear ();

		for (int i = 0; i < m_list.Count ; i ++) {
			if ( m_list[i].State == Logic.Mono.ModelObjectState.Destory){
				m_removes.Add(m_list[i]);
			}else{
				m_list[i].Update();
			}
		}
	}

}
