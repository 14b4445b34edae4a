/*
 * Wraps a Unity Toggle and treats its own m_IsOn as the state, pushing it to the Toggle and to an
 * optional MToggleGroup. Clicks arrive through the Toggle listener, set isOn and then dispatch
 * ValueChange. SetState and RefreshState update the Toggle and selection visuals, and they notify
 * the group unless the change came from the group itself. Group membership is keyed by
 * flagInGroup, so a toggle with an empty flag is never registered. IsInteractable combines a
 * per-toggle callback with the group's rules.
 */
namespace UI.MUI
{
	using UI.UiEvent ;
	using UI.UGUI;
	using UnityEngine;
	using UnityEngine.UI;


	public class MToggle : MSelectable
	{
		/// <summary>
		/// Suffix passed to GetUrlByUiSkin to pick the check mark's skin.
		/// </summary>
		public static string State_Url_Flag_Check = "_ck";
		public static string ToggleUiCfgTag = "toggleCfgs" ;
		/// <summary>
		/// Callback consulted by IsInteractable; returning false makes the toggle report itself
		/// non-interactable.
		/// </summary>
		public delegate bool ToggleCheck( MToggle toggle , object attachParam );

		#region MemberVariables
		[SerializeField]
		protected Toggle m_uToggle;

		[SerializeField]
		protected MToggleGroup m_Group;

		[SerializeField]
		private string  m_flagInGroup;

		/// <summary>
		/// Serialized selection state; RefreshState overwrites the Toggle's isOn from this value.
		/// </summary>
		[SerializeField]
		protected bool m_IsOn;

		protected ToggleCheck checkFunc = null;
		protected object checkFuncParam = null;
		#endregion

		#region Funcs
		public MToggle()
		{
			m_uiType = (int)UiTypeEnmu.toggle;
			m_uiCfgTag = ToggleUiCfgTag;
		}

		protected override void OnAwake ()
		{
			base.OnAwake ();
			if(m_uToggle == null) m_uToggle = GetComponent<Toggle>();
			// The listener is removed in Release.
			if(m_uToggle) m_uToggle.onValueChanged.AddListener(OnValueChanged);

			// The group is unchanged here, so SetToggleGroup selects nothing; RefreshState(false)
			// then tells the group if this toggle starts on.
			SetToggleGroup(m_Group , true );
			RefreshState( false );
		}

		protected void OnValueChanged( bool value )
		{
			// Routes the click through SetState, so the group updates the other toggles before the
			// event is dispatched.
			isOn = value ;
			DispatchEvent(UiEvtEnum.ValueChange , value , true ) ;
		}
		#endregion

		#region Attributes
		public override MText mText 
		{
			get {
				// Treats the second child as the label; the getter ignores the value stored by the
				// setter.
				if( transform.childCount > 1 && null != transform.GetChild(1))
					return  transform.GetChild(1).GetComponent<MText>();
				return null;
			}
			set {
				base.mText = value;
			}
		}

		/// <summary>
		/// Sets or Gets the Toggle value from UToggle.uToggle
		/// </summary>
		public virtual Toggle uToggle
		{
			get{return this.m_uToggle ;}
			set{this.m_uToggle = value ;}
		}
		/// <summary>
		/// Gets the m background.
		/// </summary>
		/// <value>The m background.</value>
		public virtual MImage mBackground
		{
			get{
				if (uToggle != null && uToggle.image != null) {
					return uToggle.image.GetComponent<MImage>();
				}
				return null;
			}
		}
		public virtual MImage mCheckMark
		{
			get{
				if (uToggle != null && uToggle.graphic != null) {
					return uToggle.graphic.GetComponent<MImage>();
				} 
				return null;
			}
		}
		public override void RefreshSkin ()
		{
			base.RefreshSkin ();

			//目前发现toggle中默认是用Image作为背景，而graphic作为选中状态：如勾的这一项

			var img = mBackground ;
			if(img != null) img.uiSkin = uiSkin;
			img = mCheckMark ;
			// The check mark gets the skin URL with the check suffix, while the background gets
			// the plain skin.
			if(img != null) img.uiSkin = GetUrlByUiSkin(State_Url_Flag_Check);
		}

		public virtual bool IsInteractable()
		{
			return DoCheckFunc() && DoGroupCheck();
		}

		/// <summary>
		/// Returns whether an object is selected or not
		///  Sets or Gets Bool value from UToggle.isOn
		///  same as SetState
		/// </summary>
		public virtual bool isOn
		{
			get{return m_IsOn;}
			set{ SetState( value, false ); }
		}

