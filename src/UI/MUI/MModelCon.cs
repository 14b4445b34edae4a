/*
 * Shows a 3D model inside the UI by rendering it with a dedicated camera into a RenderTexture that
 * this raw image displays. Awake sizes the texture to the element's rect and points the camera at
 * it. OnAwake finds a child camera when none is serialized, and SetModel parents a model under
 * that camera. Each setter for the model's local position, rotation and scale stores the value and
 * applies it when a model is set. Values set before a model exists are applied when SetModel runs.
 */
using UnityEngine;

namespace UI.MUI
{
    /// <summary>
    /// Shows a 3D model through its own camera, which renders into a texture sized to this element.
    /// </summary>
    public class MModelCon : MRawImage
    {
        /// <summary>
        /// Created and replaced by TryRefreshRenderTexture. A texture assigned through
        /// renderTexture is also released there if its size does not match the rect.
        /// </summary>
        protected RenderTexture m_renderTexture = null;

        /// <summary>
        /// The methods that use the camera do not check it for null, so it must be serialized or
        /// found in OnAwake before any of them runs.
        /// </summary>
        [SerializeField]
        protected MCamera m_renderMCamera = null;

        /// <summary>
        /// Only referenced. Calling SetModel with another object or with null drops this reference
        /// but leaves the old model parented under the camera.
        /// </summary>
        protected GameObject m_model = null;

        /// <summary>
        /// A local offset from the camera. The default z of 8 puts the model in front of it,
        /// because a Unity camera looks along its local +z.
        /// </summary>
        [SerializeField]
        protected Vector3 m_modelPos = new Vector3(0, 0, 8);
        /// <summary>
        /// Serialized as raw quaternion components.
        /// </summary>
        [SerializeField]
        protected Quaternion m_modelRotation = new Quaternion(0, 180, 0, 0);
        [SerializeField]
        protected Vector3 m_modelLocalScale = Vector3.one;

        public MModelCon()
        {
            m_uiType = (int)UiTypeEnmu.mmodelcon;
            m_canBeQuickFound = true;
        }

        /// <summary>
        /// The texture is built in Awake after the base runs. mRenderCamera must already be set,
        /// because it is dereferenced there.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            TryRefreshRenderTexture();
        }

        /// <summary>
        /// Children are searched only when nothing is serialized. GetComponentInChildren also
        /// checks this object itself and skips inactive children.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();

