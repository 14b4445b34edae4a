/*
 * Draws a marker for one scene object on one or more map views, keeping one image item per
 * map-draw ID. Instances come from a static pool, and Added clears the item map when an instance
 * is reused; SetResData supplies the image url. DrawItem creates the item for an ID on first use
 * through the given MapDrawCtrl and places it at that control's map coordinate for the owner's
 * world x and z. Removed hands each item back to the control registered for its ID, then
 * unregisters from MapDrawMgr and returns to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Logic.Component;
using UI.MUI;
using UI.DynDraw;
using UI.UIRes;

namespace MapDraw
{ 
    public class MapDrawComp : ComponentBase
    {
        public static string CompName = "MapDraw";
        static SimpleObjectPoll<MapDrawComp> s_pool;

        protected Dictionary<int, DynItemBase> m_itemDatas;
        protected ResData m_resData;

        public MapDrawComp()
        {
            
        }

        public static MapDrawComp GetNewComp()
        {
            if (s_pool == null)
			    s_pool = new SimpleObjectPoll<MapDrawComp> ();
		    return s_pool.GetNode ();
        }

        public static void Recovery(ComponentBase comp)
        {
            if (s_pool != null)
                s_pool.RecoverNode(comp as MapDrawComp);
        }

        public static void Clear()
        {
            if (s_pool != null)
                s_pool.Clear();
        }

        public override void Added()
        {
            if(m_itemDatas == null)
            {
                m_itemDatas = new Dictionary<int, DynItemBase>();
            }
            m_itemDatas.Clear();
        }

        public void SetShow(bool isShow)
        {
            if(m_itemDatas == null || m_itemDatas.Count<=0)
            {
                return;
            }
            
            foreach(KeyValuePair<int, DynItemBase> kvp in m_itemDatas)
            {
                kvp.Value.IsShow = isShow;
            }
        }

        public virtual void SetResData(ResData rd)
        {
            m_resData = rd;
        }

        public override void Update()
        {
        }

        /// <summary>
        /// m_itemDatas must already exist, so Added has to run first.
        /// </summary>
        public void DrawItem(int mapDrawID,MapDrawCtrl ctrl,MDrawer drawer, UI.MUI.MCanvas mc)
        {
            if (Owner == null || ctrl == null)
            {
                return;
            }

            DynItemBase item = null;
            m_itemDatas.TryGetValue(mapDrawID, out item);
            // tV2 is a shared static vector; Vector2 is a struct, so vec2 is a copy holding the
            // (10000, 10000) default. Without res data no item is created or moved, and an item
            // created earlier is drawn at that default.
            UI.UIUtil.tV2.Set(10000, 10000);
            UnityEngine.Vector2 vec2 = UI.UIUtil.tV2;
            if(m_resData!=null)
            {
                if(item == null)
                {
                    item = ctrl.CreateImgItem(m_resData.resUrl);
                    m_itemDatas[mapDrawID] = item;
                }
                // Only the x and z of the world position are passed, so height has no effect on
                // the map coordinate.
                UnityEngine.Vector3 pos = (Owner as SceneObject).GetPosition();
                vec2 = ctrl.CalcDrawCoordinate(pos.x, pos.z);
            }
            
            if(item!=null)
            {
                item.DrawItem(drawer, vec2.x, vec2.y);
            }
        }

        public override void Removed()
        {
            if(m_itemDatas != null && m_itemDatas.Count >0)
            {
                foreach(KeyValuePair<int, DynItemBase> kvp in m_itemDatas)
                {
                    CoreSingleton<MapDrawMgr>.Instance.GetCtrl(kvp.Key).RecoveDynDrawItem(kvp.Value);
                }
                m_itemDatas.Clear();
            }

            CoreSingleton<MapDrawMgr>.Instance.RemoveCom(this);
            Recovery(this);
        }
    }

}
