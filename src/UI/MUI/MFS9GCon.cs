/*
 * Lays out up to nine child controls as a 3×3 grid over a full-screen container, sized from the
 * screen manager's UI margins. After the base class fits the container to the full-screen offsets,
 * the left and right columns take the left and right margins as widths, and the top and bottom
 * rows take the top and bottom margins as heights. The centre column and middle row are inset by
 * the same margins on both sides. Cells are indexed 0–8 by FS9GDirEnmu, row by row from the top
 * left, and empty cells are skipped.
 */
using UI.UIGUpdate;
using UnityEngine;
using UnityEngine.UI;
namespace UI.MUI
{
    /// <summary>
    /// MAX equals 9, the number of cells; it is not a cell itself.
    /// </summary>
    public enum FS9GDirEnmu
    {
        TopLeft = 0,
        TopCenter = 1,
        TopRight = 2,
        MidLeft = 3,
        MidCenter = 4,
        MidRight = 5,
        BotLeft = 6,
        BotCenter = 7,
        BotRight = 8,
        MAX,
    }
    public class MFS9GCon : MFSCon
    {
        /// <summary>
        /// Length of m_grids; the int overloads accept only 0 to this value minus one.
        /// </summary>
        public static int FS9GDirMaxNum = 9;
        [SerializeField]
        protected MUIBase[] m_grids = new MUIBase[FS9GDirMaxNum];
        public MFS9GCon()
        {
            m_uiType = (int)UiTypeEnmu.fs9gcon;
        }
        public virtual void SetGridUi(FS9GDirEnmu pos, MUIBase ui)
        {
            m_grids[(int)pos] = ui;
        }
        public virtual void SetGridUi(int pos, MUIBase ui)
        {
            // Out-of-range indices are ignored; for example, pos 9 or -1 leaves the grid
            // unchanged.
            if (pos < 0)
                return;
            if (pos >= FS9GDirMaxNum)
                return;
            m_grids[pos] = ui;
        }
        public virtual MUIBase GetGridUi(FS9GDirEnmu pos)
        {
            return m_grids[(int)pos];
        }
        public virtual MUIBase GetGridUi(int pos)
        {
            // An index outside 0–8 returns null, the same result as an empty cell.
            if (pos < 0)
                return null;
            if (pos >= FS9GDirMaxNum)
                return null;
            return m_grids[pos];
        }
        public override void RefreshFsSize()
        {
            base.RefreshFsSize();
            //左边竖着的四份
            SetUiWidth(FS9GDirEnmu.TopLeft, IU.screenMgr.uiMargrinLeft);
            SetUiWidth(FS9GDirEnmu.MidLeft, IU.screenMgr.uiMargrinLeft);
            SetUiWidth(FS9GDirEnmu.BotLeft, IU.screenMgr.uiMargrinLeft);

            // The centre column is inset on the left by the left margin and on the right by the
            // right margin, matching the widths given to the side columns.
            SetUiOffLeft(FS9GDirEnmu.TopCenter, IU.screenMgr.uiMargrinLeft);
            SetUiOffLeft(FS9GDirEnmu.MidCenter, IU.screenMgr.uiMargrinLeft);
            SetUiOffLeft(FS9GDirEnmu.BotCenter, IU.screenMgr.uiMargrinLeft);

            SetUiOffRight(FS9GDirEnmu.TopCenter, IU.screenMgr.uiMargrinRight);
            SetUiOffRight(FS9GDirEnmu.MidCenter, IU.screenMgr.uiMargrinRight);
            SetUiOffRight(FS9GDirEnmu.BotCenter, IU.screenMgr.uiMargrinRight);
            //右边竖着的四份
            SetUiWidth(FS9GDirEnmu.TopRight, IU.screenMgr.uiMargrinRight);
            SetUiWidth(FS9GDirEnmu.MidRight, IU.screenMgr.uiMargrinRight);
            SetUiWidth(FS9GDirEnmu.BotRight, IU.screenMgr.uiMargrinRight);
            //上边横着的四份
            SetUiHeight(FS9GDirEnmu.TopLeft, IU.screenMgr.uiMargrinTop);
            SetUiHeight(FS9GDirEnmu.TopCenter, IU.screenMgr.uiMargrinTop);
            SetUiHeight(FS9GDirEnmu.TopRight, IU.screenMgr.uiMargrinTop);

            // The middle row is inset by the top and bottom margins, matching the heights given to
            // the top and bottom rows.
            SetUiOffTop(FS9GDirEnmu.MidLeft, IU.screenMgr.uiMargrinTop);
            SetUiOffTop(FS9GDirEnmu.MidCenter, IU.screenMgr.uiMargrinTop);
            SetUiOffTop(FS9GDirEnmu.MidRight, IU.screenMgr.uiMargrinTop);

            SetUiOffBot(FS9GDirEnmu.MidLeft, IU.screenMgr.uiMargrinBot);
            SetUiOffBot(FS9GDirEnmu.MidCenter, IU.screenMgr.uiMargrinBot);
            SetUiOffBot(FS9GDirEnmu.MidRight, IU.screenMgr.uiMargrinBot);
            //下方横着的四份
            SetUiHeight(FS9GDirEnmu.BotLeft, IU.screenMgr.uiMargrinBot);
            SetUiHeight(FS9GDirEnmu.BotCenter, IU.screenMgr.uiMargrinBot);
            SetUiHeight(FS9GDirEnmu.BotRight, IU.screenMgr.uiMargrinBot);
        }
        protected virtual void SetUiWidth(FS9GDirEnmu pos, float v)
        {
            // Each setter skips an unassigned cell, so a grid may fill only some of the nine
            // positions.
            var ui = m_grids[(int)pos];
            if (ui == null)
                return;
            ui.width = v;
        }
        protected virtual void SetUiHeight(FS9GDirEnmu pos, float v)
        {
            var ui = m_grids[(int)pos];
            if (ui == null)
                return;
            ui.height = v;
        }
        protected virtual void SetUiOffLeft(FS9GDirEnmu pos, float v)
        {
            var ui = m_grids[(int)pos];
            if (ui == null)
                return;
            ui.offsetLeft = v;
        }
        protected virtual void SetUiOffRight(FS9GDirEnmu pos, float v)
        {
            var ui = m_grids[(int)pos];
            if (ui == null)
                return;
            ui.offsetRight = v;
        }
        protected virtual void SetUiOffTop(FS9GDirEnmu pos, float v)
        {
            var ui = m_grids[(int)pos];
            if (ui == null)
                return;
            ui.offsetTop = v;
        }
        protected virtual void SetUiOffBot(FS9GDirEnmu pos, float v)
        {
            var ui = m_grids[(int)pos];
            if (ui == null)
                return;
            ui.offsetBottom = v;
        }
    }
}
