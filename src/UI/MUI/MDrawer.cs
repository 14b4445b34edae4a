/*
 * Batches sprite quads into a UDrawer on a raw image. StartDraw clears the data. Each AddItem call
 * takes the next DrawerItem and fills its UVs and four corner positions, and EndDraw repaints.
 * When the skin finishes loading, DrawCacheItems runs so subclasses can redraw cached content.
 * Release clears the data before releasing the drawer and then the base.
 */
using UnityEngine;
using UI.UGUI;
using UI.UIRes;
namespace UI.MUI
{
	public class MDrawer : MRawImage
	{
		[SerializeField]
		protected UDrawer u_drawer;

		public MDrawer()
		{
			m_uiType = (int)UiTypeEnmu.drawer;
			m_canBeQuickFound =true;
		}
		protected override void OnAwake() {
			base.OnAwake();
			if (u_drawer==null) 
				u_drawer =GetComponent<UDrawer>();
		}
		public virtual UDrawer uDrawer {
			get{
				return u_drawer; 
			}
		}
		protected override void OnSkinLoaded() {
			base.OnSkinLoaded();
			DrawCacheItems();
		}

		public virtual int itemNumWhenClear {
			get{
				return u_drawer.itemNumWhenClear;
			}
			set{
				u_drawer.itemNumWhenClear=value;
			}
		}
		protected virtual DrawerItem GetNextItem() {
			return u_drawer.GetNextItem();
		}
		public virtual void ClearData() {
			if (u_drawer!=null)
				u_drawer.ClearData();
		}
		public virtual void Repaint() {
			u_drawer.Repaint();
		}
		public virtual void StartDraw() {
			ClearData();
		}
		public virtual void EndDraw() {
			Repaint();
		}
		public virtual void DrawCacheItems(){
		}
		public virtual void AddItem(DrawerData drawerData) {
			if (drawerData==null|| drawerData.spriteData==null)
				return;
			// Reads the first four pt4Pos entries as the quad corners, so pt4Pos must hold at
			// least four points.
			GetNextItem().SetData(drawerData.spriteData.uvOuter,drawerData.pt4Pos[0],drawerData.pt4Pos[1],drawerData.pt4Pos[2],drawerData.pt4Pos[3]);
		}
		public virtual void AddItem(SpriteData spriteData ,float posX ,float posY ,float angle =0) {
			if (spriteData==null ||!spriteData.isReady)
				return;
			DrawerItem di =  GetNextItem();
			di.SetUV(spriteData.uvOuter);
			// pos refers to the item's corner array and is passed by ref to CalcPosArray, together
			// with the position, pivot, rect size and angle.
			Vector2[] pos =di.pt4Pos;
			MComp.s_v2.Set(posX,posY);
			UIUtil.CalPosArray(MComp.s_v2,spriteData.pivot,spriteData.rectWidth,spriteData.rectHeight,angle,ref pos);
		}
		public void AddItem(Vector2[] posList,Vector2[] uvList) {
			AddItem(posList,uvList,Vector2.zero);
		}
		public void AddItem(Vector2[] posList,Vector2[] uvList,Vector2 offPos) {
			if (posList==null||uvList==null)
				return;
			// Each item uses four consecutive entries and leftovers are dropped. For example, 10
			// positions and 8 UVs give 2 items, starting at indices 0 and 4.
			int itemCnt = Mathf.FloorToInt(Mathf.Min(posList.Length,uvList.Length)/4);
			for (int i = 0;i<itemCnt;i++)
				GetNextItem().SetData(uvList,posList,offPos,i*4);
		}
		
		/// <summary>
		/// ClearData runs before the drawer's own Release, and the base release comes last.
		/// </summary>
		public override void Release() {
			ClearData();
			if (u_drawer!=null)
				u_drawer.Release();
			base.Release();
		}
	}
}
