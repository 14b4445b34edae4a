/*
 * RawImage that draws a batch of textured quads, one per DrawerItem. Callers take items with
 * GetNextItem, fill them, then call Repaint, and OnPopulateMesh emits the first itemNum items.
 * ClearData ends a batch, keeping a reserve of itemNumWhenClear items and returning the rest to
 * DrawerItem's pool.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

namespace UI.UGUI
{
    public class UDrawer : URawImage
    {
        protected List<DrawerItem> m_items = new List<DrawerItem>();
        protected int m_itemNum = 0;
        public virtual int itemNum { get { return m_itemNum; } }
        public virtual void ResetItemNum()
        {
            m_itemNum = 0;
        }

        protected int m_itemNumWhenClear = 0;
        public virtual int itemNumWhenClear
        {
            get { return m_itemNumWhenClear; }
            set { m_itemNumWhenClear = value; }
        }

        /// <summary>
        /// Reuses the slot at m_itemNum if one was allocated before, otherwise takes a pooled item
        /// and appends it, so the list only grows here.
        /// </summary>
        public virtual DrawerItem GetNextItem()
        {
            DrawerItem item = null;
            if (m_itemNum < m_items.Count)
                item = m_items[m_itemNum];
            else
            {
                item = DrawerItem.GetItem();
                m_items.Add(item);
            }
            m_itemNum++;
            return item;
        }

        /// <summary>
        /// Walks backwards so RemoveAt never shifts entries not yet visited. With 5 items and
        /// itemNumWhenClear 2, items 0 and 1 are zeroed and kept, and items 2 to 4 go back to the
        /// pool.
        /// </summary>
        public virtual void ClearData()
        {
            DrawerItem d = null;
            for (int i = m_items.Count - 1; i >= 0; i--)
            {
                d = m_items[i];
                if (i < m_itemNumWhenClear)
                    d.ResetData();
                else
                {
                    m_items.RemoveAt(i);
                    DrawerItem.RecoverItem(d);
                }
            }
            m_itemNum = 0;
        }

        public void Repaint()
        {
            SetVerticesDirty();
        }

        public virtual void Release()
        {
            // Drops the items from the list without handing them to DrawerItem.RecoverItem.
            m_items.Clear();
            m_itemNum = 0;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            Color c = this.color;
            vh.Clear();
            if (m_items == null || m_itemNum == 0)
            {
                // With nothing to draw, four vertices at the origin and no triangles are emitted.
                vh.AddVert(Vector3.zero, c, Vector2.zero);
                vh.AddVert(Vector3.zero, c, Vector2.zero);
                vh.AddVert(Vector3.zero, c, Vector2.zero);
                vh.AddVert(Vector3.zero, c, Vector2.zero);
            }
            else
            {
                DrawerItem item = null;
                int startIndex = 0;
                int vInd = 0;
                for (int i = 0; i < m_itemNum; i++)
                {
                    item = m_items[i];
                    vh.AddVert(item.pt4Pos[0], c, item.uvInAtlas[0]);
                    vh.AddVert(item.pt4Pos[1], c, item.uvInAtlas[1]);
                    vh.AddVert(item.pt4Pos[2], c, item.uvInAtlas[2]);
                    vh.AddVert(item.pt4Pos[3], c, item.uvInAtlas[3]);
                    // vInd equals i, so item 2 uses vertices 8 to 11 and triangles (8,9,10) and
                    // (10,11,8).
                    startIndex = vInd * 4;
                    vh.AddTriangle(startIndex, startIndex + 1, startIndex + 2);
                    vh.AddTriangle(startIndex + 2, startIndex + 3, startIndex);
                    vInd++;
                }
            }
        }
    }
}
