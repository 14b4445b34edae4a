/*
 * Draws one row of sprites whose names are either a prefix joined to each character of a content
 * string or a name array given directly. CalContents fills the reused name list and its valid
 * count; DrawContent then clears the pooled DrawerData entries, DoDrawContent looks each name up
 * as SpriteData in the skin bundle while summing widths and tracking the tallest height, and
 * Reposition lays out one quad per found sprite and passes it to AddItem before Repaint. Setters
 * other than contentArray return early when the value is unchanged.
 */
namespace UI.MUI
{
	using System.Collections.Generic;
	using UnityEngine;
	using UI.UGUI;
	using UI.UIRes;
	using UI.UiEvent;

	public class MSpritesDrawer : MDrawer
	{
		/// <summary>
		/// Vertical placement of each sprite against the row's tallest sprite: Top aligns tops at
		/// half the max height, Bottom aligns bottoms at minus half, and Center centres each sprite
		/// on zero.
		/// </summary>
		public enum Anchor
		{
			Top = 0 ,
			Center = 1 ,
			Bottom = 2 ,
		}

		[SerializeField]
		protected string m_Prefix;

		[SerializeField]
		protected string m_Content;

		[SerializeField]
		protected int m_Padding;

		/// <summary>
		/// Sum of sprite widths plus padding gaps, set by DoDrawContent and used by Reposition for
		/// horizontal alignment.
		/// </summary>
		protected float m_TotalWidth;

		/// <summary>
		/// Tallest sprite height from the last DoDrawContent, used by the Top and Bottom anchors.
		/// </summary>
		protected float m_MaxHeight;
		/// <summary>
		/// draw中使用的数据的列表
		/// </summary>
		protected List<DrawerData> m_drawerDatas = new List<DrawerData>();
		/// <summary>
		/// Draw数据的数目
		/// </summary>
		protected int m_drawerDataNum = 0;
		/// <summary>
		/// 文字内容列表
		/// </summary>
		protected List<string> m_Contents = new List<string>();
		/// <summary>
		/// 文字内容数量，当前有效部分。
		/// </summary>
		protected int m_ContentsNum = 0 ;

		[SerializeField]
		protected TextAlignment m_Alignment = TextAlignment.Left;
		[SerializeField]
		protected Anchor m_SpriteAlignment = Anchor.Center ;

		public MSpritesDrawer ()
		{
			m_uiType = (int)UiTypeEnmu.spritesdrawer;
			m_canBeQuickFound = true;
		}

		protected override void OnAwake ()
		{
			base.OnAwake ();
			// Keeps at least 16 pooled entries across ClearData when no limit was configured.
			if (itemNumWhenClear <= 0) itemNumWhenClear = 16;
			CalContents();// Awake的时候需要把内容计算出来。
		}

		public override void ClearData ()
		{
			base.ClearData ();
			DrawerData curData ;
			// Walks backwards so RemoveAt never shifts indices still to be visited; for example,
			// with 20 entries and a limit of 16, indices 19 down to 16 go back to the DrawerData
			// pool and 0 to 15 are reset for reuse.
			for(int i = m_drawerDatas.Count - 1 ; i >= 0 ; i --)
			{
				curData = m_drawerDatas[i];
				if(i < itemNumWhenClear)
				{
					curData.ResetData();
				}
				else
				{
					m_drawerDatas.RemoveAt(i);
					DrawerData.RecoverItem(curData);
				}
			}
			// Resetting the count makes GetNextData hand out the kept entries from index zero
			// again.
			m_drawerDataNum = 0;

		}
		/// <summary>
		/// 取得下一个数据，保证所有使用的DrawerData都有效。
		/// </summary>
		/// <returns>The next data.</returns>
		protected virtual DrawerData GetNextData()
		{
			DrawerData ret ;
			// The list only grows, so the first m_drawerDataNum entries are the ones in use for
			// the current draw.
			if(m_drawerDataNum < m_drawerDatas.Count)
			{
				ret = m_drawerDatas[m_drawerDataNum];
			}
			else
			{
				ret = DrawerData.GetItem();
				m_drawerDatas.Add(ret);
			}

			m_drawerDataNum ++ ;
			return ret;
		}

		public TextAlignment alignment 
		{
			get { return m_Alignment ; }
			set
			{
				if(m_Alignment == value) return ;
				m_Alignment = value ;
				DrawContent();
			}
		}
		public Anchor spriteAlignment
		{
			get { return m_SpriteAlignment ; }
			set
			{
				if(m_SpriteAlignment == value) return ;
				m_SpriteAlignment = value ;
				DrawContent();
			}
		}

		public string prefix
		{
			get{ return m_Prefix;}
			set{
				if(m_Prefix == value)
				{
					return;
				}
				m_Prefix = value;
				CalContents();
				DrawContent();
			}
		}

		public string content
		{
			get{ return m_Content;}
			set{
				if(m_Content == value)
				{
					return;
				}
				m_Content = value;
				CalContents();
				DrawContent();
			}
		}



		public int padding
		{
			get{ return m_Padding;}
			set{
				if(m_Padding == value)
				{
					return;
				}
				m_Padding = value;
				DrawContent();
			}
		}

