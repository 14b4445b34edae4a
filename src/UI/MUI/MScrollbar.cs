/*
 * Wraps a Scrollbar as a selectable element whose skin drives two images. The handle image, found
 * through the target image, gets the same skin, and the Image on this object gets the skin's
 * background image by the "_bg" flag. It reports no text element and exposes the handle's parent
 * as the sliding area. The Scrollbar's direction, value, size and steps pass through as
 * properties.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.MUI
{
    public class MScrollbar : MSelectable
    {
        /// <summary>
        /// Suffix passed to GetSkinImage to pick the background image from the skin.
        /// </summary>
        public static string State_Url_Flag_ScrollbarBg = "_bg";
        public static string ScrollbarUiCfgTag = "scrollbarCfgs";
        [SerializeField]
        protected Scrollbar m_uScrollbar;

        public MScrollbar()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.scrollbar;
            m_uiCfgTag = ScrollbarUiCfgTag;
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            if (m_uScrollbar == null) m_uScrollbar = GetComponent<Scrollbar>();
        }

        /// <summary>
        /// Always reads as null, while writes still go to the base property.
        /// </summary>
        public override MText mText
        {
            get
            {
                return null;
            }
            set
            {
                base.mText = value;
            }
        }

        public virtual Scrollbar uScrollbar
        {
            get
            {
                return m_uScrollbar;

            }
            set
            {
                m_uScrollbar = value;
            }
        }

        /// <summary>
        /// Image on the scrollbar's own object; assignments are ignored.
        /// </summary>
        public virtual Image uBackGrand
        {
            get
            {
                return GetComponent<Image>();
            }
            set
            {

            }
        }

        /// <summary>
        /// Parent of the handle image if it carries an MRect, and null when there is no handle or
        /// no parent.
        /// </summary>
        public virtual MRect mSlidingArea
        {
            get
            {
                MImage img = mHandleImage;
                if (img != null && img.transform.parent != null) return img.transform.parent.GetComponent<MRect>();
                else return null;
            }
        }

        public virtual MImage mHandleImage
        {
            get
            {
                if (uTargetImage != null)
                    return uTargetImage.GetComponent<MImage>();
                else
                    return null;
            }
            set
            {
               //ignore
            }
        }

        public override void RefreshSkin()
        {
            base.RefreshSkin();
            MImage img = mHandleImage;
            // The handle takes the scrollbar's own skin unchanged.
            if (img != null) img.uiSkin = uiSkin;
        }

        protected override void RefreshShowSkinResData()
        {
            base.RefreshShowSkinResData();
            Image uBackGrand = this.uBackGrand;
            // After the base refresh, the background sprite comes from the skin under the _bg
            // flag.
            if (uBackGrand != null) uBackGrand.sprite = GetSkinImage(State_Url_Flag_ScrollbarBg);
        }

        public virtual Scrollbar.Direction direction
        {
            get
            {
                return m_uScrollbar.direction;
            }
            set
            {
                m_uScrollbar.direction = value;
            }
        }

        /// <summary>
        /// Int form of the direction, cast straight to Scrollbar.Direction.
        /// </summary>
        public virtual int directionNum
        {
            get
            {
                return (int)direction;
            }
            set
            {
                direction = (Scrollbar.Direction)value;
            }
        }

        public virtual float value
        {
            get
            {
                return m_uScrollbar.value;
            }
            set
            {
                m_uScrollbar.value = value;
            }
        }
        /// <summary>
        /// Maps to Scrollbar.size, the handle's share of the track.
        /// </summary>
        public virtual float handleSize
        {
            get
            {
                return m_uScrollbar.size;
            }
            set
            {
                m_uScrollbar.size = value;
            }
        }

        public virtual int numberOfSteps
        {
            get
            {
                return m_uScrollbar.numberOfSteps;
            }
            set
            {
                m_uScrollbar.numberOfSteps = value;
            }
        }

    }
}
