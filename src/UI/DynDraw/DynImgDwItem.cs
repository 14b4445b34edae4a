/*
 * Draws a plain sprite into the drawer at the item position with its rotation. SetItemUrl keeps
 * the resource data as SpriteData, which is null when the data is of another type, and DrawItem
 * skips hidden items and empty URLs.
 */
using UnityEngine;
using UI.MUI;
using UI.UIRes;

namespace UI.DynDraw
{
	//可文本绘制图片的类
	public class DynImgDwItem : DynDwItemBase
	{
		protected SpriteData m_spriteData;
		public DynImgDwItem():base()
		{}
		
		public override void SetItemUrl(string url)
		{
			base.SetItemUrl(url);
			m_spriteData = m_resData as SpriteData;
        }

        public override void DrawItem(MDrawer drawer, float x, float y)
        {
            SetPos(x, y);
            if (!IsShow || string.IsNullOrEmpty(m_ItemUrl))
                return;
            drawer.AddItem(m_spriteData, m_Pos.x, m_Pos.y, rotateAngle);
        }

		public override void ResetData()
		{
			m_spriteData = null;
			base.ResetData();
		}
		
		public override void GiveUp()
		{
			base.GiveUp();
		}
	}
}
