/*
 * Tracks additive scene objects for the current level and unloads them when a new scene load
 * begins. Init wires the class into the scene-load notifications, the SplitMonoRootData and
 * AdditiveSceneObject static callbacks and the per-frame updater, so it must run before anything
 * is tracked. Objects enter m_AdditiveSceneLoadList through setAdditiveSceneData. They wait in
 * m_AdditiveSceneUnLoadList while an unload is pending, then are queued in
 * m_AdditiveSceneRemoveList so that Update can drop, release and recover them.
 */
using UnityEngine;
using System.Collections.Generic;
using Updater;

public class AdditiveSceneController : CoreSingleton<AdditiveSceneController>
{
	/// <summary>
	/// Raised from OnObjUnLoadEnd each time an unload finishes and no object is left waiting in
	/// m_AdditiveSceneUnLoadList.
	/// </summary>
	public static OnAdditiveSceneUnLoadEnd m_OnAdditiveSceneUnLoadEnd; 
	protected List<AdditiveSceneObject>  m_AdditiveSceneLoadList = new List<AdditiveSceneObject>();
    protected List<AdditiveSceneObject> m_AdditiveSceneUnLoadList = new List<AdditiveSceneObject>();
	protected List<AdditiveSceneObject>  m_AdditiveSceneRemoveList = new List<AdditiveSceneObject>();
    public void Init()
    {
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadBegin, OnLoadSceneBegin);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadEnd, OnLoadSceneEnd);
        SplitMonoRootData.setAdditiveSceneData = setAdditiveSceneData;
		AdditiveSceneObject.m_OnAdditiveSceneObjectLoadEnd = OnObjLoadEnd;
		AdditiveSceneObject.m_OnAdditiveSceneObjectUnLoadEnd = OnObjUnLoadEnd;
		Updater.UpdaterManager.Instance.RegisterUpdater(Update, "AdditiveSceneController");
    }

	void setAdditiveSceneData(GameObject go , string assetPath,string sceneAssetName,string sceneBaseName)
	{
        string curLevelName = SceneLoadManager.Instance.LevelName.ToLower();
        // Only requests whose base scene name matches the current level, ignoring case, are
        // tracked; for any other request no node is created.
        if (sceneBaseName.ToLower() != curLevelName)
		{
			return ;
		}
		if(curLevelName != sceneBaseName.ToLower())
		{
			return ;
		}
		AdditiveSceneObject obj = AdditiveSceneObject.GetNode(go,assetPath.ToLower(),sceneAssetName);
		m_AdditiveSceneLoadList.Add(obj);
	}

    void OnLoadSceneEnd(object value, object attachParam)
    {

    }

    void OnLoadSceneBegin(object value, object attachParam)
    {
        if (m_AdditiveSceneLoadList != null)
        {
            for (int i = 0; i < m_AdditiveSceneLoadList.Count; i++)
            {
                // An object still loading its asset is only marked for unload, and OnObjLoadEnd
                // unloads it once loading finishes. One still loading its bundle is stopped and
                // queued for removal. A loaded one is marked and unloaded. An already unloaded one
                // gets Unload again but is not marked, so it never holds up
                // IsAdditiveSceneUnLoadEnd.
                if (m_AdditiveSceneLoadList[i].State == AdditiveSceneState.LoadingAsset)
                {
                    m_AdditiveSceneUnLoadList.Add(m_AdditiveSceneLoadList[i]);
                }
                else if (m_AdditiveSceneLoadList[i].State == AdditiveSceneState.LoadingBundle)
                {
                    m_AdditiveSceneLoadList[i].Stop();
					// Queued rather than removed here, because m_AdditiveSceneLoadList is being
					// iterated by this loop.
					m_AdditiveSceneRemoveList.Add(m_AdditiveSceneLoadList[i]);
                }
                else if (m_AdditiveSceneLoadList[i].State == AdditiveSceneState.loadEnd || m_AdditiveSceneLoadList[i].State == AdditiveSceneState.UnLoadEnd)
                {
                    if (m_AdditiveSceneLoadList[i].State == AdditiveSceneState.loadEnd)
                    {
                        m_AdditiveSceneUnLoadList.Add(m_AdditiveSceneLoadList[i]);
                    }
                    m_AdditiveSceneLoadList[i].Unload();
                }
                else if (m_AdditiveSceneLoadList[i].State == AdditiveSceneState.Unloading || m_AdditiveSceneLoadList[i].State == AdditiveSceneState.Stop || m_AdditiveSceneLoadList[i].State == AdditiveSceneState.None)
                {
                    continue;
                }
            }
        }
    }
    void OnObjLoadEnd(AdditiveSceneObject obj)
    {
        if (m_AdditiveSceneUnLoadList.IndexOf(obj) >= 0)
        {
            obj.Unload();
        }
    }

	void OnObjUnLoadEnd(AdditiveSceneObject obj)
    {
        m_AdditiveSceneUnLoadList.Remove(obj);
        if (m_AdditiveSceneUnLoadList.Count <= 0 && m_OnAdditiveSceneUnLoadEnd!=null)
        {
            m_OnAdditiveSceneUnLoadEnd();
        }
		m_AdditiveSceneRemoveList.Add(obj);
    }
    public bool IsAdditiveSceneUnLoadEnd()
    {
        return m_AdditiveSceneUnLoadList.Count <= 0;
    }
	
	public void RelaseAdditiveScene(AdditiveSceneObject obj)
	{
		m_AdditiveSceneRemoveList.Add(obj);
	}

	protected void Update()
	{
		// Applies queued removals, including those from RelaseAdditiveScene, before the per-object
		// loop. An object queued twice is released and recovered once, since after the first pass
		// it is no longer in m_AdditiveSceneLoadList.
		for(int i = 0;i<m_AdditiveSceneRemoveList.Count;i++)
		{
			if(m_AdditiveSceneLoadList.Contains(m_AdditiveSceneRemoveList[i]))
			{
				m_AdditiveSceneLoadList.Remove(m_AdditiveSceneRemoveList[i]);
				m_AdditiveSceneRemoveList[i].Release();
                AdditiveSceneObject.Recover(m_AdditiveSceneRemoveList[i]);
			}
		}
		m_AdditiveSceneRemoveList.Clear();
		for (int i = 0; i < m_AdditiveSceneLoadList.Count; i++)
        {
            m_AdditiveSceneLoadList[i].Update();
        }
	}
}
