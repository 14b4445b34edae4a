/*
 * Keeps at most one MToggle selected among toggles registered by flag string. OnValueChanged is
 * the central switch: it sets every registered toggle's state with fromGroup true, records the
 * active toggle and dispatches ItemIndexChange with its flag. Selection can also be driven by flag
 * through ActiveToggleFlag. DoGroupCheck combines the switch-off rule with an optional callback
 * for MToggle.IsInteractable.
 */
namespace UI.MUI
{
	using UI.UiEvent;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class MToggleGroup : MUIInterActiveBase
	{
		public delegate bool ToggleGroupCheck ( MToggleGroup toggleGroup, MToggle mToggle,
		                                        object attachParam );
		/// <summary>
		/// Null when no toggle is selected.
		/// </summary>
		private MToggle  m_ActiveToggle ;

		#region member vars
		/// <summary>
		/// Allow switch off saving or loading
		/// </summary>
		public bool allowSwitchOff{ get{return m_AllowSwitchOff;} set{m_AllowSwitchOff = value;} }

		[SerializeField]
		private bool m_AllowSwitchOff = false;

		/// <summary>
		/// Maps each flag to one toggle; a duplicate flag is logged and ignored, so the first
		/// registration wins.
		/// </summary>
		protected Dictionary<string, MToggle> m_TogglesDic = new Dictionary<string, MToggle>();

		protected ToggleGroupCheck checkFunc = null;
		protected object checkFuncParam = null;

		#endregion

		#region all other methods
		public MToggleGroup()
		{
			m_uiType = (int)UiTypeEnmu.togglegroup;
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			m_TogglesDic.Clear();
		}

		/// <summary>
		/// Raises the value changed event.
		/// </summary>
		/// <param name="toggle">Toggle.</param>
		/// <param name="data">Data.</param>
		public void OnValueChanged( MToggle toggle , object data = null )
		{
			// Also returns when both are null, so deselecting an empty group dispatches nothing.
			if( m_ActiveToggle == toggle )//刚刚被选中的项目就是正选中的项目，说明状态没有改变
				return ;

			// A non-null toggle must be registered, checked by value; null is allowed and turns
			// all toggles off.
			if( toggle != null && !m_TogglesDic.ContainsValue( toggle ))
				throw new System.ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", new object[]{ toggle , this }) );

			//通知分组中的Toggle切换状态
			foreach( var tog in m_TogglesDic)
			{
				// Only the passed toggle ends up on; SetState skips toggles already in the right
				// state.
				tog.Value.SetState( tog.Value == toggle , true );
			}

			m_ActiveToggle = toggle;

			// Carries the new active flag, or null when none is selected.
			DispatchEvent(this.GetEvtData<UiToggleEvtData>().SetEvtData(
				UiEvtEnum.ItemIndexChange,
				m_ActiveToggle != null ? m_ActiveToggle.flagInGroup : null ,
				m_ActiveToggle,
				data ,
				false ));
		}
		/// <summary>
		/// 反注册分组中的成员
		/// </summary>
		/// <param name="flag">Flag.</param>
		public void UnregisterToggle(string flag)
		{
			// Empty flags are never registered, so there is nothing to remove.
			if( string.IsNullOrEmpty( flag )) return ;

			if( m_TogglesDic.ContainsKey( flag ))
				m_TogglesDic.Remove( flag );
		}

		/// <summary>
		/// 注册新的Toggle
		/// </summary>
		/// <param name="flag">Flag.</param>
		/// <param name="toggle">Toggle.</param>
		public void RegisterToggle(string flag , MToggle toggle )
		{
			if( string.IsNullOrEmpty( flag )) return ;

			if( !m_TogglesDic.ContainsKey( flag ))
				m_TogglesDic.Add( flag, toggle );
			else IU.Log( "toggle group:" + name + " has contained item:" +flag );
		}

		public bool AnyTogglesOn()
		{
			foreach(var item in m_TogglesDic )
			{
				if(item.Value.isOn)
					return true;
			}
			return false;
		}

		/// <summary>
		/// 当前被激活的toggle
		/// </summary>
		/// <value>The active toggle.</value>
		public MToggle ActiveToggle
		{
			get{return m_ActiveToggle;}
		}

		public MToggle GetToggleByFlag( string flag )
		{
			if( string.IsNullOrEmpty( flag ) ) return null;
			MToggle ret = null;
			m_TogglesDic.TryGetValue( flag , out ret );
			return ret ;
		}

		/// <summary>
		/// 通过各任的标志去操作组的状态
		/// </summary>
		/// <value>The active toggle flag.</value>
		public string ActiveToggleFlag
		{
			get{
				return m_ActiveToggle != null ? m_ActiveToggle.flagInGroup : null;
			}
			set{ this.SetActiveToggleFlag(value) ; }
		}

		public virtual void SetActiveToggleFlag( string flag , object data = null )
		{
			// An unknown flag resolves to null, which turns every toggle off unless none was
			// active.
			if( ActiveToggleFlag == flag ) return ;
			OnValueChanged( this.GetToggleByFlag(flag), data );
		}

		public virtual void SetCheckFunc( ToggleGroupCheck func , object attachParam )
		{
			this.checkFunc = func ;
			this.checkFuncParam = attachParam ;
		}

		public virtual bool DoGroupCheck( MToggle mToggle)
		{
			return (DoSwitchOffCheck(mToggle) && DoGroupCheckFunc(mToggle));
		}

		protected virtual bool DoSwitchOffCheck( MToggle mToggle )
		{
			// A toggle that is on cannot be switched off unless allowSwitchOff is set, so it
			// reports itself non-interactable.
			if(mToggle.isOn && !allowSwitchOff) return false;
			else return true;
		}

		protected virtual bool DoGroupCheckFunc( MToggle mToggle )
		{
			if(checkFunc != null) return this.checkFunc(this , mToggle , checkFuncParam);
			return true ;
		}


		#endregion
	}
}
