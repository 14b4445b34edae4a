/*
 * Wraps a Unity Button as a selectable element. The constructor sets the UI type, quick-find flag,
 * config tag and default sound. Awake falls back to the Button on the same object. The current
 * selection state comes from a UButton when one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.UGUI;
using UI.UiCfg;
using UI.UiEvent;

namespace UI.MUI
{
	public class MButton : MSelectable
	{
		public static string ButtonUiCfgTag ="buttonCfgs";
		[SerializeField]
		protected Button m_uButton;

		public MButton()
		{
			m_uiType = (int)UiTypeEnmu.button;
			m_canBeQuickFound =true;
			m_uiCfgTag= ButtonUiCfgTag;
			// Copies the static value at construction, so reassigning ButtonDefaultSoundID later
			// leaves existing buttons unchanged.
			m_soundID= ButtonDefaultSoundID;
		}
		public static string ButtonDefaultSoundID;
		protected override void OnAwake() {
			base.OnAwake();
			if (m_uButton==null)
				m_uButton=GetComponent<Button>();
		}

		public virtual Button uButton {
			get{
				return m_uButton;
			}
			set{
				m_uButton=value ;
			}
		}
		public override MText mText {
			get{ 
				// The label is read from the first child only, so a text placed at another index
				// or deeper is not found.
				if (transform.childCount>0 &&transform.GetChild(0)!=null)
					return transform.GetChild(0).GetComponent<MText>();
				else return null;
			}
			set{ base.mText=value; }
		}
		protected override MSelectionState CalcCurState() {
			if (uButton!=null && uButton is UButton)
				return (uButton as UButton).umState;
			else
				return base.CalcCurState();
		}
	}
}
