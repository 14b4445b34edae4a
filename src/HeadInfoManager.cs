/*
 * Singleton that owns the head-info layer. Init loads the panel, takes its Drawer and the HeadImg
 * and HeadText templates, and registers LateUpdate. The Create methods attach a HeadInfoComponent
 * to an object on first use and record it in compList. Each late update then draws every recorded
 * component while both the main drawer and the shared effect drawers are open.
 */
using HeadInfo;
using System.Collections.Generic;
using UI.DynDraw;
using UI.MUI;
using Updater;

public class HeadInfoManager:CoreSingleton<HeadInfoManager>
{
    protected MDrawer m_Drawer = null;
    protected List<HeadInfoComponent> compList;

	public HeadInfoManager()
	{
	}

	/// <summary>
	/// Must run before any Create or GetAddHeadInfoComp call, because compList and the item
	/// templates are assigned only here.
	/// </summary>
	public void Init()
    {
        MPanel panel = GIU.panelCtrl.TryLoadFloatOrHeadInfoPanel(GIU.resMgr.TryLoadPanelPrefab("ui/panel/allpanel/headinfoview", "HeadInfoView"));
        m_Drawer = panel.FindChild("Drawer", true) as MDrawer;
        m_Drawer.itemNumWhenClear = 300;
        HeadItemBase.ImgBase = panel.FindChild("HeadImg", true) as MImage;
        HeadItemBase.TxtBase = panel.FindChild("HeadText", true) as MText;
        compList = new List<HeadInfoComponent>();
        UpdaterManager.Instance.RegisterLateUpdater(LateUpdate, "HeadInfoManager");
    }

    
    public void SetShowOrHide(LogicObjectBase obj, bool isShow)
    {
        if (obj == null)
        {
            return;
        }

        HeadInfoComponent comp = obj.GetComponent<HeadInfoComponent>() as HeadInfoComponent;
        if(comp == null)
        {
            return;
        }
        comp.SetShow(isShow);
    }

    /// <summary>
    /// Returns null for a null obj; the Create methods call into the result directly, so they need
    /// a non-null obj.
    /// </summary>
    public virtual HeadInfoComponent GetAddHeadInfoComp(LogicObjectBase obj)
    {
        if (obj == null)
        {
            return null;
        }
        HeadInfoComponent comp = obj.GetComponent<HeadInfoComponent>() as HeadInfoComponent;
        if (comp == null)
        { 
            comp = obj.AddComponent(HeadInfoComponent.CompName, HeadInfoComponent.GetNewComp()) as HeadInfoComponent;            
            compList.Add(comp);
        }
        return comp;
    }

    public DynItemBase CreateText(LogicObjectBase obj, string key, string text)
    {        
        return GetAddHeadInfoComp(obj).AddText(key, text);
    }

    public DynItemBase CreateImage(LogicObjectBase obj, string key, string url)
    {
        return GetAddHeadInfoComp(obj).AddImage(key, url);
    }

    public DynItemBase CreateImage9P(LogicObjectBase obj, string key, string url)
    {
        return GetAddHeadInfoComp(obj).AddImage9P(key, url);
    }

    public DynItemBase CreateEffect(LogicObjectBase obj, string key, string url)
    {
        return GetAddHeadInfoComp(obj).AddEffect(key, url);
    }

    public void RemoveCom(HeadInfoComponent com)
    {
        compList.Remove(com);
    }


    private void LateUpdate()
    {
        if (m_Drawer == null)
            return;
        // The main drawer and all effect drawers are opened before any component draws and closed
        // after every component has drawn.
        m_Drawer.StartDraw();
        HeadDynEftDwItem.DrawersStart();
        for (int j = compList.Count - 1; j >= 0; --j)
        {
            compList[j].DrawerHeadItem(m_Drawer, GIU.screenMgr.uiSceneRoot);
        }
        m_Drawer.EndDraw();
        HeadDynEftDwItem.DrawersEnd();
    }
}
