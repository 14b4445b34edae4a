/*
 * Drag-and-drop dispatcher for UI controls. Callers register begin and end callbacks per control;
 * the manager subscribes its own OnBeginDrag and OnEndDrag and keeps the callbacks in a
 * per-control DragFuncClass. The dragged control, the receiver and the target panel are fields
 * shared by the two handlers, so one drag is tracked at a time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UI.MUI;
using UI.UiEvent;
using UI;

public class UIDragMgr : CoreSingleton<UIDragMgr>
{
    /// <summary>
    /// Index of the layer whose transform becomes the DragEvtComp cloneParent in
    /// AddBeginDragListener.
    /// </summary>
    public int dragLayerIndex = 3;//3为UIPanelCtrl的infoLayer

    protected MUIInterActiveBase m_DragUI;
    protected MUIInterActiveBase m_ReceiverUI;
    protected MPanel m_ToPanel;
    /// <summary>
    /// Both Add methods fill the same record for a control, so registering begin and end gives one
    /// entry.
    /// </summary>
    protected Dictionary<MUIInterActiveBase, DragFuncClass> m_Dic;

    public UIDragMgr()
    {
        m_Dic = new Dictionary<MUIInterActiveBase, DragFuncClass>();
    }

    /// <summary>
    /// 添加拖动开始收听器
    /// </summary>
    /// <param name="ui"></param>
    /// <param name="func"></param>
    /// <param name="attachParam"></param>
    public void AddBeginDragListener(MUIInterActiveBase ui, UiEvtCallBack func, object attachParam = null)
    {
        DragFuncClass dfc = null;
        m_Dic.TryGetValue(ui, out dfc);
        if (dfc == null)
        {
            dfc = new DragFuncClass();
            m_Dic[ui] = dfc;
        }
        dfc.beginFunc = func;

        ui.AddEventListener(UiEvtEnum.BeginDrag, OnBeginDrag, attachParam);

        // The control must already have a DragEvtComp, since the GetComponent result is used
        // directly.
        ui.GetComponent<DragEvtComp>().cloneParent = GIU.panelCtrl.GetLayerTf(dragLayerIndex);
    }

    /// <summary>
    /// 添加拖动结束收听器
    /// </summary>
    /// <param name="ui"></param>
    /// <param name="endFunc"></param>
    /// <param name="toPanelHandler"></param>
    /// <param name="attachParam"></param>
    public void AddEndDragListener(MUIInterActiveBase ui, UiEvtCallBack endFunc, DragItem2PanelHandler toPanelHandler = null, object attachParam = null)
    {
        DragFuncClass dfc = null;
        m_Dic.TryGetValue(ui, out dfc);
        if (dfc == null)
        {
            dfc = new DragFuncClass();
            m_Dic[ui] = dfc;
        }
        dfc.endFunc = endFunc;
        // Passing null clears any earlier drop-to-panel handler for this control.
        dfc.toPanelHandler = toPanelHandler;

        ui.AddEventListener(UiEvtEnum.EndDrag, OnEndDrag, attachParam);
    }

    /// <summary>
    /// 移除拖动消息
    /// </summary>
    /// <param name="ui"></param>
    /// <param name="removeDragComp"></param>
    public void RemoveDragListener(MUIInterActiveBase ui, bool removeDragComp = false)
    {
        ui.RemoveEventListener(UiEvtEnum.BeginDrag, OnBeginDrag);
        ui.RemoveEventListener(UiEvtEnum.EndDrag, OnEndDrag);
        
        DragFuncClass dfc = null;
        m_Dic.TryGetValue(ui, out dfc);
        if (dfc != null)
        {
            // The record leaves the map and its delegates are cleared; the DragEvtComp is
            // destroyed only when removeDragComp is true.
            m_Dic.Remove(ui);
            dfc.Dispose();
        }

        if (removeDragComp)
        {
            DragEvtComp dg = ui.GetComponent<DragEvtComp>();
            if (dg != null)
            {
                GameObject.Destroy(dg);
            }
        }
    }

    protected void OnBeginDrag(UiEvtDataBase uiEvtData, object attachParam)
    {
        MUIInterActiveBase ui = uiEvtData.evtUI as MUIInterActiveBase;
        m_DragUI = ui;
        // With raycast blocking off, the drop raycast in OnEndDrag hits the control under the
        // dragged one instead of the dragged control.
        m_DragUI.blocksRaycasts = false;
        DragFuncClass dfc = m_Dic[ui];
        if (dfc.beginFunc != null)
        {
            dfc.beginFunc(uiEvtData, attachParam);
        }
    }

    protected void OnEndDrag(UiEvtDataBase uiEvtData, object attachParam)
    {
        PointerEventData ped = uiEvtData.evtData as PointerEventData;
        // The object under the pointer when the drag ends; null leaves receiver and panel null for
        // the callbacks.
        GameObject target = ped.pointerCurrentRaycast.gameObject;
        m_ReceiverUI = null;
        m_ToPanel = null;
        if (target != null)
        {
            m_ReceiverUI = target.GetComponent<MUIInterActiveBase>();
            if (m_ReceiverUI != null)
            {
                // The receiver is told first, through a ReceiveDragFrom event that carries the
                // dragged control, and only then do the dragger's own callbacks run.
                m_ReceiverUI.DispatchEvent(m_ReceiverUI.GetEvtData<UiEvtDataBase>().SetEvtData(UiEvtEnum.ReceiveDragFrom, m_DragUI, true));
                m_ToPanel = GIU.uiUtil.FindInParents<MPanel>(m_ReceiverUI.transform);
            }
        }
        // Blocking is restored so the dragged control can be clicked or dragged again.
        m_DragUI.blocksRaycasts = true;
        DragFuncClass dfc = m_Dic[m_DragUI];
        if (dfc != null)
        {
            if (dfc.endFunc != null)
            {
                dfc.endFunc(uiEvtData, attachParam);
            }
            if (dfc.toPanelHandler != null)
            {
                // Also runs when nothing was hit, with toPanel and toControl both null.
                dfc.toPanelHandler(attachParam, m_ToPanel, m_ReceiverUI);
            }
        }
    }

    /// <summary>
    /// 拖动回调管理器
    /// </summary>
    public class DragFuncClass
    {
        public UiEvtCallBack beginFunc;
        public UiEvtCallBack endFunc;
        public DragItem2PanelHandler toPanelHandler;
        public DragFuncClass()
        {

        }

        public void Dispose()
        {
            beginFunc = null;
            endFunc = null;
            toPanelHandler = null;
        }
    }

    /// <summary>
    /// 将拖动的物品放到容器的回调(toPanel为接拖动物体的不为空的父类)
    /// </summary>
    public delegate void DragItem2PanelHandler(object item, MPanel toPanel, MUIBase toControl);
}
