/*
 * Base behaviour for every UI control. Awake runs the subclass hook OnAwake before it flags the
 * control as awake. Release runs at most once, whether through Dispose or OnDestroy. Visibility
 * passes from visible to alphaVisible to the GameObject's active flag, and layer visibility is
 * pushed down the transform tree. Scalar layout properties each read the current vector, change
 * one part and write it back through shared static scratch values. The skin getters here only
 * return null or default, so loading skins is left to subclasses.
 */
using UnityEngine;
using UI.UIRes;

namespace UI.MUI
{
    /// <summary>
    /// Base of every M-control: the life cycle (Awake → OnAwake), visibility, release, and the
    /// RectTransform values as plain properties that config and Lua can set.
    /// </summary>
    public class MComp : MonoBehaviour
    {
        /// <summary>
        /// Shared scratch values, set in place to save allocations.
        /// </summary>
        protected static Vector2 s_v2 = Vector2.zero;
        /// <summary>
        /// These statics are shared by every instance, so a setter must write its scratch value out
        /// before any other setter reuses it.
        /// </summary>
        protected static Vector3 s_v3 = Vector3.zero;
        protected static Rect s_rect = Rect.zero;
        protected static Quaternion s_qt = Quaternion.identity;

        #region life cycle
        protected bool m_isAwake = false;

        /// <summary>
        /// Subclasses set themselves up in OnAwake; m_isAwake is true once it has run.
        /// </summary>
        protected virtual void Awake()
        {
            OnAwake();
            // The flag is set after OnAwake returns, so it still reads false while subclass setup
            // code is running.
            m_isAwake = true;
        }

        protected virtual void OnAwake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        protected virtual void OnDestroy()
        {
            // Dispose has already released the control by the time its deferred Destroy reaches
            // OnDestroy, so this check keeps Release from running twice.
            if (!m_isReleased)
                Release();
        }

        protected bool m_isReleased = false;
        public virtual bool isReleased { get { return m_isReleased; } }

        /// <summary>
        /// Frees what the control holds (resource references, listeners, timers).
        /// </summary>
        public virtual void Release()
        {
            // Overrides such as those in MSpritesDrawer and MToggle free their own state first and
            // then call this base method to set the flag.
            m_isReleased = true;
        }

        /// <summary>
        /// Releases the control and destroys its GameObject.
        /// </summary>
        public virtual void Dispose()
        {
            if (!m_isReleased)
                Release();
            // Destroy is deferred until the end of the frame, so the object stays reachable for
            // the rest of this frame with isReleased already true.
            if (gameObject != null)
                Destroy(gameObject);
        }
        #endregion

        #region visible
        public virtual bool visible
        {
            // Subclasses override alphaVisible, for example MRenderLayer writes it from
            // layerVisible. That makes this setter the single public way in, while the result can
            // differ by control type.
            get { return alphaVisible; }
            set { alphaVisible = value; }
        }

        protected virtual bool alphaVisible
        {
            get { return gameObjActive; }
            set { gameObjActive = value; }
        }

        protected bool gameObjActive
        {
            // This reads activeSelf, the object's own flag, so a control under an inactive parent
            // still reports itself visible.
            get { return gameObject.activeSelf; }
            set
            {
                if (gameObject.activeSelf != value)
                    gameObject.SetActive(value);
            }
        }

        /// <summary>
        /// False while some enclosing render layer is hidden.
        /// </summary>
        protected bool m_finalLayerVisible = true;
        public virtual bool finalLayerVisible { get { return m_finalLayerVisible; } }

        /// <summary>
        /// The layer visibility this control adds itself (render layers have their own).
        /// </summary>
        protected virtual bool selfLayerVisible { get { return true; } }

        /// <summary>
        /// Recomputes the layer visibility from the parent's, then passes it down to the
        /// controls below.
        /// </summary>
        public virtual void RefreshLayerVisible(bool parentVisible)
        {
            // Visibility is an AND down the chain. If any enclosing layer is hidden, v is false
            // for this control and for everything below it, whatever selfLayerVisible says.
            bool v = parentVisible && selfLayerVisible;
            if (m_finalLayerVisible != v)
            {
                m_finalLayerVisible = v;
                // The change hook fires only when the value flips, but the children below are
                // refreshed on every call.
                OnFinalLayerVisibleChange();
            }
            RefreshChildrenLayerVisible(transform, v);
            AfterSetLayerVisible();
        }

