/*
 * Wraps a RawImage so that a skin resource drives its texture and its UV rectangle can be set one
 * component at a time. On a skin refresh, a Sprite contributes its texture and a Texture2D is used
 * directly. Any other loaded object falls back to GetMainTexture, and an absent skin clears the
 * texture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


namespace UI.MUI
{
    public class MRawImage : MUIGraphicBase
    {
        [SerializeField]
        protected RawImage m_uRawImage = null;
        public MRawImage()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.rawimage;
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            // Keeps a RawImage assigned in the inspector; otherwise takes the one on the same
            // object.
            if (m_uRawImage == null) m_uRawImage = GetComponent<RawImage>();
        }

        public virtual RawImage uRawImage
        {
            get
            {
                return m_uRawImage;
            }
            set
            {
                m_uRawImage = value;
            }
        }

        protected override void RefreshShowSkinResData()
        {
            UnityEngine.Object obj = this.GetSkinResObj<UnityEngine.Object>();
            Texture2D t = null;
            if (obj != null)
            {
                if (obj is Sprite) t = (obj as Sprite).texture;
                else if (obj is Texture2D) t = obj as Texture2D;
                // Reached only when a skin object exists, and this also covers a Sprite whose
                // texture is null.
                if (t == null) t = GetMainTexture();
            }
            texture = t;
        }

        public virtual Sprite GetSprite()
        {
            // Only sprite skin data yields a sprite; any other kind of data, or none, gives null.
            if (m_skinResData != null && m_skinResData is UIRes.SpriteData) return (m_skinResData as UIRes.SpriteData).sprite;
            return null;
        }

        /// <summary>
        /// Reading returns the bundle name, while writing turns the value into a dynamic texture
        /// url through the resource manager and applies that url as the skin.
        /// </summary>
        public virtual string textureUrl
        {
            get
            {
                return uiBundleName;
            }
            set
            {
                uiSkin = IU.resMgr.GetBundleTextureDynUrl(value);
            }
        }

        public virtual Texture texture
        {
            get
            {
                return m_uRawImage.texture;
            }
            set
            {
                m_uRawImage.texture = value;
            }
        }

        public virtual Rect uvRect
        {
            get
            {
                return m_uRawImage.uvRect;
            }
            set
            {
                m_uRawImage.uvRect = value;
            }
        }

        public virtual float uvRectX
        {
            get
            {
                return uvRect.x;
            }
            set
            {
                // Rect is a struct, so one field can't be set through uvRect directly. The other
                // three are read from the current rect and the whole rect is written back; for
                // example, uvRect (0,0,1,1) with uvRectX = 0.5 gives (0.5,0,1,1).
                s_rect.Set(value, uvRect.y, uvRect.width, uvRect.height);
                uvRect = s_rect;
            }
        }

        public virtual float uvRectY
        {
            get
            {
                return uvRect.y;
            }
            set
            {
                s_rect.Set(uvRect.x, value, uvRect.width, uvRect.height);
                uvRect = s_rect;
            }
        }

        public virtual float uvRectW
        {
            get
            {
                return uvRect.width;
            }
            set
            {
                s_rect.Set(uvRect.x, uvRect.y, value, uvRect.height);
                uvRect = s_rect;
            }
        }

        public virtual float uvRectH
        {
            get
            {
                return uvRect.height;
            }
            set
            {
                s_rect.Set(uvRect.x, uvRect.y, uvRect.width, value);
                uvRect = s_rect;
            }
        }
    }
}
