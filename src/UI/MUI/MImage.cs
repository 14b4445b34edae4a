/*
 * Wraps a Unity Image. The skin URL (imgUrl) resolves to a sprite on refresh, the sprite's outer
 * UV rectangle feeds the shader UV values, and the remaining properties forward to the Image. Skin
 * and UV work go through uTargetImage, while the pass-through properties use uImage, so an
 * override of uTargetImage changes only the skin and UV work. Bool and enum settings also have
 * string and int forms.
 */
using System;
using UI.UGUI;
using UI.UIRes;
using UnityEngine;
using UnityEngine.UI;
namespace UI.MUI
{
    public class MImage : MUIGraphicBase
    {
        [SerializeField]
        protected Image m_uImage;//image组件
        public MImage()
        {
            m_uiType = (int)UiTypeEnmu.image;
        }
        protected override void OnAwake()
        {
            base.OnAwake();
            // Falls back to an Image on the same object when none is serialized.
            if (m_uImage == null)
                m_uImage = GetComponent<Image>();
        }
        protected override bool needRegisterQuickFind()
        {
            // Any image that receives raycasts is registered for quick lookup, even when the base
            // would not register it.
            return base.needRegisterQuickFind() || raycastTarget;
        }
        public virtual Image uImage
        {
            get
            {
                return m_uImage;
            }
            set
            {
                m_uImage = value;
            }
        }
        public virtual Image uTargetImage
        {
            get { return uImage; }
            set { uImage = value; }
        }
        /// <summary>
        /// Gets or sets the URL of the image.
        /// </summary>
        /// <value>The URL of the image.</value>
        public virtual string imgUrl
        {
            get
            {
                return uiSkin;
            }
            set
            {
                uiSkin = value;
            }
        }
        protected override void RefreshShowSkinResData()
        {
            // Assigns whatever GetSkinImage returns, so an unresolved skin that yields null clears
            // the sprite.
            uTargetImage.sprite = GetSkinImage();
        }
        protected override void CalcShaderMatUV()
        {
            // Without a sprite the UV bounds are all zero; otherwise they are the sprite's outer
            // UVs in its texture as (min x, min y, max x, max y).
            if (uTargetImage.sprite == null)
                uvMinMax=Vector4.zero;
            else
                uvMinMax = UnityEngine.Sprites.DataUtility.GetOuterUV(uTargetImage.sprite);//计算贴图UV坐标
        }
        public virtual Sprite sprite
        {
            get { return uImage.sprite; }
            set { uImage.sprite = value; }
        }
        public virtual Image.Type imageType
        {
            get { return uImage.type; }
            set { uImage.type = value; }
        }
        public virtual int imageTypeNum
        {
            // These are plain enum casts, so an int outside the Image.Type values is stored
            // unchecked; fillMethodNum below works the same way.
            get { return (int)imageType; }
            set { imageType = (Image.Type)value; }
        }
        public virtual bool preserveAspect
        {
            get { return uImage.preserveAspect; }
            set { uImage.preserveAspect = value; }
        }
        public virtual string preserveAspectStr
        {
            get
            {
                // The string forms use the same ConvertBoolToStr/ConvertStrToBool pair as every
                // other Str property here.
                return ConvertBoolToStr(uImage.preserveAspect);
            }
            set
            {
                uImage.preserveAspect = ConvertStrToBool(value);
            }
        }
        public virtual bool fillCenter
        {
            get { return uImage.fillCenter; }
            set { uImage.fillCenter = value; }
        }
        public virtual string fillCenterStr
        {
            get
            {
                return ConvertBoolToStr(uImage.fillCenter);
            }
            set
            {
                uImage.fillCenter = ConvertStrToBool(value);
            }
        }
        public virtual Image.FillMethod fillMethod
        {
            get { return uImage.fillMethod; }
            set { uImage.fillMethod = value; }
        }
        public virtual int fillMethodNum
        {
            get { return (int)uImage.fillMethod; }
            set { uImage.fillMethod = (Image.FillMethod)value; }
        }
        public virtual int fillOrigin
        {
            get { return uImage.fillOrigin; }
            set { uImage.fillOrigin = value; }
        }
        public virtual float fillAmount
        {
            get { return uImage.fillAmount; }
            set { uImage.fillAmount = value; }
        }
        public virtual bool fillClockwise
        {
            get { return uImage.fillClockwise; }
            set { uImage.fillClockwise = value; }
        }
        public virtual string fillClockwiseStr
        {
            get
            {
                return ConvertBoolToStr(uImage.fillClockwise);
            }
            set
            {
                uImage.fillClockwise = ConvertStrToBool(value);
            }
        }
    }
}
