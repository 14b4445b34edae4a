/*
 * Draws an animated effect into the drawer. The animation data is looked up by URL, and each
 * visible DrawItem advances the animation and adds the current frame's offsets and UVs at the item
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.UIRes;
using UI.UGUI.FAnimation;
using UI.MUI;

namespace UI.DynDraw
{
	//可动态绘制特效的类
	public class DynEftDwItem : DynDwItemBase
	{
		protected FAniCtrl aniCtrl = new FAniCtrl(null);
		protected Vector2[] posList = new Vector2[4];

		public DynEftDwItem():base()
		{

		}
		
		public override void SetItemUrl(string url)
		{
			base.SetItemUrl(url);
			aniCtrl.fAniData = FAniData.TryGetFAniData(m_ItemUrl);
		}

		public override void DrawItem(MDrawer drawer, float x, float y)
		{
			SetPos(x, y);
			if (!IsShow)
				return;
			
			if (aniCtrl.fAniData == null)
			{
				aniCtrl.fAniData = FAniData.TryGetFAniData(m_ItemUrl);
			}
			// Whenever the animation is not playing it restarts from frame 0, so it replays on the
			// next draw.
			if (!aniCtrl.isPlay)
			{
				aniCtrl.frameIndex = 0;
				aniCtrl.loop = 0;
                aniCtrl.Play();
			}

			aniCtrl.DoUpdate();
             drawer.AddItem(aniCtrl.GetCurFramePOffs(), aniCtrl.GetCurFrameUVs(), m_Pos);
		}

		public override void ResetData()
		{
			base.ResetData();
		}

		public override void GiveUp()
		{
			aniCtrl = null;
			posList = null;
			base.GiveUp();
		}

	}
}
