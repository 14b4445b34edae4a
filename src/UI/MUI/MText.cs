/*
 * Wraps a UnityEngine.UI Text component, taking the component from the same GameObject when none
 * is assigned. On Awake, and whenever fontType changes, it binds the config data found under the
 * "fontCfgs" tag for the current font alias. Most properties forward straight to the wrapped Text.
 * The Num and Str variants convert enums to int and booleans to and from strings.
 */
namespace UI.MUI
{
	using UnityEngine;
	using UI.UGUI;
	using UnityEngine.UI;

	/// <summary>
	/// 支持自定义字体。
	/// </summary>
	public class MText : MUIGraphicBase
	{	
		/// <summary>
		/// Config tag passed to GetUiCfgData together with the font alias to find font data.
		/// </summary>
		public static string FontUiCfgTag = "fontCfgs" ;

		#region serilized members

		/// <summary>
		/// The type of the font.
		/// 这个是界面的字体别名,通过这个字段去索引一个字体配置表,找到自己的字体描述数据.
		/// 这个字段拆分了界面编辑和资源管理的职责,实现了解耦.也便于管理
		/// </summary>
		[SerializeField]
		protected string m_fontType;

		/// <summary>
		/// The U text.
		/// </summary>
		[SerializeField]
		protected Text m_uText;

	

		public MText()
		{
			m_uiType = (int)UiTypeEnmu.text;
		}

		protected override void Awake ()
		{
			base.Awake ();
			// Runs after base.Awake, so an alias set only in the inspector is applied each time
			// the component wakes.
			RefreshFontType();
		}

		protected override void OnAwake ()
		{
			base.OnAwake ();

			// The forwarding properties below dereference m_uText without null checks, so it must
			// be found here or assigned.
			if(m_uText == null) m_uText = GetComponent<Text>();
		}

		protected override bool needRegisterQuickFind ()
		{
			// Also registers for quick lookup when the text receives raycasts.
			return base.needRegisterQuickFind () || raycastTarget ;
		}

		#endregion

		#region Attributes

		public virtual Text uText
		{
			get{ return m_uText;}
			set{ m_uText = value;}
		}

		public virtual string text
		{
			// Reads and writes the wrapped Text directly, with no config refresh.
			get{return m_uText.text ;}
			set{m_uText.text = value;}
		}

		#region FontRelateAttrbutes
		/// <summary>
		/// Sets or Gets string value from MText.fontType
		/// 这个是界面的字体别名,通过这个字段去索引一个字体配置表,找到自己的字体描述数据.
		/// 这个字段拆分了界面编辑和资源管理的职责,实现了解耦.也便于管理
		/// </summary>
		/// <value>The font type.</value>
		public virtual string fontType 
		{
			get { return m_fontType ; }
			set{
				// An unchanged alias skips the lookup; a new one rebinds config data immediately.
				if( m_fontType == value ) return ;

				m_fontType = value;
				RefreshFontType();
			}
		}

		public virtual void RefreshFontType()
		{
			BindUiCfgData(IU.cfgMgr.GetUiCfgData(MText.FontUiCfgTag , m_fontType));
		}

	

		public virtual Font font
		{
			get { return m_uText.font ; }
			set { m_uText.font = value ; }
		}

		public virtual FontStyle fontStyle
		{
			get { return m_uText.fontStyle ;}
			set { m_uText.fontStyle = value ;}
		}
		/// <summary>
		/// Despite its name, this is the FontStyle cast to int, for example 1 for Bold.
		/// </summary>
		public virtual int fontStyleStr
		{
			get{ return (int)fontStyle;}
			set{fontStyle = (FontStyle)value;}
		}

		/// <summary>
		/// Sets and gets int value from MText.fontSize
		/// 按照需求,这个字段最好不要用来调整字号.这个字段对应文字表现根本属性,应该通过资源属性来修改.
		/// 为了实现界面编辑和资源表现的分离,特此标注这个提示
		/// </summary>
		/// <value>The size of the font.</value>
		public virtual int fontSize
		{
			get { return m_uText.fontSize ;}
			set { m_uText.fontSize = value ;}
		}
		public virtual float lineSpacing
		{
			get { return m_uText.lineSpacing ; }
			set { m_uText.lineSpacing = value ;}
		}
		public virtual bool supportRichText
		{
			get { return m_uText.supportRichText ; }
			set { m_uText.supportRichText = value ;}
		}
		public virtual string supportRichTextStr
		{
			get{ return ConvertBoolToStr(this.supportRichText);}
			set{this.supportRichText = ConvertStrToBool(value);}
		}
		public virtual TextAnchor alignment
		{
			get { return m_uText.alignment ; }
			set { m_uText.alignment = value ;}
		}

		/// <summary>
		/// TextAnchor as int, from 0 for UpperLeft to 8 for LowerRight.
		/// </summary>
		public virtual int alignmentNum
		{
			get{ return (int)alignment;}
			set{alignment = (TextAnchor)value;}
		}

		public virtual bool alignByGeometry
		{
			get { return m_uText.alignByGeometry ; }
			set { m_uText.alignByGeometry = value ;}
		}
		public virtual VerticalWrapMode verticalOverflow
		{
			get { return m_uText.verticalOverflow ; }
			set { m_uText.verticalOverflow = value ;}
		}
		/// <summary>
		/// VerticalWrapMode as int, for data-driven setting.
		/// </summary>
		public virtual int verticalOverflowNum
		{
			get{ return (int)verticalOverflow;}
			set{ verticalOverflow = (VerticalWrapMode)value;}
		}
		/// <summary>
		/// Maps to resizeTextForBestFit on the wrapped Text.
		/// </summary>
		public virtual bool bestFit
		{
			get { return m_uText.resizeTextForBestFit ; }
			set { m_uText.resizeTextForBestFit = value ;}
		}
		public virtual string bestFitStr
		{
			get{ return ConvertBoolToStr(m_uText.resizeTextForBestFit);}
			set{ m_uText.resizeTextForBestFit = ConvertStrToBool(value);}
		}
		#endregion

		public virtual float preferredWidth
		{
			get{ return m_uText.preferredWidth ;}
		}
		public virtual float preferredHeight
		{
			get{ return m_uText.preferredHeight ;}
		}

		public virtual bool autoWordWrap
		{
			get
			{
				// Only the UText subclass has this setting; any other Text reads false and ignores
				// writes.
				if (m_uText is UText)
				{
					return (m_uText as UText).autoWordWrap ;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if(m_uText is UText)
				{
					(m_uText as UText).autoWordWrap = value;
				}
			}
		}


		#endregion
	}

}
