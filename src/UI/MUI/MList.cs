/*
 * Implements a recycling scroll list that creates item objects only for the rows currently in view
 * and reuses them as the content scrolls. Setting itemNum sizes the content from the item count,
 * the number of items per row (m_staticNum) and the template size, then calls UpdateItems.
 * UpdateItems runs on each scroll change as well: it works out which data indices are visible,
 * grows or shrinks the pool of item arrays, rotates that pool to follow the scroll, and lets
 * SetItemIndex move and rename each clone. Each data index owns one clone per template in
 * m_itemTps. Listeners get ItemNumChange and ItemIndexChange events so they can fill in the
 * clones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.MUI
{
    public class MList : MScrollView
    {
        /// <summary>
        /// Flow direction of the list; the two horizontal values give Axis.Horizontal, the two
        /// vertical ones Axis.Vertical.
        /// </summary>
        public enum Direction
        {
            LeftToRight = 0,
            RightToLeft = 1,
            BottomToTop = 2,
            TopToBottom = 3,
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1,
        }

        public static string ListUiCfgTag = "ListCfgs";

        [SerializeField]
        protected Direction m_direction = Direction.TopToBottom;

        /// <summary>
        /// Items laid side by side across the scroll axis: columns when scrolling vertically, rows
        /// when scrolling horizontally.
        /// </summary>
        [SerializeField]
        [Range(1, 100)]
        protected int m_staticNum = 1;

        /// <summary>
        /// Total number of data items; change it through itemNum so the content is resized and
        /// relaid.
        /// </summary>
        [SerializeField]
        protected int m_itemNum = 0;

        /// <summary>
        /// When true, each positioned item is moved to the last sibling, so it draws above the
        /// earlier ones; when false it is moved to the first sibling.
        /// </summary>
        [SerializeField]
        protected bool m_itemDepthIncrease = true;

        /// <summary>
        /// When true, RefreshItemNum makes the list itself as large as its content.
        /// </summary>
        [SerializeField]
        protected bool m_autoSize = false;

        [SerializeField]
        protected MListItem m_itemTemplate = null;

        /// <summary>
        /// Templates cloned together for every data index; the position of a template in this array
        /// is the subIndex used by the getters.
        /// </summary>
        [SerializeField]
        protected MListItem[] m_itemTps = null;

        /// <summary>
        /// First visible data index; m_viewItems[0] holds its clones.
        /// </summary>
        protected int m_viewStartIndex = 0;

        /// <summary>
        /// One past the last visible data index, used as an exclusive bound by GetItems and
        /// GetItem.
        /// </summary>
        protected int m_viewEndIndex = 0;

        /// <summary>
        /// Pool of visible clone arrays in data-index order, one array per visible index, each with
        /// one clone per template.
        /// </summary>
        protected List<MListItem[]> m_viewItems = new List<MListItem[]>();

        public MList()
        {
            m_uiType = (int)UiTypeEnmu.list;
            m_canBeQuickFound = true;
            m_uiCfgTag = ListUiCfgTag;
        }

        /// <summary>
        /// Resolves templates in a fallback order: the serialized array, then the single template,
        /// then every MListItem under the content, inactive ones included. The template then
        /// defaults to the first entry. Every template ends hidden, so only clones appear in view.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();

            if (m_itemTps == null || m_itemTps.Length == 0)
            {
                if (m_itemTemplate != null)
                    m_itemTps = new MListItem[] { m_itemTemplate };
                else
                    m_itemTps = mContent.GetComponentsInChildren<MListItem>(true);
            }

            if (m_itemTemplate == null && m_itemTps != null && m_itemTps.Length > 0)
            {
                m_itemTemplate = m_itemTps[0];
            }

            if (m_itemTemplate == null)
                m_itemTemplate = mContent.GetComponentInChildren<MListItem>(true);

            for (int i = 0, imax = m_itemTps.Length; i < imax; i++)
            {
                m_itemTps[i].visible = true;
                m_itemTps[i].visible = false;
            }
        }

        public virtual int itemNum
        {
            get
            {
                return m_itemNum;
            }

            // Negative counts become 0, and an unchanged count returns without a relayout.
            set
            {
                if (value < 0) value = 0;

                if (m_itemNum == value) return;

                m_itemNum = value;
                RefreshItemNum();
            }
        }

        public virtual int staticNum
        {
            get
            {
                return m_staticNum;
            }
        }

        public virtual int visibleItemNum
        {
            get
            {
                return m_viewItems.Count;
            }
        }

        public virtual int viewStartIndex
        {
            get
            {
                return m_viewStartIndex;
            }
        }

        /// <summary>
        /// Every slot is sized from the single template, so all templates are laid out on the same
        /// grid.
        /// </summary>
        public virtual float itemWidth
        {
            get
            {
                return m_itemTemplate.width;
            }
        }

        public virtual float itemHeight
        {
            get
            {
                return m_itemTemplate.height;
            }
        }

        /// <summary>
        /// itemIndex is set to -1 so the first SetItemIndex call always sees a change and positions
        /// the clone.
        /// </summary>
        protected virtual MListItem CreateItem(MListItem tp)
        {
            MListItem item = tp.CloneUI(tp.mParent) as MListItem;
            item.visible = true;
            item.itemIndex = -1;

            return item;
        }

        /// <summary>
        /// Builds the clone set for one data index: one clone of each template, in template order.
        /// </summary>
        protected virtual MListItem[] GetFreeItemList()
        {
            MListItem[] freeList = new MListItem[m_itemTps.Length];

            for (int i = 0; i < m_itemTps.Length; i++)
                freeList[i] = CreateItem(m_itemTps[i]);

            return freeList;
        }

        protected virtual void FreeItemList(MListItem[] list)
        {
            if (list == null) return;

            for (int i = 0; i < list.Length; i++)
                list[i].Dispose();
        }

        /// <summary>
        /// Content size is the row count along the scroll axis times the item size. Example: 10
        /// items, m_staticNum 3, vertical, 100x50 items: ceil(10/3) = 4 rows, content 300 wide and
        /// 200 high.
        /// </summary>
        protected virtual void RefreshItemNum()
        {
            float contentWidth = 0;
            float contentHeight = 0;

            int axisItemNum = Mathf.CeilToInt(m_itemNum * 1f / m_staticNum);

            switch (axis)
            {
                case Axis.Horizontal:
                    contentWidth = axisItemNum * itemWidth;
                    contentHeight = m_staticNum * itemHeight;
                    break;
                case Axis.Vertical:
                    contentWidth = m_staticNum * itemWidth;
                    contentHeight = axisItemNum * itemHeight;
                    break;
            }

            s_v2.Set(contentWidth, contentHeight);
            mContent.size = s_v2;

            if (m_autoSize) size = mContent.size;

            // Forced so every visible clone is repositioned even where its index has not changed.
            UpdateItems(true);
        }

        protected override void OnScrollRectChange(Vector2 pos)
        {
            // Not forced, so during scrolling only clones whose index changes are moved and
            // reported.
            UpdateItems(false);
            base.OnScrollRectChange(pos);
        }

        /// <summary>
        /// Works out the visible range, resizes the pool, rotates it, then assigns indices.
        /// Example, TopToBottom: offset 120, itemHeight 50, viewHeight 200, m_staticNum 3, 20
        /// items: first row floor(2.4) = 2, rows ceil(4) = 4, +1 = 5, so itemNum = 15 and
        /// itemFirNum = 6, clamped to 20 - 15 = 5 so the window never runs past the last item.
        /// </summary>
        protected virtual void UpdateItems(bool forceUpdate)
        {
            int itemNum = 0;
            int itemFirNum = 0;
            switch (m_direction)
            {
                case Direction.LeftToRight:
                    itemFirNum = Mathf.FloorToInt(Mathf.Max(-contentOffLeft, 0) / (itemWidth)); //计算首视图Item位置。
                    itemNum = Mathf.CeilToInt(viewWidth / (itemWidth)); //计算视图可显示Item数量。
                    break;
                case Direction.RightToLeft:
                    itemFirNum = Mathf.FloorToInt(Mathf.Max(contentOffRight, 0) / (itemWidth)); //计算首视图Item位置。
                    itemNum = Mathf.CeilToInt(viewWidth / (itemWidth)); //计算视图可显示Item数量。
                    break;
                case Direction.BottomToTop:
                    itemFirNum = Mathf.FloorToInt(Mathf.Max(-contentOffBotton, 0) / (itemHeight)); //计算首视图Item位置。
                    itemNum = Mathf.CeilToInt(viewHeight / (itemHeight)); //计算视图可显示Item数量。
                    break;
                case Direction.TopToBottom:
                    itemFirNum = Mathf.FloorToInt(Mathf.Max(contentOffTop, 0) / (itemHeight)); //计算首视图Item位置。
                    itemNum = Mathf.CeilToInt(viewHeight / (itemHeight)); //计算视图可显示Item数量。
                    break;
            }

            // Converts both values from rows to item indices.
            itemFirNum *= m_staticNum;
            itemNum++;//可能存在的一行被切割。
            itemNum *= m_staticNum;

            // When everything fits in view, all items are shown from index 0.
            if (itemNum >= m_itemNum)
            {
                itemFirNum = 0;
                itemNum = m_itemNum;
            }
            else
            {
                if (itemFirNum > m_itemNum - itemNum)
                    itemFirNum = m_itemNum - itemNum;
            }

            // Extra arrays are added at the end and surplus ones disposed from the end; listeners
            // receive the new visible count.
            if (itemNum != m_viewItems.Count)
            {
                while (m_viewItems.Count < itemNum)
                    m_viewItems.Add(GetFreeItemList());

                while (m_viewItems.Count > itemNum)
                {
                    MListItem[] item = m_viewItems[m_viewItems.Count - 1];
                    m_viewItems.RemoveAt(m_viewItems.Count - 1);
                    FreeItemList(item);
                }

                DispatchEvent(UiEvent.UiEvtEnum.ItemNumChange, itemNum);
            }

            if (itemNum <= 0)
            {
                m_viewStartIndex = 0;
            }
            else
            {
                // Arrays are rotated instead of rebuilt: scrolling forward moves the front array
                // to the back, scrolling backward moves the back array to the front, one index per
                // step. The loop below then gives each array its new index.
                if (m_viewStartIndex != itemFirNum)
                {
                    int maxIndex = itemNum - 1;
                    while (itemFirNum > m_viewStartIndex)
                    {
                        MListItem[] item = m_viewItems[0];
                        m_viewItems.RemoveAt(0);
                        m_viewItems.Add(item);
                        m_viewStartIndex++;
                    }

                    while (itemFirNum < m_viewStartIndex)
                    {
                        MListItem[] item = m_viewItems[maxIndex];
                        m_viewItems.RemoveAt(maxIndex);
                        m_viewItems.Insert(0, item);
                        m_viewStartIndex--;
                    }
                }
            }

            // Each array is reindexed from m_viewStartIndex; one ItemIndexChange event goes out
            // per data index when any of its clones changed.
            for (int i = 0; i < itemNum; i++)
            {
                MListItem[] item = m_viewItems[i];
                itemFirNum = m_viewStartIndex + i;
                bool setChange = false;
                for (int j = 0; j < item.Length; j++)
                    setChange |= SetItemIndex(item[j], itemFirNum, j, forceUpdate);

                if (setChange) DispatchEvent(GetEvtData<UiEvent.UiItemEvtData>().SetEvtData(UiEvent.UiEvtEnum.ItemIndexChange, item, itemFirNum, false));
            }
            m_viewEndIndex = m_viewStartIndex + m_viewItems.Count;

            // Only forced updates, which follow a count change or a jump, call
            // CheckContentCanMoveDir.
            if (forceUpdate)
                CheckContentCanMoveDir();
        }

        /// <summary>
        /// Returns true when the clone was repositioned. The sibling order is set on every call,
        /// before the early exit. Position uses the row index / m_staticNum and column index %
        /// m_staticNum. Example, TopToBottom, m_staticNum 3, index 7: column 1 and row 2 give
        /// (itemWidth, -2 * itemHeight) from the top-left anchor.
        /// </summary>
        protected virtual bool SetItemIndex(MListItem item, int itemIndex, int subIndex, bool forceUpdate)
        {
            if (m_itemDepthIncrease) item.SetAsLastSibling();
            else item.SetAsFirstSibling();

            if (item.itemIndex == itemIndex && forceUpdate == false) return false;

            item.itemIndex = itemIndex;
            // The name is the template name plus the data index, so clones of different templates
            // stay distinguishable.
            item.name = m_itemTps[subIndex].name + "-i*" + itemIndex;

            switch (m_direction)
            {
                case Direction.LeftToRight:
                    s_v2.Set(0, 1);
                    item.anchorMin = s_v2;
                    s_v2.Set(0, 1);
                    item.anchorMax = s_v2;
                    s_v2.Set(0, 1);
                    item.pivot = s_v2;
                    s_v2.Set(Mathf.FloorToInt(itemIndex / m_staticNum) * itemWidth, -(itemIndex % m_staticNum) * itemHeight);
                    item.anchoredPosition = s_v2;
                    break;
                case Direction.RightToLeft:
                    s_v2.Set(1, 1);
                    item.anchorMin = s_v2;
                    s_v2.Set(1, 1);
                    item.anchorMax = s_v2;
                    s_v2.Set(1, 1);
                    item.pivot = s_v2;
                    s_v2.Set(-Mathf.FloorToInt(itemIndex / m_staticNum) * itemWidth, -(itemIndex % m_staticNum) * itemHeight);
                    item.anchoredPosition = s_v2;
                    break;
                case Direction.BottomToTop:
                    s_v2.Set(0, 0);
                    item.anchorMin = s_v2;
                    s_v2.Set(0, 0);
                    item.anchorMax = s_v2;
                    s_v2.Set(0, 0);
                    item.pivot = s_v2;
                    s_v2.Set((itemIndex % m_staticNum) * itemWidth, Mathf.FloorToInt(itemIndex / m_staticNum) * itemHeight);
                    item.anchoredPosition = s_v2;
                    break;
                case Direction.TopToBottom:
                    s_v2.Set(0, 1);
                    item.anchorMin = s_v2;
                    s_v2.Set(0, 1);
                    item.anchorMax = s_v2;
                    s_v2.Set(0, 1);
                    item.pivot = s_v2;
                    s_v2.Set((itemIndex % m_staticNum) * itemWidth, -Mathf.FloorToInt(itemIndex / m_staticNum) * itemHeight);
                    item.anchoredPosition = s_v2;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Looks up by data index; returns null when the index is outside [m_viewStartIndex,
        /// m_viewEndIndex).
        /// </summary>
        public virtual MListItem[] GetItems(int itemIndex)
        {
            if (itemIndex < m_viewStartIndex
                || itemIndex >= m_viewEndIndex)
                return null;

            return m_viewItems[itemIndex - m_viewStartIndex];
        }

        public virtual MListItem GetItem(int itemIndex, int subIndex = 0)
        {
            if (itemIndex < m_viewStartIndex
                || itemIndex >= m_viewEndIndex
                || subIndex < 0)
                return null;

            MListItem[] items = m_viewItems[itemIndex - m_viewStartIndex];
            if (items == null || subIndex >= items.Length)
                return null;

            return items[subIndex];
        }

        /// <summary>
        /// Looks up by slot in the visible pool, 0 being the first visible index, and not by data
        /// index.
        /// </summary>
        public virtual MListItem[] GetVisibleItems(int itemIndex)
        {
            if (itemIndex < 0 || itemIndex >= m_viewItems.Count)
                return null;

            return m_viewItems[itemIndex];
        }

        public virtual MListItem GetVisibleItem(int itemIndex, int subIndex = 0)
        {
            if (itemIndex < 0 || itemIndex >= m_viewItems.Count
                || subIndex < 0)
                return null;

            MListItem[] items = m_viewItems[itemIndex];
            if (items == null || subIndex >= items.Length)
                return null;

            return items[subIndex];
        }

        public virtual string GetmItemTpsName(int subIndex)
        {
            if (subIndex < 0 || subIndex >= m_itemTps.Length)
                return string.Empty;
            return m_itemTps[subIndex].name;
        }

        /// <summary>
        /// Scrolls only when the item's row is not wholly inside the viewport. The target offset is
        /// clamped to the largest scroll, content size minus view size, so the list never scrolls
        /// past its end. Example: index 7, m_staticNum 3, itemHeight 50 gives row 2 and cpos 100;
        /// with offset 0 and viewHeight 120, 150 &gt; 120, so the content moves. The update
        /// afterwards is forced.
        /// </summary>
        public virtual void SetIndexVisible(int index)
        {
            if (index < 0 || index >= m_itemNum) return;

            int nrow = Mathf.FloorToInt((float)index / m_staticNum);

            float cpos = 0;
            switch (m_direction)
            {
                case Direction.LeftToRight:
                    cpos = nrow * (itemWidth);
                    if (cpos >= -contentOffLeft
                        && cpos + itemWidth <= -contentOffLeft + viewWidth)
                        return;
                    // The viewport width and the content's anchor and rect edge turn the offset
                    // wanted into an anchoredPosition value.
                    mContent.anchoredPositionX = -(Mathf.Min(cpos, Mathf.Max(0, mContent.width - viewWidth)) + viewWidth * mContent.anchorMax.x + (mContent.rect.xMin));
                    break;
                case Direction.RightToLeft:
                    cpos = nrow * (itemWidth);
                    if (cpos >= contentOffRight
                        && cpos + itemWidth <= contentOffRight + viewWidth)
                        return;
                    mContent.anchoredPositionX = Mathf.Min(cpos, Mathf.Max(0, mContent.width - viewWidth)) + viewWidth * (1 - mContent.anchorMax.x) - (mContent.rect.xMax);
                    break;
                case Direction.BottomToTop:
                    cpos = nrow * (itemHeight);
                    if (cpos >= -contentOffBotton
                        && cpos + itemHeight <= -contentOffBotton + viewHeight)
                        return;
                    mContent.anchoredPositionY = -(Mathf.Min(cpos, Mathf.Max(0, mContent.height - viewHeight)) + viewHeight * mContent.anchorMax.y + (mContent.rect.yMin));
                    break;
                case Direction.TopToBottom:
                    cpos = nrow * (itemHeight);
                    if (cpos >= contentOffTop
                        && cpos + itemHeight <= contentOffTop + viewHeight)
                        return;
                    mContent.anchoredPositionY = Mathf.Min(cpos, Mathf.Max(0, mContent.height - viewHeight)) + viewHeight * (1 - mContent.anchorMax.y) - (mContent.rect.yMax);
                    break;
            }
            UpdateItems(true);
        }
        
        public virtual bool itemDepthIncrease
        {
            get
            {
                return m_itemDepthIncrease;
            }
            set
            {
                m_itemDepthIncrease = value;
            }
        }

        public virtual Direction direction
        {
            get
            {
                return m_direction;
            }
            set
            {
                m_direction = value;
            }
        }
        public virtual int directionNum
        {
            get
            {
                return (int)direction;
            }
            set
            {
                direction = (Direction)value;
            }
        }

        /// <summary>
        /// Derived from direction only; RefreshItemNum uses it to choose the dimension that grows
        /// with the row count.
        /// </summary>
        public virtual Axis axis
        {
            get
            {
                return (m_direction == Direction.LeftToRight || m_direction == Direction.RightToLeft) ? Axis.Horizontal : Axis.Vertical;
            }
        }
        public virtual int axisNum
        {
            get
            {
                return (int)axis;
            }
        }
    }
}