        protected static void RefreshChildrenLayerVisible(Transform tf, bool v)
        {
            for (int i = 0; i < tf.childCount; i++)
            {
                Transform child = tf.GetChild(i);
                // A child that has an MComp takes over its own subtree through
                // RefreshLayerVisible. A plain transform is walked through, so MComps nested under
                // non-control objects are still reached.
                MComp comp = child.GetComponent<MComp>();
                if (comp != null)
                    comp.RefreshLayerVisible(v);
                else
                    RefreshChildrenLayerVisible(child, v);
            }
        }

        protected virtual void OnFinalLayerVisibleChange() { }
        protected virtual void AfterSetLayerVisible() { }
        #endregion

        #region helpers
        public virtual T GetAddComponent<T>() where T : Component
        {
            T comp = GetComponent<T>();
            // Unity's overloaded null check also treats a destroyed component as missing, so a new
            // component is added in that case.
            if (comp == null)
                comp = gameObject.AddComponent<T>();
            return comp;
        }

        public virtual void TryDestroyComp(Component comp)
        {
            if (comp == null)
                return;
            // Under UIUtil.MUI_EDITOR the component is removed at once. Otherwise Destroy defers
            // the removal, and GetComponent can still find it until the end of the frame.
            if (UIUtil.MUI_EDITOR)
                DestroyImmediate(comp);
            else
                Destroy(comp);
        }

        public virtual string ConvertBoolToStr(bool b)
        {
            return UIUtil.ConvertBoolToStr(b);
        }

        public virtual bool ConvertStrToBool(string str)
        {
            return UIUtil.ConvertStrToBool(str);
        }

        public virtual void SetXYZScale(float v)
        {
            // A value of 2 gives a scale of (2, 2, 2).
            s_v3.Set(v, v, v);
            scale = s_v3;
        }
        #endregion

        #region skin
        /// <summary>
        /// A resource of the skin's bundle; an empty name gives the skin itself (see MUIDynLoadBase).
        /// </summary>
        public virtual T GetSkinResObj<T>(string resName = null, string ext = null) where T : class
        {
            // The base control has no skin bundle, so this returns null for reference types.
            // Controls that load skins override both overloads.
            return default(T);
        }

        public virtual T GetSkinResObj<T>(ResData resData, string resName, string ext) where T : class
        {
            return default(T);
        }

        public virtual Texture2D GetMainTexture()
        {
            return null;
        }

        public virtual Texture2D GetMainTexture(ResData resData)
        {
            return null;
        }

        /// <summary>
        /// The skin sprite, or with a flag (e.g. "_h") the sprite of that state.
        /// </summary>
        public virtual Sprite GetSkinImage(string flag = null)
        {
            // The flag is passed in as the resource name, so a state sprite comes from the same
            // bundle as the base skin.
            return GetSkinResObj<Sprite>(flag, null);
        }
        #endregion

        #region RectTransform
        protected RectTransform m_rectTransform = null;
        public virtual RectTransform rectTransorm
        {
            get
            {
                // The RectTransform is cached on first access and added if the object has none, so
                // every layout property below goes through this getter.
                if (m_rectTransform == null)
                    m_rectTransform = GetAddComponent<RectTransform>();
                return m_rectTransform;
            }
        }

        /// <summary>
        /// Rect is in local space with the pivot at the origin. For example, a width of 100 with
        /// pivotX 0.5 gives a rectMinX of -50.
        /// </summary>
        public virtual Rect rect { get { return rectTransorm.rect; } }
        public virtual float rectWidth { get { return rect.width; } }
        public virtual float rectHeight { get { return rect.height; } }
        public virtual float rectMinX { get { return rect.xMin; } }
        public virtual float rectMinY { get { return rect.yMin; } }

        /// <summary>
        /// sizeDelta: the size itself only when both anchors are at one point.
        /// </summary>
        public virtual Vector2 size
        {
            get { return rectTransorm.sizeDelta; }
            set { rectTransorm.sizeDelta = value; }
        }

        public virtual float width
        {
            get { return size.x; }
            // Only x is replaced. For example, size (100, 40) with width set to 80 becomes (80,
            // 40).
            set { s_v2.Set(value, size.y); size = s_v2; }
        }

        public virtual float height
        {
            get { return size.y; }
            set { s_v2.Set(size.x, value); size = s_v2; }
        }

        public virtual Vector2 anchorMin
        {
            get { return rectTransorm.anchorMin; }
            set { rectTransorm.anchorMin = value; }
        }

        public virtual Vector2 anchorMax
        {
            get { return rectTransorm.anchorMax; }
            set { rectTransorm.anchorMax = value; }
        }

        public virtual Vector2 pivot
        {
            get { return rectTransorm.pivot; }
            set { rectTransorm.pivot = value; }
        }

