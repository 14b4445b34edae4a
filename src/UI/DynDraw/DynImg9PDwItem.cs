/*
 * SetSize only records a size change. DrawItem rebuilds the slice positions and UVs through
 * UIUtil.GenerateSlicedSprite when that flag is set or the sprite differs from the one last built,
 * then adds them at the item position.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.DynDraw
{
	/// <summary>
	/// Draws a 9-slice sprite into the text mesh, rebuilding the quads only when the size or sprite
	/// changes.
	/// </summary>
	public class DynImg9PDwItem : DynImgDwItem
	{
		protected Vector2[] m_UVList;
		protected Vector2[] m_PosList;
		
        bool m_sizeChange = false;
		Sprite m_builtSprite;
		public DynImg9PDwItem():base()
		{}
		
		public override void SetSize(float w, float h)
		{
			if (m_Size.x == w && m_Size.y == h)
				return;
			m_Size.x = w;
			m_Size.y = h;
            m_sizeChange = true;
		}
		
		public override void DrawItem(MUI.MDrawer drawer, float x, float y)
		{
			SetPos(x, y);
			if (!IsShow || m_spriteData == null || m_spriteData.sprite == null)
				return;
			if (m_sizeChange || m_builtSprite != m_spriteData.sprite)
			{
				// Both arrays are allocated once with 36 entries and reused by later rebuilds.
				if (m_UVList == null)
				{
					m_UVList = new Vector2[36];
				}
				if (m_PosList == null)
				{
					m_PosList = new Vector2[36];

				}
				// The positions are built from the origin with the current size; m_Pos is passed
				// separately to the drawer.
				UIUtil.GenerateSlicedSprite(m_spriteData.sprite, new Rect(Vector2.zero, m_Size), m_PosList, m_UVList, GIU.screenMgr.uiRootMUI.uCanvas);
                m_sizeChange = false;
				m_builtSprite = m_spriteData.sprite;
			}
			if (m_UVList != null && m_PosList != null)
                drawer.AddItem(m_PosList, m_UVList, m_Pos);
		}


		public override void ResetData()
		{
            // Zeroing the size makes the next non-zero SetSize mark a rebuild.
            m_Size = Vector2.zero;
            m_sizeChange = false;
			base.ResetData();
		}
		
		public override void GiveUp()
		{
            m_UVList = null;
            m_PosList = null;
			base.GiveUp();
		}
	}
}