		/// <summary>
		/// Write-only; sets sprite names directly and bypasses prefix, while a null array leaves
		/// everything unchanged. A later change to prefix or content rebuilds the names through
		/// CalContents and discards these.
		/// </summary>
		public string [] contentArray
		{
			set
			{
				if(value == null) return ;
				m_ContentsNum = value.Length ;
				while(m_ContentsNum > m_Contents.Count)
				{
					m_Contents.Add(string.Empty);
				}
				for(int i = 0 ; i < m_ContentsNum ; i ++)
				{
					m_Contents[i] = value[i];
				}
				DrawContent();
			}
		}

		public override void DrawCacheItems ()
		{
			DrawContent ();
		}

		/// <summary>
		/// 在各参数设置好以后，尝试画出内容。
		/// </summary>
		protected virtual void DrawContent()
		{
			// Clearing first restarts GetNextData at index zero, and Repaint runs only after
			// Reposition has added the new quads.
			ClearData();

			DoDrawContent();

			Repaint();
		}
		/// <summary>
		/// 计算出完整贴图名称列表。
		/// </summary>
		protected virtual void CalContents()
		{
			// An empty prefix or content yields zero names, so nothing is drawn; for example,
			// prefix "num_" and content "12" give "num_1" and "num_2".
			if(string.IsNullOrEmpty(prefix) || string.IsNullOrEmpty(m_Content))
			{
				m_ContentsNum = 0;
			}
			else
			{
				var strArray = m_Content.ToCharArray();
				m_ContentsNum = strArray.Length ;
				// Entries past the count stay in the list but are ignored.
				while(m_ContentsNum > m_Contents.Count)
				{
					m_Contents.Add(string.Empty);
				}
				for(int i = 0 ; i < m_ContentsNum ; i ++)
				{
					m_Contents[i] = prefix + strArray[i].ToString();
				}
			}
		}
			
		protected virtual void DoDrawContent()
		{
			// Without loaded skin data nothing is added, and the previous width and height are
			// left untouched.
			if (!isLoadSuc || null == m_skinResData)
				return;
					
			m_TotalWidth = 0;
			m_MaxHeight = 0;

			SpriteData curData = null ;
			for(int i = 0 ; i < m_ContentsNum ; i++)//进入循环之前m_contentsNum已经计算出来。
			{
				curData = m_skinResData.bundle.GetResData(m_Contents[i] , m_skinResData.extention) as SpriteData ;
				if(curData == null)
				{
					// A name with no sprite takes no DrawerData, so the drawn count can be smaller
					// than m_ContentsNum.
					continue ;
				}

				m_TotalWidth += curData.rectWidth ;
				if(curData.rectHeight > m_MaxHeight) m_MaxHeight = curData.rectHeight;
				GetNextData().spriteData = curData ;
			}

			// For example, three sprites 10 wide with padding 2 give 30 + 2 * 2 = 34.
			m_TotalWidth += (m_ContentsNum - 1) * padding;

			Reposition();
		}

		public virtual void Reposition()
		{
			if(m_drawerDataNum <= 0) return;

			// Left starts the row at x = 0, Right ends it at 0, and Center starts at minus half
			// the width, so a width of 34 starts at -17.
			float startPos = 0;
			switch(alignment)
			{
			case TextAlignment.Left:
				break;
			case TextAlignment.Center :
				startPos = -m_TotalWidth / 2f;
				break;
			case TextAlignment.Right:
				startPos = -m_TotalWidth ;
				break;
			}

			float curLeft = 0;
			DrawerData curData = null ;
			float left , right , top , bottom ;
			for(int i = 0 ; i < m_drawerDataNum ; i ++)
			{
				curData = m_drawerDatas[i];

				left = startPos + curLeft ;
				
				right = left + curData.spriteData.rectWidth;

				// With a max height of 20 and a sprite 10 high, Top gives 10 to 0, Center gives 5
				// to -5, and Bottom gives -10 to 0.
				switch(spriteAlignment)
				{
				case Anchor.Top:
					top = m_MaxHeight / 2;
					bottom = top - curData.spriteData.rectHeight;
					break;
				case Anchor.Center:
					top = curData.spriteData.rectHeight / 2;
					bottom = -top;
					break;
				case Anchor.Bottom:
					bottom = - m_MaxHeight / 2;
					top = bottom + curData.spriteData.rectHeight ;
					break;
				default:
					top = 0 ;
					bottom = 0 ;
					break;
				}
			
				// Corners are stored as bottom-left, top-left, top-right, bottom-right.
				curData.pt4Pos[0].Set( left , bottom );
				curData.pt4Pos[1].Set( left , top );
				curData.pt4Pos[2].Set( right , top );
				curData.pt4Pos[3].Set( right , bottom );

				AddItem(curData);

				// The next sprite starts after this one's width plus the padding.
				curLeft += curData.spriteData.rectWidth + padding ;
			}
		}

		public override void Release ()
		{
			m_Contents.Clear();
			m_ContentsNum = 0;
			base.Release ();
		}

	}

}
