/*
 * Extends a text element with a URichText renderer, sending its link clicks out as link events and
 * its inline sprites into a shared MDrawerGroup. Sprite quads are added under flags, and the flags
 * are remembered so that ClearAllDrawerData removes exactly this text's entries from the group.
 * Preferred layout sizes come from the URichText rather than from the base text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UI.UGUI;
using UI.UiEvent;
using UI.UIRes;

namespace UI.MUI
{
    public class MRichText : MText
    {
        [SerializeField]
        protected URichText m_uRichText;
        [SerializeField]
        protected MDrawerGroup m_mDrawerGroup;

        /// <summary>
        /// Distinct flags this text has sent to the drawer group; emptied by ClearAllDrawerData.
        /// </summary>
        protected List<object> m_drawerFlags = new List<object>();

        [SerializeField]
        protected MUIBase m_posRelativeUI = null;
        public MRichText()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.richtext;
        }
        protected override void OnAwake()
        {
            base.OnAwake();
            if (uRichText == null) uRichText = GetComponent<URichText>();
            // Gives the renderer a back-reference to this element; the uRichText setter does the
            // same whenever it is given a live object.
            if (m_uRichText != null) m_uRichText.mRichText = this;
        }

        public virtual URichText uRichText
        {
            get
            {
                return m_uRichText;
            }
            set
            {
                m_uRichText = value;
                if (m_uRichText) m_uRichText.mRichText = this;
            }
        }

        public virtual MDrawerGroup mDrawerGroup
        {
            get
            {
                return m_mDrawerGroup;
            }
            set
            {
                m_mDrawerGroup = value;
            }
        }

        public virtual MUIBase posRelativeUI
        {
            get
            {
                return m_posRelativeUI;
            }
            set
            {
                m_posRelativeUI = value;
            }
        }

        public virtual void OnURichTextLink(PointerEventData eventData, string linkID, string linkText)
        {
            DispatchEvent(GetEvtData<UiLinkEvtData>().SetEvtData(eventData, linkID, linkText));
        }

        public virtual Vector3 GetSpriteDrawerDis()
        {
            if (m_mDrawerGroup != null)
            {
                // Offset of this text from the drawer group. With posRelativeUI set, each one's
                // distance to that UI is computed and the two are subtracted; otherwise the local
                // positions are subtracted, so text at (100,50) and a group at (20,10) give
                // (80,40). Without a group the result is zero.
                if (m_posRelativeUI != null) return IU.screenMgr.CalcUiToParentDis(this, m_posRelativeUI) - IU.screenMgr.CalcUiToParentDis(m_mDrawerGroup, m_posRelativeUI);
                else return localPosition - m_mDrawerGroup.localPosition;
            }else return Vector3.zero;
        }

        public virtual void AddDrawerData(object drawerFlag, SpriteData sd, Vector2 pos1, Vector2 pos2, Vector2 pos3, Vector2 pos4)
        {
            if (m_mDrawerGroup == null) return;
            // A flag is recorded once even if it is used for several sprites, and a missing group
            // drops the call entirely.
            if (m_drawerFlags.IndexOf(drawerFlag) < 0) m_drawerFlags.Add(drawerFlag);
            m_mDrawerGroup.AddDrawerData(drawerFlag, this, sd, pos1, pos2, pos3, pos4);
        }

        public virtual void ClearAllDrawerData()
        {
            if (m_mDrawerGroup == null) return;
            for (int i = 0; i < m_drawerFlags.Count; i++) m_mDrawerGroup.ClearDrawerData(m_drawerFlags[i], this);
            m_drawerFlags.Clear();
        }

        public override float preferredWidth
        {
            get
            {
                return m_uRichText.preferredWidth;
            }
        }

        public override float preferredHeight
        {
            get
            {
                return m_uRichText.preferredHeight;
            }
        }

        public override void Release()
        {
            // The renderer is released first, then the base release runs.
            m_uRichText.Released();
            base.Release();
        }
    }
}
