/*
 * Keeps one ordered list of panels per layer and gives each panel a sort order based on its
 * position, so later entries stack above earlier ones. InitLayerPanels must run after layerMaxNum
 * is set and before any panel is added or moved. Each add, remove or reorder call changes a
 * layer's list, then ReCalcPanelZ renumbers from the first changed position to the end. The top,
 * bottom and relative moves also reorder the panel's siblings through the panel's own methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UICtrl
{
    public class UIPanelCtrl
    {
        /// <summary>
        /// Indexed by layerNum; each list runs from lowest to highest sort order. Null until
        /// InitLayerPanels runs.
        /// </summary>
        protected List<MUI.MPanel>[] m_layerPanels = null;
        protected int m_layerMaxNum = -1;

        /// <summary>
        /// Gap left between one panel's localSortOrderMax and the next panel's localSortOrder.
        /// </summary>
        public int panelSpan = 1;

        public UIPanelCtrl()
        {
        }

        public virtual void Init()
        {
        }

        public virtual int layerMaxNum{
            get{
                return this.m_layerMaxNum;
            }

            set{
                this.m_layerMaxNum = value;
            }
        }


        public virtual void InitLayerPanels()
        {
            // The default of -1 cannot size the array, so layerMaxNum must be set to a count
            // first.
            this.m_layerPanels = new List<MUI.MPanel>[this.m_layerMaxNum];
            for (int i = 0; i < this.m_layerMaxNum; i++)
                this.m_layerPanels[i] = new List<MUI.MPanel>();
        }

        /// <summary>
        /// Walks from startIndex, giving each panel the previous panel's localSortOrderMax plus
        /// panelSpan; the first panel in the list starts at 0. Example with panelSpan 1: if panel 0
        /// reports localSortOrderMax 3 after being set to 0, panel 1 gets 4. Entries before
        /// startIndex keep their values.
        /// </summary>
        protected virtual void ReCalcPanelZ(int layerNum, List<MUI.MPanel> list, int startIndex)
        {
            if (list == null)
                return;
            int count = list.Count;
            if (count <= 0 || startIndex >= count)
                return;
            int preZ = 0;
            if (startIndex <= 0)
                startIndex = 0;
            else
                preZ = list[startIndex-1].localSortOrderMax + this.panelSpan;
            MUI.MPanel curPanel;
            for (int i = startIndex; i < count; i++)
            {
                curPanel = list[i];
                curPanel.localSortOrder = preZ;
                preZ = curPanel.localSortOrderMax + this.panelSpan;
            }
        }

        public virtual void AddPanel(MUI.MPanel panel)
        {
            if (panel == null || panel.layerNum < 0 || panel.layerNum >= this.m_layerMaxNum)
                return;
            List<MUI.MPanel> list = this.m_layerPanels[panel.layerNum];
            // A panel already in the list is ignored, so no panel appears twice in one layer.
            if (list.IndexOf(panel) >= 0)
                return;
            list.Add(panel);
            this.ReCalcPanelZ(panel.layerNum, list, list.Count - 1);
        }

        public virtual void RemovePanel(MUI.MPanel panel)
        {
            if (panel == null)
                return;
            List<MUI.MPanel> list = this.m_layerPanels[panel.layerNum];
            int index = list.IndexOf(panel);
            if (index < 0)
                return;
            list.RemoveAt(index);
            // Panels after the removed one shift down and are renumbered from its old index.
            this.ReCalcPanelZ(panel.layerNum, list, index);
        }

        public virtual void SetPanelTop(MUI.MPanel panel)
        {
            if (panel == null)
                return;
            // Sibling order changes even when the layer is out of range or the panel is not
            // tracked.
            panel.SetAsLastSibling();
            if (panel.layerNum < 0 || panel.layerNum >= this.m_layerMaxNum)
                return;
            List<MUI.MPanel> list = this.m_layerPanels[panel.layerNum];
            int index = list.IndexOf(panel);
            if (index < 0)
                return;
            if (index != list.Count-1)
            {
                list.RemoveAt(index);
                list.Add(panel);
            }
            // Renumbering from the old index covers every panel that shifted down, plus the moved
            // one.
            this.ReCalcPanelZ(panel.layerNum, list, index);
        }

        public virtual void SetPanelBottom(MUI.MPanel panel)
        {
            if (panel == null)
                return;
            panel.SetAsFirstSibling();
            if (panel.layerNum < 0 || panel.layerNum >= this.m_layerMaxNum)
                return;
            List<MUI.MPanel> list = this.m_layerPanels[panel.layerNum];
            int index = list.IndexOf(panel);
            if (index < 0)
                return;
            if (index != 0)
            {
                list.RemoveAt(index);
                list.Insert(0, panel);
            }
            this.ReCalcPanelZ(panel.layerNum, list, 0);
        }

        /// <summary>
        /// 将第一个ui排在参照ui之上
        /// </summary>
        public virtual void SetPanelNextAboveOther(MUI.MPanel panel, MUI.MPanel other)
        {
            if (panel == null || other == null || panel.layerNum != other.layerNum || panel.layerNum < 0 || panel.layerNum >= this.m_layerMaxNum)
                return;
            panel.SetAboveUI(other);
            List<MUI.MPanel> list = this.m_layerPanels[panel.layerNum];
            int index = list.IndexOf(panel);
            if (index < 0)
                return;
            int otherIndex = list.IndexOf(other);
            if (otherIndex < 0)
                return;
            // Renumbering from the lower of the two positions covers every entry the move shifts.
            int startIndex = Mathf.Min(index, otherIndex);
            list.RemoveAt(index);
            // After the removal, other shifts left by one if it came after panel. Example: in
            // [A,B,C,D], moving A above C removes A to give [B,C,D], then inserts at 2 to give
            // [B,C,A,D]. Moving D above B inserts at 2 in [A,B,C] to give [A,B,D,C].
            if (index > otherIndex)
                index = otherIndex + 1;
            else
                index = otherIndex;
            list.Insert(index, panel);
            this.ReCalcPanelZ(panel.layerNum, list, startIndex);
        }

        /// <summary>
        /// 将第一个ui排在参照ui之下
        /// </summary>
        public virtual void SetPanelNextBelowOther(MUI.MPanel panel, MUI.MPanel other)
        {
            if (panel == null || other == null || panel.layerNum != other.layerNum || panel.layerNum < 0 || panel.layerNum >= this.m_layerMaxNum)
                return;
            panel.SetBelowUI(other);
            List<MUI.MPanel> list = this.m_layerPanels[panel.layerNum];
            int index = list.IndexOf(panel);
            if (index < 0)
                return;
            int otherIndex = list.IndexOf(other);
            if (otherIndex < 0)
                return;
            int startIndex = Mathf.Min(index, otherIndex);
            list.RemoveAt(index);
            // Example: in [A,B,C,D], moving A below C removes A to give [B,C,D], then inserts at 1
            // to give [B,A,C,D]. Moving D below B inserts at 1 in [A,B,C] to give [A,D,B,C].
            if (index > otherIndex)
                index = otherIndex;
            else
                index = otherIndex - 1;
            list.Insert(index, panel);
            this.ReCalcPanelZ(panel.layerNum, list, startIndex);
        }
    }
}