            if (m_renderMCamera == null) m_renderMCamera = GetComponentInChildren<MCamera>();
        }

        /// <summary>
        /// Replacing the camera does not move the texture or the model onto it.
        /// TryRefreshRenderTexture and SetModel must be called again.
        /// </summary>
        public virtual MCamera mRenderCamera
        {
            get
            {
                return m_renderMCamera;
            }
            set
            {
                m_renderMCamera = value;
            }
        }

        /// <summary>
        /// The setter only stores the texture. It reaches the image and the camera on the next
        /// TryRefreshRenderTexture.
        /// </summary>
        public virtual RenderTexture renderTexture
        {
            get
            {
                return m_renderTexture;
            }
            set
            {
                m_renderTexture = value;
            }
        }

        protected override void RefreshShowSkinResData()
        {
            //do nothing.
        }

        /// <summary>
        /// The texture is rebuilt only when its size differs from the rect. The old texture is
        /// released before it is replaced, so its GPU memory is not held twice.
        /// </summary>
        public virtual void TryRefreshRenderTexture()
        {
            if (m_renderTexture != null && (m_renderTexture.width != rect.width || m_renderTexture.height != rect.height))
            {
                m_renderTexture.Release();
                m_renderTexture = null;
            }

            if ( m_renderTexture == null)
                m_renderTexture = new RenderTexture(Mathf.CeilToInt(rect.width), Mathf.CeilToInt(rect.height), 1);
            // The image and the camera are both set even when the texture is kept, so a camera
            // swapped in through mRenderCamera picks it up here.
            texture = m_renderTexture;
            mRenderCamera.targetTexture = m_renderTexture;
        }

        /// <summary>
        /// Position and rotation are world values, while scale is local. Rotation is given in Euler
        /// degrees. The model follows the camera, since it is parented to it.
        /// </summary>
        public virtual void SetRenderCameraState(Vector3 position, Vector3 rotation, Vector3 scale)
        {
            mRenderCamera.transform.position = position;
            mRenderCamera.transform.eulerAngles = rotation;
            mRenderCamera.transform.localScale = scale;
        }

        /// <summary>
        /// The model is parented to the camera, so the stored position, rotation and scale are then
        /// applied relative to it. The self-assignments push the stored values onto the new model.
        /// </summary>
        public virtual void SetModel(GameObject m)
        {
            m_model = m;
            if(m_model != null)
                m_model.transform.SetParent(mRenderCamera.transform);
            modelPos = modelPos;
            modelRotation = modelRotation;
            modelLocalScale = modelLocalScale;
        }

        public virtual Vector3 modelPos
        {
            get
            {
                return m_modelPos;
            }
            set
            {
                m_modelPos = value;
                if (m_model != null)
                    m_model.transform.localPosition = m_modelPos;
            }
        }
        /// <summary>
        /// Each component setter rebuilds the whole vector in s_v3 and goes through modelPos, so
        /// the model is updated in the same way.
        /// </summary>
        public virtual float modelPosX
        {
            get
            {
                return modelPos.x;
            }
            set
            {
                s_v3.Set(value, modelPos.y, modelPos.z);
                modelPos = s_v3;
            }
        }
        public virtual float modelPosY
        {
            get
            {
                return modelPos.y;
            }
            set
            {
                s_v3.Set(modelPos.x, value, modelPos.z);
                modelPos = s_v3;
            }
        }
        public virtual float modelPosZ
        {
            get
            {
                return modelPos.z;
            }
            set
            {
                s_v3.Set(modelPos.x, modelPos.y, value);
                modelPos = s_v3;
            }
        }

        /// <summary>
        /// Applied as localRotation, so the rotation is relative to the camera.
        /// </summary>
        public virtual Quaternion modelRotation
        {
            get
            {
                return m_modelRotation;
            }
            set
            {
                m_modelRotation = value;
                if (m_model != null)
                    m_model.transform.localRotation = m_modelRotation;
            }
        }
        public virtual float modelRotationX
        {
            get
            {
                return modelRotation.x;
            }
            set
            {
                // The components are set directly, with no normalising, so the caller must keep
                // the quaternion valid.
                s_qt.Set(value, modelRotation.y, modelRotation.z, modelRotation.w);
                modelRotation = s_qt;
            }
        }
        public virtual float modelRotationY
        {
            get
            {
                return modelRotation.y;
            }
            set
            {
                s_qt.Set(modelRotation.x, value, modelRotation.z, modelRotation.w);
                modelRotation = s_qt;
            }
        }
        public virtual float modelRotationZ
        {
            get
            {
                return modelRotation.z;
            }
            set
            {
                s_qt.Set(modelRotation.x, modelRotation.y, value, modelRotation.w);
                modelRotation = s_qt;
            }
        }
        public virtual float modelRotationW
        {
            get
            {
                return modelRotation.w;
            }
            set
            {
                s_qt.Set(modelRotation.x, modelRotation.y, modelRotation.z, value);
                modelRotation = s_qt;
            }
        }

        /// <summary>
        /// Applied as localScale, which combines with the camera's own scale set in
        /// SetRenderCameraState.
        /// </summary>
        public virtual Vector3 modelLocalScale
        {
            get
            {
                return m_modelLocalScale;
            }
            set
            {
                m_modelLocalScale = value;
                if (m_model != null)
                    m_model.transform.localScale = m_modelLocalScale;
            }
        }
        public virtual float modelLocalScaleX
        {
            get
            {
                return modelLocalScale.x;
            }
            set
            {
                s_v3.Set(value, modelLocalScale.y, modelLocalScale.z);
                modelLocalScale = s_v3;
            }
        }
        public virtual float modelLocalScaleY
        {
            get
            {
                return modelLocalScale.y;
            }
            set
            {
                s_v3.Set(modelLocalScale.x, value, modelLocalScale.z);
                modelLocalScale = s_v3;
            }
        }
        public virtual float modelLocalScaleZ
        {
            get
            {
                return modelLocalScale.z;
            }
            set
            {
                s_v3.Set(modelLocalScale.x, modelLocalScale.y, value);
                modelLocalScale = s_v3;
            }
        }

        /// <summary>
        /// Passes straight through to the camera. The model is only rendered if its layer is
        /// included in this mask.
        /// </summary>
        public virtual int cameraCullingMask
        {
            get
            {
                return mRenderCamera.cullingMask;
            }
            set
            {
                mRenderCamera.cullingMask = value;
            }
        }
    }
}
