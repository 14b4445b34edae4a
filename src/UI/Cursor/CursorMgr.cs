/*
 * Tracks registered cursor styles, each with an up and a down texture and hotspot, and applies the
 * selected one through Unity's Cursor.SetCursor. CursorMgr is a lazily created singleton that
 * holds the registry, the selected type ID and the pointer-down flag. Each CursorInfo loads its
 * two textures asynchronously and re-applies itself when a load finishes. Every refresh ends in
 * CursorInfo.RefreshCursor, which reads the singleton's current type and pointer state, so only
 * the selected entry ever changes the cursor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using UI.MUI;
using UI.UICtrl.ObjPool;
using UI.UIRes;
using UI.UIGUpdate;

namespace UI.Cursor
{
	public class CursorMgr
	{
        protected static CursorMgr m_insance;
        public static CursorMgr Instance
        {
            get
            {
                if (m_insance == null)
                    m_insance = new CursorMgr();
                return m_insance;
            }
        }
        protected bool m_inited = false;

        protected List<CursorInfo> m_infos = new List<CursorInfo>();
        /// <summary>
        /// -1 means no cursor type has been selected yet; valid IDs are indices into m_infos.
        /// </summary>
        protected int m_curTypeID = -1;
        protected CursorInfo m_curInfo = null;
        protected bool m_isPointerDown = false;

        public virtual void TryInit()
        {
            if (m_inited) {
            }
        }

		public virtual int curTypeID
        {
            get { return m_curTypeID; }
        }
		/// <summary>
		/// Type IDs are list indices handed out in order: the first registration returns 0, the
		/// second 1, and so on. Textures only start loading in the CursorInfo constructor, so they
		/// may still be null when the type is first selected; the load callbacks refresh the cursor
		/// once they arrive.
		/// </summary>
		public virtual int RegisterCursorType(string upUrl, Vector2 upHotpot, string downUrl, Vector2 downHotpot)
        {
            TryInit();
            int ret = m_infos.Count;
            CursorInfo tmpInfo = new CursorInfo(upUrl, upHotpot, downUrl, downHotpot);
            tmpInfo.typeID = ret;
            m_infos.Add(tmpInfo);
            return ret;
        }

        public virtual void SetCursorTypeID(int typeID)
        {
            // Reselecting the current type does nothing, and neither does any ID outside the
            // registered range.
            if (m_curTypeID == typeID || typeID < 0 || typeID >= m_infos.Count)
                return;
            CursorInfo info = m_infos[typeID];
            if (info == null)
                return;

            m_curTypeID = typeID;
            m_curInfo = info;

            m_curInfo.RefreshCursor();
        }

        public bool isPointerDown
        {
            get { return m_isPointerDown; }
            set {
                // Only a real change re-applies the cursor, switching between the down and the up
                // texture of the current entry.
                if (m_isPointerDown == value)
                    return;
                m_isPointerDown = value;

                if(m_curInfo!=null)
                    m_curInfo.RefreshCursor();
            }
        }


	}

	public class CursorInfo
	{
		public int typeID = -1;

		protected ResData m_upResData = null;
		protected Vector2 m_upHotpot = Vector2.zero;
		protected Texture2D m_upTex = null;

		protected ResData m_downResData = null;
		protected Vector2 m_downHotpot = Vector2.zero;
		protected Texture2D m_downTex = null;

		public CursorInfo(string upUrl, Vector2 upHotpot, string downUrl, Vector2 downHotpot)
		{
			m_upHotpot = upHotpot;
			m_downHotpot = downHotpot;

			// A reference is added on each resource before it loads, and each texture is loaded on
			// its own; the matching callback stores the texture and refreshes the cursor.
			m_upResData = IU.resMgr.GetResData(upUrl);
			if (m_upResData != null) {
				m_upResData.AddResRefer();
				m_upResData.TryLoad(UpUrlLoaded, OnLoadError);
			}

			m_downResData = IU.resMgr.GetResData(downUrl);
			if (m_downResData != null) {
				m_downResData.AddResRefer();
				m_downResData.TryLoad(DownUrlLoaded, OnLoadError);
			}
		}

		protected virtual void UpUrlLoaded()
		{
			if (m_upResData == null)
				return;
			m_upTex = m_upResData.obj as Texture2D;

			RefreshCursor();
		}
		protected virtual void DownUrlLoaded()
		{
			if (m_downResData == null)
				return;
			m_downTex = m_downResData.obj as Texture2D;

			RefreshCursor();
		}
		protected virtual void OnLoadError()
		{
		}

		public virtual void RefreshCursor()
        {
            // Load callbacks of entries that are not the selected type also reach this method;
            // they return here without touching the cursor.
            if (typeID != CursorMgr.Instance.curTypeID)
                return;

            if (CursorMgr.Instance.isPointerDown)
                UnityEngine.Cursor.SetCursor(m_downTex, m_downHotpot, CursorMode.Auto);
            else
                UnityEngine.Cursor.SetCursor(m_upTex, m_upHotpot, CursorMode.Auto);
        }

	}
}
