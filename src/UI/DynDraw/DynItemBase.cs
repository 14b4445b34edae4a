/*
 * Base for items placed among dynamic text, pooled through IRecyclable. It holds a URL with
 * resource data from GIU.resMgr, a show flag, offset, position, size and rotation, and subclasses
 * override DrawItem to render at the position SetPos computes. ResetData restores defaults.
 */
using UnityEngine;
using UI.MUI;
using UI.UIRes;
using UI.UICtrl;

namespace UI.DynDraw
{
	//动态绘制动态文本的，因为要根据文本内容
	public class DynItemBase : UI.UICtrl.ObjPool.IRecyclable
	{
		protected string m_ItemUrl = null;
		protected ResData m_resData;
		protected float m_rotateAngle = 0;
		protected bool m_IsShow = true;
		protected Vector2 m_Offset = Vector2.zero;
		protected Vector2 m_Pos = Vector2.zero;
		protected Vector2 m_Size = Vector2.zero;

		public DynItemBase()
		{ }

		public virtual void Init(MText txt, MImage img)
		{

		}

		public virtual void SetValue(string value)
		{
			SetItemUrl(value);
		}

		//控制显示开关
		public virtual bool IsShow
		{
			get { return m_IsShow; }
			set { m_IsShow = value; }
		}

		//偏移量
		public virtual Vector2 Offset
		{
			get { return m_Offset; }
			set { m_Offset = value; }
		}

		public virtual float rotateAngle
		{
			get { return m_rotateAngle; }
			set { m_rotateAngle = value; }
		}

		public virtual string itemUrl
		{
			get { return m_ItemUrl; }
		}

		//是否是ui类型的
		public virtual bool isUiItem
		{
			get { return false; }
		}

		//设置加载的
		public virtual void SetItemUrl(string url)
		{
			m_ItemUrl = url;
			m_resData = GIU.resMgr.GetResData(m_ItemUrl);
		}

		//设置大小
		public virtual void SetSize(float w, float h)
		{
			if (m_Size.x == w && m_Size.y == h)
				return;
			m_Size.x = w;
			m_Size.y = h;
		}

		public void SetPos(float x, float y)
		{
			// The offset is added to the given point: x 10, y 5 with offset (2, -1) gives (12, 4).
			m_Pos.x = x + Offset.x;
			m_Pos.y = y + Offset.y;
		}

		//文本渲染，显示当前url用的
		public virtual void DrawItem(MDrawer drawer, float x, float y)
		{}

		public virtual void ResetData()
		{
			m_ItemUrl = null;
            m_Pos = Vector2.zero;
			m_Offset = Vector2.zero;
			// A reset item stays hidden until IsShow is set again, although a new item starts
			// shown.
			IsShow = false;
			m_rotateAngle = 0;
			// Goes through the virtual SetItemUrl so subclasses clear their own URL-derived state.
			SetValue(null);
		}

		public virtual void GiveUp()
		{

		}
	}
}
