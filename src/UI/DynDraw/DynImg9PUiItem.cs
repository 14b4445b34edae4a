/*
 * UI-object image item shown as a sliced image: Init switches off auto sizing and sets the pivot
 * to zero, and SetSize writes each changed size straight to the image.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.MUI;

namespace UI.DynDraw
{
	public class DynImg9PUiItem : DynImgUiItem
	{
		public DynImg9PUiItem():base()
		{}
		
		public override void Init(MText txt, MImage img)
		{
			base.Init(txt, img);
			m_img.autoAjustSize = false;
			m_img.imageType = Image.Type.Sliced;
			m_img.pivot = Vector2.zero;//改9P的pivot
		}

		public override void SetSize(float w, float h)
		{
			if (m_Size.x == w && m_Size.y == h)
				return;
			m_Size.x = w;
			m_Size.y = h;
			m_img.size = m_Size;
		}

		public override void ResetData()
		{
			base.ResetData();
		}
	}
}
