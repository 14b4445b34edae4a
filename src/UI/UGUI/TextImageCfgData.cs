/*
 * Configuration records for inline images or animations, kept in a static registry keyed by id.
 * UiCfgMgr fills the registry from emoji XML, and lookups go through GetTextImageCfgData. The
 * sprite and the animation URL are derived lazily from the stored strings and cached once
 * obtained.
 */
using System.Collections.Generic;
using UI.UIRes;
using UI.UGUI;
using UnityEngine;

namespace UI.UGUI
{
    public class TextImageCfgData
    {
        static protected Dictionary<string, TextImageCfgData> m_txtImgCfgDatas = new Dictionary<string, TextImageCfgData>();
        /// <summary>
        /// Ignores null, records with an empty id, and repeated ids, so the first record registered
        /// under an id wins.
        /// </summary>
        public static void AddTextImageCfgData(TextImageCfgData d)
        {
            if (d == null || string.IsNullOrEmpty(d.id))
                return;
            if (m_txtImgCfgDatas.ContainsKey(d.id))
                return;
            m_txtImgCfgDatas.Add(d.id, d);
        }

        public static void ClearAllTextImageCfgDatas()
        {
            m_txtImgCfgDatas.Clear();
        }

        public static TextImageCfgData GetTextImageCfgData(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            TextImageCfgData d = null;
            m_txtImgCfgDatas.TryGetValue(id, out d);
            return d;
        }

        protected string m_id = null;
        public virtual string id { get { return m_id; } set { m_id = value; } }
        public virtual bool isAnimation { get { return !string.IsNullOrEmpty(m_aniName); } }

        protected string m_textureUrl = null;
        public virtual string textureUrl { get { return m_textureUrl; } set { m_textureUrl = value; } }

        protected string m_imgName = null;
        public virtual string imgName { get { return m_imgName; } set { m_imgName = value; } }

        protected SpriteData m_spriteData = null;
        public virtual SpriteData spriteData
        {
            get
            {
                // Loads only while nothing is cached and both parts are set, using textureUrl and
                // imgName joined with no separator, so "atlas/" and "smile" give "atlas/smile". A
                // failed lookup, or a result that is not a SpriteData, leaves the cache null, so
                // the next get tries again.
                if(m_spriteData==null&& !string.IsNullOrEmpty(m_textureUrl)&&!string.IsNullOrEmpty(m_imgName))
                    m_spriteData = IU.resMgr.GetResData(textureUrl+imgName) as SpriteData;
                return m_spriteData;
            }
            set
            {
                m_spriteData = value;
            }
        }

        protected string m_aniName = null;
        public virtual string aniName { get { return m_aniName; } set { m_aniName = value; } }

        protected string m_aniUrl = null;
        public virtual string aniUrl
        {
            get
            {
                // Built from textureUrl plus aniName only while no value is stored; once computed
                // it is cached, so later changes to textureUrl or aniName show up only after
                // aniUrl is cleared.
                if (string.IsNullOrEmpty(m_aniUrl) && isAnimation)
                    m_aniUrl = textureUrl + aniName;
                return m_aniUrl;
            }
            set { m_aniUrl = value; }
        }

        protected int m_size = 0;
        public virtual int size { get { return m_size; } set { m_size = value; } }

        protected int m_width = 0;
        public virtual int width { get { return m_width; } set { m_width = value; } }

        protected Vector3 m_offPos = Vector3.zero;
        public virtual Vector3 offPos { get { return m_offPos; } set { m_offPos = value; } }

        /// <summary>
        /// Set mutates the m_offPos field in place, changing one component and keeping the other
        /// two.
        /// </summary>
        public virtual float offX { get { return m_offPos.x; } set { m_offPos.Set(value, m_offPos.y, m_offPos.z); } }
        public virtual float offY { get { return m_offPos.y; } set { m_offPos.Set(m_offPos.x, value, m_offPos.z); } }
    }
}
