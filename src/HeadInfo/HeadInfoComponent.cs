/*
 * Keeps the head-display items of one scene object in a string-keyed map and draws them each frame
 * at the object's head. Instances come from a static pool, and Added resets the map whenever an
 * instance is reused. The Add methods create items through HeadItemBase only for keys not yet
 * present. DrawerHeadItem projects the owner's head position into the given canvas and draws every
 * item at that same point. Removed returns the items to HeadItemBase's pool, unregisters from
 * HeadInfoManager and puts the component back in its pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Logic.Component;
using UI.MUI;
using UI.DynDraw;

namespace HeadInfo
{
    public class HeadInfoComponent : ComponentBase
    {
        public static string CompName = "HeadInfo";
        /// <summary>
        /// Created lazily by the first GetNewComp call; Recovery and Clear do nothing before that.
        /// </summary>
        static SimpleObjectPoll<HeadInfoComponent> s_pool;
        protected Dictionary<string, DynItemBase> m_itemDatas;

        public HeadInfoComponent()
        {
            
        }

        public static HeadInfoComponent GetNewComp()
        {
            if (s_pool == null)
			    s_pool = new SimpleObjectPoll<HeadInfoComponent> ();
		    return s_pool.GetNode ();
        }

        public static void Recovery(ComponentBase comp)
        {
            if (s_pool != null)
                s_pool.RecoverNode(comp as HeadInfoComponent);
        }

        public static void Clear()
        {
            if (s_pool != null)
                s_pool.Clear();
        }

        /// <summary>
        /// The map is reused across pooled lifetimes, so it is cleared rather than reallocated.
        /// </summary>
        public override void Added()
        {
            if(m_itemDatas == null)
            {
                m_itemDatas = new Dictionary<string, DynItemBase>();
            }
            m_itemDatas.Clear();
        }

        public void SetShow(bool isShow)
        {
            if(m_itemDatas == null || m_itemDatas.Count<=0)
            {
                return;
            }
            
            foreach(KeyValuePair<string, DynItemBase> kvp in m_itemDatas)
            {
                kvp.Value.IsShow = isShow;
            }
        }

        protected virtual DynItemBase GetItem(string key)
        {
            DynItemBase item = null;
            m_itemDatas.TryGetValue(key, out item);
            return item;
        }

        /// <summary>
        /// An existing key wins: the stored item is returned unchanged and both value and T are
        /// ignored. For example, AddText on a key already used by AddImage returns the image item.
        /// </summary>
        protected virtual DynItemBase AddItem<T>(string key, string value) where T:DynItemBase,new()
        {
            DynItemBase item = GetItem(key);
            if(item == null)
            {
                item = HeadItemBase.CreateHeadItem<T>(value);
                m_itemDatas.Add(key, item);
            }
            return item;
        }

        public DynItemBase AddText(string key, string text)
        {
            return AddItem<DynTxtUiItem>(key, text);
        }

        public DynItemBase AddImage(string key, string imgUrl)
        {
            return AddItem<DynImgUiItem>(key, imgUrl);
        }

        public DynItemBase AddImage9P(string key, string imgUrl)
        {
            return AddItem<DynImg9PUiItem>(key, imgUrl);
        }

        public virtual DynItemBase AddEffect(string key, string effectUrl)
        {
            return AddItem<HeadDynEftDwItem>(key, effectUrl);
        }

        public override void Update()
        {
        }

        public void DrawerHeadItem(MDrawer drawer, UI.MUI.MCanvas mc)
        {
            if (Owner == null || m_itemDatas == null || m_itemDatas.Count <= 0)
            {
                return;
            }

            // Owner must be a SceneObject, because the cast result is dereferenced without a null
            // check.
            UnityEngine.Vector2 vec2 = GIU.screenMgr.CalcScenePointToUIPos((Owner as SceneObject).GetHeadPosition(true), mc, null);

            foreach (KeyValuePair<string, DynItemBase> kvp in m_itemDatas)
            {
                kvp.Value.DrawItem(drawer, vec2.x, vec2.y);
            }
        }

        public override void Removed()
        {
            // Items are recycled and the map is emptied before the component goes back to the
            // pool.
            if(m_itemDatas != null && m_itemDatas.Count >0)
            {
                foreach(KeyValuePair<string, DynItemBase> kvp in m_itemDatas)
                {
                    HeadItemBase.RecycleHeadItem(kvp.Value);
                }
                m_itemDatas.Clear();
            }

            // Takes this component out of the manager's draw list, so LateUpdate stops drawing it.
            CoreSingleton<HeadInfoManager>.Instance.RemoveCom(this);
            Recovery(this);
        }
    }

}
