/*
 * Draws an animated effect above a head. Each item advances its own frame animation and queues the
 * current frame's position offsets and UVs into an MDrawer, which is shared by every item whose
 * url resolves to the same bundle. Shared drawers live in the static m_Drawers map and are created
 * on demand by cloning the layout that holds the first drawer passed to DrawItem. DrawersStart and
 * DrawersEnd open and close all shared drawers for one frame, so items must be drawn between those
 * two calls.
 */
using UnityEngine;
using System.Collections.Generic;
using UI.MUI;
using UI.DynDraw;
using UI.UGUI.FAnimation;

namespace HeadInfo
{
    public class HeadDynEftDwItem : DynDwItemBase
    {
        protected MDrawer m_Drawer = null;
        protected MDrawer m_DrawerBase;
        /// <summary>
        /// Keyed by bundle url, not by item url; this class adds entries but never removes them.
        /// </summary>
        public static Dictionary<string, MDrawer> m_Drawers = new Dictionary<string, MDrawer>();
        

        protected FAniCtrl aniCtrl = new FAniCtrl(null);
        protected UnityEngine.Vector2[] posList = new UnityEngine.Vector2[4];
        

        public HeadDynEftDwItem()
        {
            
        }


        /// <summary>
        /// Clears the old drawer and drops the reference, so the next DrawItem looks up the drawer
        /// for the new url's bundle; the animation data is then reloaded for the new url.
        /// </summary>
        public override void SetItemUrl(string url)
        {
            if(m_Drawer != null)
            {
                m_Drawer.ClearData();
                m_Drawer.Repaint();
            }            
            m_Drawer = null;
            base.SetItemUrl(url);
            aniCtrl.fAniData = FAniData.TryGetFAniData(m_ItemUrl, false);
            aniCtrl.isCalcFTimeByNow = true;
        }

        public override void DrawItem(UI.MUI.MDrawer drawer, float x, float y)
        {
            // The position is stored before the visibility check, so a hidden item still tracks
            // the head.
            SetPos(x, y);
            if(!IsShow)
            {
                return;
            }

            if (aniCtrl.fAniData == null)
            { 
                aniCtrl.fAniData = FAniData.TryGetFAniData(m_ItemUrl, false);
            }

            // Playback restarts from frame 0 whenever it has stopped, so a finished animation is
            // replayed from the start.
            if (!aniCtrl.isPlay)
            {
                aniCtrl.frameIndex = 0;
                aniCtrl.loop = 0;
                aniCtrl.Play();
            }
            aniCtrl.DoUpdate();

            if (m_DrawerBase == null)
            {
                m_DrawerBase = drawer;
            }
            if (!string.IsNullOrEmpty(m_ItemUrl) && m_Drawer == null)
            {
                m_Drawer = TryGetDrawer(m_ItemUrl);
            }

            if (m_Drawer != null)
            {
                m_Drawer.AddItem(aniCtrl.GetCurFramePOffs(), aniCtrl.GetCurFrameUVs(), m_Pos);
            }
        }

       
        public static void DrawersStart()
        {
            foreach (KeyValuePair<string, MDrawer> kvp in m_Drawers)
            {
                kvp.Value.StartDraw();
            }
        }

        public static void DrawersEnd()
        {
            foreach (KeyValuePair<string, MDrawer> kvp in m_Drawers)
            {
                kvp.Value.EndDraw();
            }
        }

        protected MDrawer TryGetDrawer(string url)
        {
            if (string.IsNullOrEmpty(url)|| m_DrawerBase == null)
            {
                return null;
            }

            string bundleName = GIU.resMgr.GetBundleUrlByResUrl(url);

            // The out argument writes straight into m_Drawer. On a miss, the parent of the base
            // drawer is cloned under its own parent, and the drawer inside the clone takes the url
            // as its skin.
            if (!m_Drawers.TryGetValue(bundleName, out m_Drawer))
            {
                m_Drawer = m_DrawerBase.mParent.CloneUI(m_DrawerBase.mParent.mParent, null).GetComponentInChildren<MDrawer>();
                m_Drawer.uiSkin = url;
                m_Drawers.Add(bundleName, m_Drawer);
            }

            return m_Drawer;
        }

        public override void ResetData() 
        {
            base.ResetData();

        }

        public override void GiveUp()
        {
            aniCtrl = null;            
            posList = null;
            base.GiveUp();
        }
    }

}
