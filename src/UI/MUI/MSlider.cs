/*
 * Wraps a Slider as a selectable element that forwards value changes as ValueChange events while
 * enabled and spreads one skin over three child images. RefreshSkin gives the handle the slider's
 * own skin. The background and fill get urls that GetUrlByUiSkin derives with the "_bg" and
 * "_fill" flags. The handle, fill and background are found by walking from known images to their
 * parents, or from the first child, and the Slider's settings pass through as properties.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.UiEvent;

namespace UI.MUI
{
    public class MSlider : MSelectable
    {
        /// <summary>
        /// Flags turned into skin urls for the background and fill images in RefreshSkin.
        /// </summary>
        public static string State_Url_Flag_SliderBg = "_bg";
        public static string State_Url_Flag_SliderFill = "_fill";
        public static string SliderUiCfgTag = "sliderCfgs";
        [SerializeField]
        protected Slider m_uSlider;

        public MSlider()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.slider;
            m_uiCfgTag = SliderUiCfgTag;
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            if (m_uSlider == null) m_uSlider = GetComponent<Slider>();
        }
        protected override void OnEnable()
        {

            base.OnEnable();
            // The listener is added on enable and removed on disable, so changes are forwarded
            // only while enabled and toggling never stacks duplicate listeners; this is skipped
            // when no Slider was found.
            if (m_uSlider) m_uSlider.onValueChanged.AddListener(OnValueChanged);
        }
        protected override void OnDisable()
        {
            base.OnDisable();
            if (m_uSlider) m_uSlider.onValueChanged.RemoveListener(OnValueChanged);
        }
        private void OnValueChanged(float value)
        {
            // Dispatched with the new slider value.
            DispatchEvent(UiEvtEnum.ValueChange, value, false); 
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

        public Slider uSlider
        {
            get
            {
                return m_uSlider;
            }
            set
            {
                m_uSlider = value;
            }
        }



        /// <summary>
        /// The first child is taken as the background, but only when there are at least two
        /// children; assignments are ignored.
        /// </summary>
        public virtual MImage mBackground
        {
            get
            {
                if (transform.childCount > 1 && transform.GetChild(0) != null)
                    return transform.GetChild(0).GetComponent<MImage>();
                else
                    return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Parent of the fill image if it carries an MRect; assignments are ignored.
        /// </summary>
        public virtual MRect mFillArea
        {
            get
            {
                MImage img = mFillImage;
                if (img != null && img.transform.parent != null) return img.transform.parent.GetComponent<MRect>();
                else return null;
            }
            set
            {

            }
        }

        public virtual MImage mFillImage
        {
            get
            {
                // Found through the Slider's fillRect, and null when either one is missing.
                if (uSlider != null && uSlider.fillRect != null) return uSlider.fillRect.GetComponent<MImage>();
                else return null;
            }
            set
            {

            }
        }



        public virtual MRect mHandleArea//m_uSlider.handleArea 的bug 会返回child(0) 如果child(0) 不是handlearea 会报null
        {
            get
            {
                // Same parent walk as mFillArea, starting from the handle image.
                MImage img = mHandleImage;
                if (img != null && img.transform.parent != null) return img.transform.parent.GetComponent<MRect>();
                else return null;
            }
        }

        /// <summary>
        /// The handle image is the selectable's target image if it has an MImage; assignments are
        /// ignored.
        /// </summary>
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

            }
        }

        public override void RefreshSkin()
        {
            base.RefreshSkin();
            MImage img = mHandleImage;
            // The handle shares the slider's skin, while the background and fill get urls that
            // GetUrlByUiSkin derives from it with the _bg and _fill flags.
            if (img != null) img.uiSkin = uiSkin;
            img = mBackground;
            if (img != null) img.uiSkin = GetUrlByUiSkin(State_Url_Flag_SliderBg);
            img = mFillImage;
            if (img != null) img.uiSkin = GetUrlByUiSkin(State_Url_Flag_SliderFill);
        }

        public virtual Slider.Direction direction
        {
            get
            {
                // Goes through uSlider rather than the field, which returns the same object.
                return uSlider.direction;
            }
            set
            {
                uSlider.direction = value;
            }
        }

        public virtual int directionNum
        {
            get
            {
                return (int)direction;
            }
            set
            {
                direction = (Slider.Direction)value;
            }
        }

        public virtual float minValue
        {
            get
            {
                return m_uSlider.minValue;
            }
            set
            {
                m_uSlider.minValue = value;
            }
        }

        public virtual float maxValue
        {
            get
            {
                return m_uSlider.maxValue;
            }
            set
            {
                m_uSlider.maxValue = value;
            }
        }

        /// <summary>
        /// With wholeNumbers set, the Slider rounds its value to integers.
        /// </summary>
        public virtual bool wholeNumbers
        {
            get
            {
                return m_uSlider.wholeNumbers;
            }
            set
            {
                m_uSlider.wholeNumbers = value;
            }
        }

        public virtual string wholeNumbersStr
        {
            get
            {
                return ConvertBoolToStr(m_uSlider.wholeNumbers);
            }
            set
            {
                m_uSlider.wholeNumbers = ConvertStrToBool(value);
            }
        }

        /// <summary>
        /// Assigning goes through the Slider, which clamps to minValue..maxValue and raises
        /// onValueChanged when the value changes, so a ValueChange event follows while the element
        /// is enabled.
        /// </summary>
        public virtual float value
        {
            get
            {
                return m_uSlider.value;
            }
            set
            {
                m_uSlider.value = value;
            }
        }
    }
}
