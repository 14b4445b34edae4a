/*
 * Image item backed by a clone of the given MImage with auto sizing on; Init needs a non-null
 * image, since the clone is cast and used directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.MUI;

namespace UI.DynDraw
{
	public class DynImgUiItem : DynUiItemBase
	{
		protected MImage m_img;
		public DynImgUiItem():base()
		{}
		
		public override void Init(MText txt, MImage img)
		{
			base.Init(txt, img);
			DoInit(img);

			m_img = m_ui as MImage;
			m_img.autoAjustSize = true;
		}
		
		public override void ResetData()
		{
			base.ResetData();
		}

		public override void GiveUp()
		{
			m_img = null;
			base.GiveUp();
		}
	}
}
