/*
 * Panel controller that keeps one MLayer per layer index and clones panel prefabs under a layer,
 * under any parent control, or under the screen manager's float/head-info root. Init allocates the
 * layer array before base Init and InitLayerPanels run, so the array exists before any layer is
 * stored.
 */
using UI.MUI;
using UI.UICtrl;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIGPanelCtrl : UIPanelCtrl
{
    protected MLayer[] uiLayers;

    public int infoLayerIndex = 3;//专门为提示界面预设的层

	public UIGPanelCtrl()
	{
	}

    public override void Init()
    {
        uiLayers = new MLayer[m_layerMaxNum];
        base.Init();
        InitLayerPanels();
    }

    public virtual MLayer CreateUILayer(string name, MUIBase parent, int sortOrder)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        // Anchors 0..1 with a zero sizeDelta stretch the layer exactly over its parent.
        RectTransform rt = go.AddComponent<RectTransform>();
        rt.localPosition = Vector3.zero;
        rt.localScale = Vector3.one;
        rt.localRotation = Quaternion.identity;

        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.sizeDelta = Vector2.zero;

        MLayer layer = go.AddComponent<MLayer>();
        layer.localSortOrder = sortOrder;

        return layer;
    }

    public virtual void SetLayerTf(int layerIndex, MLayer layer)
    {
        // Null layers and indices outside 0..m_layerMaxNum-1 are ignored.
        if (layer == null || layerIndex < 0 || layerIndex >= m_layerMaxNum)
        {
            return;
        }
        uiLayers[layerIndex] = layer;
    }

    public virtual Transform GetLayerTf(int layerIndex)
    {
        // There is no check here, so the slot must already be set; for example, infoLayerIndex 3
        // needs m_layerMaxNum of at least 4.
        return uiLayers[layerIndex].transform;
    }

    public virtual Transform GetInfoLayerTf()
    {
        return uiLayers[infoLayerIndex].transform;
    }

    public virtual MPanel TryLoadPanel(GameObject prefab, int layer = 1)
    {
        MPanel panel = null;
        GameObject go = GIU.uiUtil.CLone(prefab, GIU.panelCtrl.GetLayerTf(layer));
        if (go != null)
        {
            panel = go.GetComponent<MPanel>();
        }
        // If the prefab has no MPanel, the clone is still made but null is returned.
        if (panel != null)
        {
            panel.layerNum = layer;
        }
        return panel;
    }

    public virtual MUIBase TryLoadPanel(GameObject prefab, MUIBase parent, string childName = null)
    {
        MUIBase panel = null;
        Transform tran = null;
        if (parent != null)
        {
            tran = parent.transform;
        }
        GameObject go = GIU.uiUtil.CLone(prefab, tran, childName);
        if (go != null)
        {
            panel = go.GetComponent<MUIBase>();
        }
        return panel;
    }

    /// <summary>
    /// 浮动展示跟头顶信息所有加载调用的接口
    /// </summary>
    /// <param name="prefab"></param>
    public MPanel TryLoadFloatOrHeadInfoPanel(GameObject prefab)
    {
        MPanel panel = null;
        GameObject go = GIU.uiUtil.CLone(prefab, GIU.screenMgr.uiSceneRoot.transform);
        if (go != null)
        {
            panel = go.GetComponent<MPanel>();
        }
        return panel;
    }

}
