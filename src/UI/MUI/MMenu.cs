/*
 * Lays out a fixed grid of entries cloned from one or more templates, sized to hold every one of
 * itemNum entries without scrolling. Setting itemNum resizes the menu's own rect in
 * RefreshItemNum. UpdateItems then counts the slots that rect holds, grows or shrinks m_viewItems
 * through GetFreeItemList and FreeItemList, and places each entry with SetItemIndex. Slot i always
 * shows item i, so item lookups and visible lookups are the same. Removed entry sets go to a
 * bounded stack of hidden spares, which GetFreeItemList uses before it clones new ones. OnAwake
 * must run before itemNum changes, because the cell size is read from m_itemTemplate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.MUI
{
    /// <summary>
    /// A non-scrolling grid of entries. It fills its own rect and keeps up to m_maxCacheItemNum
    /// spare entry sets for reuse, instead of destroying them.
    /// </summary>
    public class MMenu : MCon
    {
        /// <summary>
        /// Sets the corner that entries are anchored to and the way rows or columns grow. The axis
        /// property also derives the layout axis from it.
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

        /// <summary>
        /// The constructor copies this into m_uiCfgTag. Because it is a static field, changing it
        /// only affects menus constructed afterwards.
        /// </summary>
        public static string MenuUiCfgTag = "MenuCfgs";

        [SerializeField]
        protected Direction m_direction = Direction.TopToBottom;

        /// <summary>
        /// Entries per row for vertical menus, or per column for horizontal ones. The grid math in
        /// RefreshItemNum and SetItemIndex divides by this count, and the inspector range keeps it
        /// between 1 and 100.
        /// </summary>
        [SerializeField]
        [Range(1, 100)]
        protected int m_staticNum = 1;

        /// <summary>
        /// Editing this field directly, as the inspector does, bypasses the itemNum setter. No
        /// layout runs until itemNum is set to a different value.
        /// </summary>
        [SerializeField]
        protected int m_itemNum = 0;

        /// <summary>
        /// Read on every SetItemIndex call, so a change takes effect on the next UpdateItems pass.
        /// </summary>
        [SerializeField]
        protected bool m_itemDepthIncrease = true;

        /// <summary>
        /// Supplies the cell size for every template. All templates are laid out on its width and
        /// height, whatever their own size.
        /// </summary>
        [SerializeField]
        protected MListItem m_itemTemplate = null;

        /// <summary>
        /// One clone of each template makes up an entry set. Every clone in a set gets the same
        /// item index and position.
        /// </summary>
        [SerializeField]
        protected MListItem[] m_itemTps = null;

        /// <summary>
        /// Slot i holds the entry set for item i. Its count matches the slot count worked out in
        /// UpdateItems.
        /// </summary>
        protected List<MListItem[]> m_viewItems = new List<MListItem[]>();

        /// <summary>
        /// Limits how many spare sets m_freeItems keeps; at 0, every removed set is disposed.
        /// Lowering it later does not trim sets already cached.
        /// </summary>
        [SerializeField]
        protected int m_maxCacheItemNum = 16;
        /// <summary>
        /// The spare entry sets are hidden, with index -1. GetFreeItemList takes from here before
        /// cloning.
        /// </summary>
        protected Stack<MListItem[]> m_freeItems = new Stack<MListItem[]>();

        public MMenu() 
        {
            m_uiType = (int)UiTypeEnmu.menu;
            m_canBeQuickFound = true;
            m_uiCfgTag = MenuUiCfgTag;
        }

        /// <summary>
        /// Templates are chosen in this order: the serialized array, then m_itemTemplate alone,
        /// then every MListItem under the menu itself rather than under a content child.
        /// m_itemTemplate then falls back to the first template or to any child MListItem. At least
        /// one MListItem must therefore exist under the menu before the visible calls below.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();

            if (m_itemTps == null || m_itemTps.Length == 0)
            {
                if (m_itemTemplate != null)
                    m_itemTps = new MListItem[] { m_itemTemplate };
                else
                    m_itemTps = GetComponentsInChildren<MListItem>(true);
            }

            if (m_itemTemplate == null && m_itemTps != null && m_itemTps.Length > 0)
            {
                m_itemTemplate = m_itemTps[0];
            }

            if (m_itemTemplate == null)
                m_itemTemplate = GetComponentInChildren<MListItem>(true);

            // Forces the template to apply its hidden state. m_itemTemplate and every entry of
            // m_itemTps are hidden here.
            m_itemTemplate.visible = true;
            m_itemTemplate.visible = false;
            foreach (MListItem tp in m_itemTps) { tp.visible = true; tp.visible = false; }
        }

        /// <summary>
        /// Negative values count as zero. An unchanged value returns before RefreshItemNum, so
        /// neither the layout nor any ItemIndexChange event runs again.
        /// </summary>
        public virtual int itemNum
        {
            get
            {
                return m_itemNum;
            }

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

        /// <summary>
        /// After the last UpdateItems this is the smaller of itemNum and the number of cells the
        /// rect holds.
        /// </summary>
        public virtual int visibleItemNum
        {
            get
            {
                return m_viewItems.Count;
            }
        }

        public virtual int maxCacheItemNum
        {
            get
            {
                return m_maxCacheItemNum;
            }
            set
            {
                m_maxCacheItemNum = value;
            }
        }

        /// <summary>
        /// The menu does not scroll, so slot and item index are always the same.
        /// </summary>
        public virtual int viewStartIndex
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Both sizes come only from m_itemTemplate.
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
        /// tp is cloned under the template's parent only when no reused clone is passed in. In both
        /// cases the entry is shown and given index -1, so the next SetItemIndex always places it.
        /// </summary>
        protected virtual MListItem CreateItem(MListItem item, MListItem tp)
        {
            if (item == null)
                item = tp.CloneUI(tp.mParent) as MListItem;
            item.visible = true;
            item.itemIndex = -1;

            return item;
        }

        /// <summary>
        /// A reused set keeps its clones, and CreateItem just shows them again. Only empty slots
        /// are cloned.
        /// </summary>
        protected virtual MListItem[] GetFreeItemList()
        {
            // A popped set has the same length as m_itemTps, because every set is built by this
            // method.
            MListItem[] freeList = null;
            if (m_freeItems.Count > 0)
                freeList = m_freeItems.Pop();

            // With an empty stack, a new array of nulls is made, and the loop below clones each
            // slot.
            if (freeList == null)
                freeList = new MListItem[m_itemTps.Length];

            for (int i = 0; i < m_itemTps.Length; i++)
                freeList[i] = CreateItem(freeList[i], m_itemTps[i]);

            return freeList;
        }

        /// <summary>
        /// The set is cached while the stack is under the limit, and otherwise its clones are
        /// disposed. Hidden and reset entries show nothing stale until they are placed again.
        /// </summary>
        protected virtual void FreeItemList(MListItem[] list)
        {
            if (list == null) return;

            if (m_freeItems.Count < m_maxCacheItemNum)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    list[i].visible = false;
                    list[i].itemIndex = -1;
                }
                m_freeItems.Push(list);
                return;
            }

            for (int i = 0; i < list.Length; i++)
                list[i].Dispose();
        }

        protected virtual void RefreshItemNum()
        {
            float contentWidth = 0;
            float contentHeight = 0;

            // Counts the rows or columns needed, rounded up: 7 items at 3 per row give 3. Zero
            // items give a size of zero on the growing axis.
            int axisNum = Mathf.CeilToInt(m_itemNum * 1f / m_staticNum);

            // Vertical menus grow in height with that count and keep a width of m_staticNum cells;
            // horizontal ones do the reverse. With 3 per row, 7 items and 100 by 50 cells, a
            // vertical menu becomes 300 by 150.
            switch (axis)
            {
                case Axis.Horizontal:
                    contentWidth = axisNum * itemWidth;
                    contentHeight = m_staticNum * itemHeight;
                    break;
                case Axis.Vertical:
                    contentWidth = m_staticNum * itemWidth;
                    contentHeight = axisNum * itemHeight;
                    break;
            }

            s_v2.Set(contentWidth, contentHeight);
            // Unlike MList, this resizes the menu itself. UpdateItems then derives the slot count
            // from that new size.
            size = s_v2;

            // The update is forced, so every slot is placed again even where its index is
            // unchanged.
            UpdateItems(true);
        }

        /// <summary>
        /// The slot count is the number of whole-or-partial rows the rect holds, times the number
        /// per row, and at most itemNum. A 250 high rect with 100 high items and 2 per row gives 6
        /// slots, or 5 for 5 items.
        /// </summary>
        protected virtual void UpdateItems(bool forceUpdate)
        {
            int itemNum = 0;
            switch (axis)
            {
                case Axis.Horizontal:
                    itemNum = Mathf.CeilToInt(rectWidth / itemWidth);
                    break;
                case Axis.Vertical:
                    itemNum = Mathf.CeilToInt(rectHeight / itemHeight);
                    break;
            }
            itemNum *= m_staticNum;
            // After RefreshItemNum the rect holds ceil(itemNum / m_staticNum) rows. Rows times
            // m_staticNum can exceed itemNum by up to m_staticNum - 1, and this cap drops those
            // empty cells of a partial last row.
            if (itemNum > m_itemNum) itemNum = m_itemNum;

            // New sets come from the cache first. Shrinking removes sets from the end, so the
            // remaining slots keep their items and positions. ItemNumChange fires only when the
            // count changes, and it carries the new count.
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

            // Slot i is item i. Without forceUpdate, only sets that are new or come from the cache
            // report a change, since those hold index -1. With forceUpdate, every set is
            // repositioned and raises ItemIndexChange.
            for (int i = 0; i < itemNum; i++)
            {
                MListItem[] item = m_viewItems[i];
                bool setChange = false;
                for (int j = 0; j < item.Length; j++)
                    setChange |= SetItemIndex(item[j], i, j, forceUpdate);

                if (setChange) DispatchEvent(GetEvtData<UiEvent.UiItemEvtData>().SetEvtData(UiEvent.UiEvtEnum.ItemIndexChange, item, i, false));
            }
        }

        /// <summary>
        /// Follows the same rules as MList.SetItemIndex. Sibling order is reset on every call, the
        /// index test gives the cheap exit, and the position is a grid cell derived from the index.
        /// subIndex only chooses the template name, so all clones of a set share one position.
        /// </summary>
        protected virtual bool SetItemIndex(MListItem item, int itemIndex, int subIndex, bool forceUpdate)
        {
            if (m_itemDepthIncrease) item.SetAsLastSibling();
            else item.SetAsFirstSibling();

            if (item.itemIndex == itemIndex && forceUpdate == false) return false;
            item.itemIndex = itemIndex;
            // The template name, a fixed marker and the index are joined, so item 4 from a
            // template named Cell becomes Cell-i*4.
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
                    // Horizontal menus fill each column from top to bottom. With 3 per column,
                    // item 4 is in column 1, row 1, at (w, -h).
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
                    // Mirrors the left-to-right case from the top-right corner, so x is negative.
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
                    // Vertical menus fill each row from left to right, with rows stacking upward
                    // from the bottom-left. With 3 per row, item 4 lands at (w, h).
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
                    // Rows stack downward from the top-left, so y is negative. With 3 per row,
                    // item 4 lands at (w, -h).
                    s_v2.Set((itemIndex % m_staticNum) * itemWidth, -Mathf.FloorToInt(itemIndex / m_staticNum) * itemHeight);
                    item.anchoredPosition = s_v2;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Slot and item index are the same, so these just forward to the visible lookups. Indices
        /// from 0 to visibleItemNum-1 are valid, and any other index gives null.
        /// </summary>
        public virtual MListItem[] GetItems(int itemIndex)
        {
            return GetVisibleItems(itemIndex);
        }

        public virtual MListItem GetItem(int itemIndex, int subIndex = 0)
        {
            return GetVisibleItem(itemIndex, subIndex);
        }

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

        /// <summary>
        /// A subIndex out of range returns an empty string instead of throwing.
        /// </summary>
        public virtual string GetmItemTpsName(int subIndex)
        {
            if (subIndex < 0 || subIndex >= m_itemTps.Length)
                return string.Empty;
            return m_itemTps[subIndex].name;
        }

        public virtual void SetIndexVisible(int index)
        {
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

        /// <summary>
        /// The setter only stores the direction. Positions and size follow it on the next
        /// RefreshItemNum or forced UpdateItems.
        /// </summary>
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
        /// <summary>
        /// Integer form of direction. The cast does not check the range, and a value outside 0 to 3
        /// matches no direction case in SetItemIndex.
        /// </summary>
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
        /// Left and right directions lay out horizontally, and the others vertically.
        /// RefreshItemNum and UpdateItems both choose their sizes from this.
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