		/// <summary>
		/// 设置状态，设置是否来自组
		/// </summary>
		/// <param name="state">是否选中.</param>
		/// <param name="fromGroup">是否来自组，此参数无需设置.</param>
		public virtual void SetState( bool state , bool fromGroup = false)
		{
			// SetState calls from the group pass fromGroup as true, so RefreshState does not call
			// back into it.
			if( m_IsOn == state ) return ;
			m_IsOn = state ;
			RefreshState( fromGroup );
		}
		public virtual void RefreshState( bool fromGroup = false )
		{
			// Setting Toggle.isOn can fire onValueChanged, which re-enters isOn; that call stops
			// at the equality check because m_IsOn is already set.
			m_uToggle.isOn = m_IsOn;
			OnMStateChange();
			// Notifies the group when turning on, or when turning off the active toggle so the
			// group clears it with null; turning off any other toggle leaves the group alone.
			if( m_Group!=null && !fromGroup && ( m_IsOn || m_Group.ActiveToggle == this ))
				m_Group.OnValueChanged( m_IsOn ? this : null );
		}
		public virtual string isOnStr
		{
			// Writes the Toggle directly; m_IsOn follows through the listener only if the value
			// changes.
			set {  m_uToggle.isOn = ConvertStrToBool(value); }
			get {  return ConvertBoolToStr(this.m_uToggle.isOn); }
		}

		/// <summary>
		/// Gets or sets the group.
		/// </summary>
		/// <value>The group.</value>
		public MToggleGroup group
		{
			get { return m_Group ;}
			set
			{
				SetToggleGroup(value, true ); 
			}
		}
		/// <summary>
		/// Sets or Gets the flag of this toggle in its group
		/// </summary>
		public string flagInGroup
		{
			get{ return m_flagInGroup ;} 
			set{
				// Unregistering under the old flag first keeps the old key from staying in the
				// group's dictionary.
				if( group != null ) group.UnregisterToggle( m_flagInGroup ); //设置无效的组flag，必须设这个toggle注销。
				m_flagInGroup = value ;
				if( group != null ) group.RegisterToggle( m_flagInGroup , this );
			} 
		}
		/// <param name="newGroup">New group.</param>
		/// <param name="setMemberValue">If set to <c>true</c> set member value.</param>
		protected void SetToggleGroup(MToggleGroup newGroup, bool setMemberValue )
		{
			// Unregisters from the current group even when setMemberValue is false; with an empty
			// flag, both register and unregister do nothing.
			MToggleGroup oldGroup = m_Group;

			if( m_Group != null )
				m_Group.UnregisterToggle( flagInGroup );

			if (setMemberValue)
				m_Group = newGroup;
			if (newGroup != null )
				newGroup.RegisterToggle( flagInGroup , this );

			// Moving a toggle that is already on into a different group makes it that group's
			// active toggle and turns the others off.
			if (newGroup != null && newGroup != oldGroup && isOn )
				newGroup.OnValueChanged( this ); //分组更换后，要马上把所在的分组设置一次选中状态
		}

		/// <summary>
		/// 重写父类函数，只要处于选中状态，就返回选中状态
		/// </summary>
		/// <returns>当前状态.</returns>
		protected override MSelectionState CalcCurState ()
		{
			// A toggle that is on always shows as Selected; otherwise UToggle's umState is used,
			// else the base state.
			if(isOn) return MSelectionState.Selected ;
			else if(null != uToggle && uToggle is UToggle) return (uToggle as UToggle).umState;
			else return base.CalcCurState();
		}

		/// <summary>
		/// Sets or Gets the m ToggleTransition from unity3d enum Toggle.toggleTransition
		/// </summary>
		public virtual Toggle.ToggleTransition toggleTransition
		{
			get { return m_uToggle.toggleTransition ;}
			set { m_uToggle.toggleTransition = value ;}
		}
		public virtual int toggleTransitionNum
		{
			get{ return (int)m_uToggle.toggleTransition;}
			set{m_uToggle.toggleTransition = (Toggle.ToggleTransition)value;}
		}


		#endregion

		#region Reference
		/// <summary>
		/// Holds one callback per toggle; each call replaces the previous one.
		/// </summary>
		public virtual void SetCheckFunc(ToggleCheck func , object attachParam ) 
		{
			checkFunc = func ;
			checkFuncParam = attachParam ; 
		}

		protected virtual bool DoCheckFunc()
		{
			if(checkFunc != null) return this.checkFunc(this , this.checkFuncParam ); 
			return true ;
		}

		protected virtual bool DoGroupCheck()
		{
			if(group != null) return this.group.DoGroupCheck(this);
			return true;
		}


		/// <summary>
		/// Release this instance.
		/// </summary>
		public override void Release()
		{
			if(m_uToggle != null ){
				m_uToggle.onValueChanged.RemoveListener(OnValueChanged);
				m_uToggle = null;
			}
			base.Release ();
		}
		#endregion
	}
}
