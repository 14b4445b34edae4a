/*
 * A render layer holding a Canvas and a UIRaycaster, each obtained through GetAddComponent in
 * Awake when not assigned.
 */
using UnityEngine;
using UI.UGUI;
using UI.UICtrl;

namespace UI.MUI
{
	public class MCanvasCon : MRenderLayer
	{
		[SerializeField]
		protected Canvas m_uCanvas =null ;
		[SerializeField]
		protected UIRaycaster m_raycaster =null ;

		public MCanvasCon()
		{
			m_uiType = (int)UiTypeEnmu.canvascon;
		}
		protected override void OnAwake() {
			base.OnAwake();
			if (m_uCanvas==null) 
				m_uCanvas =this.GetAddComponent<Canvas>();
			if (m_raycaster==null)
				m_raycaster=this.GetAddComponent<UIRaycaster>();
		}
		public virtual Canvas uCanvas {
			get{
				return m_uCanvas;
			}
			set{
				m_uCanvas =value;
			}
		}
		public override Canvas GetAddCanvas() {
			return m_uCanvas;
		}

		/// <summary>
		/// Visibility is the layer's own visibility flag, not any graphic's alpha.
		/// </summary>
		public override bool visible {
			get{return layerVisible;}
			set{layerVisible=value;}
		}
	}
}
