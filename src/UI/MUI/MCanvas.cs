/*
 * Exposes a Unity Canvas as an interactive element; Awake falls back to the object's Canvas, and
 * GetAddCanvas returns that field as is.
 */
using UnityEngine;
using UI.UGUI;

namespace UI.MUI
{
	public class MCanvas : MUIInterActiveBase
	{
		[SerializeField]
		protected Canvas m_uCanvas =null ;

		public MCanvas()
		{
			m_uiType = (int)UiTypeEnmu.canvas;
		}
		protected override void OnAwake() {
			base.OnAwake();
			if (m_uCanvas==null) 
				m_uCanvas =GetComponent<Canvas>();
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
	}
}