        public virtual float pivotX
        {
            get { return pivot.x; }
            // Pivot values are fractions of the rect, so 0 is the left edge and 1 the right edge.
            // The current y is kept.
            set { s_v2.Set(value, pivot.y); pivot = s_v2; }
        }

        public virtual float pivotY
        {
            get { return pivot.y; }
            set { s_v2.Set(pivot.x, value); pivot = s_v2; }
        }

        public virtual Vector2 anchoredPosition
        {
            get { return rectTransorm.anchoredPosition; }
            set { rectTransorm.anchoredPosition = value; }
        }

        public virtual float anchoredPositionX
        {
            get { return anchoredPosition.x; }
            set { s_v2.Set(value, anchoredPosition.y); anchoredPosition = s_v2; }
        }

        public virtual float anchoredPositionY
        {
            get { return anchoredPosition.y; }
            set { s_v2.Set(anchoredPosition.x, value); anchoredPosition = s_v2; }
        }

        public virtual Vector2 offsetMin
        {
            get { return rectTransorm.offsetMin; }
            set { rectTransorm.offsetMin = value; }
        }

        public virtual Vector2 offsetMax
        {
            get { return rectTransorm.offsetMax; }
            set { rectTransorm.offsetMax = value; }
        }

        /// <summary>
        /// The four offsets are insets from the anchor rect: positive moves the edge inwards.
        /// </summary>
        public virtual float offsetLeft
        {
            get { return offsetMin.x; }
            set { s_v2.Set(value, offsetMin.y); offsetMin = s_v2; }
        }

        public virtual float offsetBottom
        {
            get { return offsetMin.y; }
            set { s_v2.Set(offsetMin.x, value); offsetMin = s_v2; }
        }

        public virtual float offsetRight
        {
            // The sign is flipped so that all four offsets grow inwards. Setting offsetRight to 10
            // stores offsetMax.x as -10, which moves the right edge 10 units in from its anchor.
            get { return -offsetMax.x; }
            set { s_v2.Set(-value, offsetMax.y); offsetMax = s_v2; }
        }

        public virtual float offsetTop
        {
            get { return -offsetMax.y; }
            // Same inversion on y: offsetTop 5 stores offsetMax.y as -5.
            set { s_v2.Set(offsetMax.x, -value); offsetMax = s_v2; }
        }

        public virtual Vector3 localPosition
        {
            get { return transform.localPosition; }
            set { transform.localPosition = value; }
        }

        public virtual float localPositionZ
        {
            get { return localPosition.z; }
            // The whole local position is copied into the scratch vector first, so x and y keep
            // their values.
            set { s_v3 = localPosition; s_v3.z = value; localPosition = s_v3; }
        }

        public virtual Quaternion localRotation
        {
            get { return transform.localRotation; }
            set { transform.localRotation = value; }
        }

        public virtual float localEulerAnglesZ
        {
            // Unity derives Euler angles from the stored rotation, so a value read back can differ
            // from the one set, for example -30 reads back as 330.
            get { return transform.localEulerAngles.z; }
            set { s_v3 = transform.localEulerAngles; s_v3.z = value; transform.localEulerAngles = s_v3; }
        }

        public virtual Vector3 scale
        {
            get { return transform.localScale; }
            set { transform.localScale = value; }
        }

        public virtual float scaleX
        {
            get { return scale.x; }
            // Each single-axis setter copies the full scale first, so the other two axes stay as
            // they were.
            set { s_v3 = scale; s_v3.x = value; scale = s_v3; }
        }

        public virtual float scaleY
        {
            get { return scale.y; }
            set { s_v3 = scale; s_v3.y = value; scale = s_v3; }
        }

        public virtual float scaleZ
        {
            get { return scale.z; }
            set { s_v3 = scale; s_v3.z = value; scale = s_v3; }
        }

        /// <summary>
        /// Uniform scale: reads x, writes all three.
        /// </summary>
        public virtual float scaleXYZ
        {
            // When the axes differ, the getter reports only x, and setting it makes all three
            // equal.
            get { return scale.x; }
            set { SetXYZScale(value); }
        }

        public virtual int GetSiblingIndex()
        {
            return transform.GetSiblingIndex();
        }

        public virtual void SetSiblingIndex(int index)
        {
            // In uGUI a later sibling is drawn on top, so the sibling index controls the stacking
            // order among controls that share a parent.
            transform.SetSiblingIndex(index);
        }

        public virtual void SetAsFirstSibling()
        {
            transform.SetAsFirstSibling();
        }

        public virtual void SetAsLastSibling()
        {
            transform.SetAsLastSibling();
        }
        #endregion
    }
}
