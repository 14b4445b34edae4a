/*
 * Wraps a ScrollRect as an image element, exposing its settings as properties, with string and int
 * forms for booleans and enums, and turning scroll movement into UI events. Each scroll change
 * dispatches ValueChange with the new normalized position. It then recomputes a 4-bit mask of the
 * directions the content can still move and dispatches StateChange only when that mask differs
 * from the stored one. The listener is added in OnAwake and removed in Release, which also clears
 * the ScrollRect reference.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.UiEvent;

namespace UI.MUI
{
    public class MScrollView : MImage
    {
        /// <summary>
        /// Config tag assigned to m_uiCfgTag, which selects the scroll view config section.
        /// </summary>
        public static string ScrollviewUiCfgTag = "scrollviewCfgs";
        [SerializeField]
        protected ScrollRect m_uScrollRect;

        /// <summary>
        /// Last computed direction mask: 1 is left, 2 is right, 4 is top and 8 is bottom. It starts
        /// at 0 and changes only through CheckContentCanMoveDir, so the contentCan* properties
        /// report the state as of the last scroll event or explicit check.
        /// </summary>
        protected int m_contentCamMoveDir = 0;

        public MScrollView()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.scrollview;
            m_uiCfgTag = ScrollviewUiCfgTag;
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            if (m_uScrollRect == null) m_uScrollRect = GetComponent<ScrollRect>();
            // Every later scroll change reaches OnScrollRectChange until Release removes this
            // listener.
            uScrollRect.onValueChanged.AddListener(OnScrollRectChange);
        }

        public virtual ScrollRect uScrollRect
        {
            get
            {
                return m_uScrollRect;
            }
            set
            {
                m_uScrollRect = value;
            }
        }

        /// <summary>
        /// Looks the component up on each read, giving null if the viewport object has no MImage.
        /// </summary>
        public virtual MImage mViewport
        {
            get
            {
                return m_uScrollRect.viewport.GetComponent<MImage>();
            }
        }

        public virtual MRect mContent
        {
            get
            {
                return m_uScrollRect.content.GetComponent<MRect>();
            }
        }

        public virtual MScrollbar mHorizontalScrollbar
        {
            get
            {
                // Null when the ScrollRect has no scrollbar assigned or that scrollbar carries no
                // MScrollbar.
                if (m_uScrollRect.horizontalScrollbar != null)
                    return m_uScrollRect.horizontalScrollbar.GetComponent<MScrollbar>();
                return null;
            }
        }

        public virtual MScrollbar mVerticalScrollbar
        {
            get
            {
                if (m_uScrollRect.verticalScrollbar != null)
                    return m_uScrollRect.verticalScrollbar.GetComponent<MScrollbar>();
                return null;
            }
        }

        protected virtual void OnScrollRectChange(Vector2 pos)
        {
            // ValueChange goes out before the mask update, so a ValueChange handler still sees the
            // previous contentCan* values.
            DispatchEvent(UiEvtEnum.ValueChange, pos, false);
            CheckContentCanMoveDir();
        }

        /// <summary>
        /// Can also be called after the content's size or position changes without a scroll event;
        /// otherwise the mask keeps its old value until the next scroll.
        /// </summary>
        public virtual void CheckContentCanMoveDir()
        {
            int newDir = CalcContentCanMoveDir();
            if (m_contentCamMoveDir != newDir)
            {
                m_contentCamMoveDir = newDir;
                // Raised only when at least one bit differs, and it carries the whole new mask.
                DispatchEvent(UiEvtEnum.StateChange, m_contentCamMoveDir, true);
            }
        }


        /// <summary>
        /// Distance from the viewport's left edge to the content's left edge, taking the content's
        /// localPosition as its offset in viewport space; a negative value means the content
        /// extends past the left. Example: content xMin -300 at x 0 and viewport xMin -200 give
        /// -300 + 0 + 200 = -100.
        /// </summary>
        public virtual float contentOffLeft
        {
            get
            {
                return m_uScrollRect.content.rect.xMin + m_uScrollRect.content.localPosition.x - m_uScrollRect.viewport.rect.xMin;
            }
        }

        /// <summary>
        /// Same measure on the right edges; a positive value means the content extends past the
        /// right.
        /// </summary>
        public virtual float contentOffRight
        {
            get
            {
                return m_uScrollRect.content.rect.xMax + m_uScrollRect.content.localPosition.x - m_uScrollRect.viewport.rect.xMax;
            }
        }

        /// <summary>
        /// Same measure on the top edges; a positive value means the content extends above the
        /// viewport.
        /// </summary>
        public virtual float contentOffTop
        {
            get
            {
                return m_uScrollRect.content.rect.yMax + m_uScrollRect.content.localPosition.y - m_uScrollRect.viewport.rect.yMax;
            }
        }

        /// <summary>
        /// Same measure on the bottom edges; a negative value means the content extends below the
        /// viewport.
        /// </summary>
        public virtual float contentOffBotton
        {
            get
            {
                return m_uScrollRect.content.rect.yMin + m_uScrollRect.content.localPosition.y - m_uScrollRect.viewport.rect.yMin;
            }
        }

        /// <summary>
        /// ORs the four bits, so content that sticks out on the right and below gives 1 | 4 = 5.
        /// </summary>
        public virtual int CalcContentCanMoveDir()
        {
            return CalcContentCanMoveLeft() | CalcContentCanMoveRight() | CalcContentCanMoveTop() | CalcContentCamMoveBotton();
        }

        /// <summary>
        /// Bit 1 is set when the content sticks out on the right, so it can still move left to
        /// reveal that part.
        /// </summary>
        public virtual int CalcContentCanMoveLeft()
        {
            return contentOffRight > 0 ? 1 : 0;
        }

        /// <summary>
        /// Reads the stored mask, not a fresh calculation.
        /// </summary>
        public virtual bool contentCanMoveLeft
        {
            get
            {
                return (m_contentCamMoveDir & 1) > 0;
            }
        }

        /// <summary>
        /// Bit 2 is set when the content extends past the viewport's left edge.
        /// </summary>
        public virtual int CalcContentCanMoveRight()
        {
            return contentOffLeft < 0 ? 2 : 0;
        }

        public virtual bool contentCanMoveRight
        {
            get
            {
                return (m_contentCamMoveDir & 2) > 0;
            }
        }

        /// <summary>
        /// Bit 4 is set when the content extends below the viewport's bottom edge.
        /// </summary>
        public virtual int CalcContentCanMoveTop()
        {
            return contentOffBotton < 0 ? 4 : 0;
        }

        public virtual bool contentCanMoveTop
        {
            get
            {
                return (m_contentCamMoveDir & 4) > 0;
            }
        }

        /// <summary>
        /// Bit 8 is set when the content extends above the viewport's top edge.
        /// </summary>
        public virtual int CalcContentCamMoveBotton()
        {
            return contentOffTop > 0 ? 8 : 0;
        }

        public virtual bool contentCamMoveBotton
        {
            get
            {
                return (m_contentCamMoveDir & 8) > 0;
            }
        }

        public virtual float viewWidth
        {
            get
            {
                return m_uScrollRect.viewport.rect.width;
            }
        }
        public virtual float viewHeight
        {
            get
            {
                return m_uScrollRect.viewport.rect.height;
            }
        }

        /// <summary>
        /// Anchored position of the content RectTransform, which the ScrollRect moves while
        /// scrolling.
        /// </summary>
        public virtual Vector2 contentAnchoredPos
        {
            get
            {
                return m_uScrollRect.content.anchoredPosition;
            }
            set
            {
                m_uScrollRect.content.anchoredPosition = value;
            }
        }

        public virtual float contentAnchoredPosX
        {
            get
            {
                return contentAnchoredPos.x;
            }
            set
            {
                // Vector2 is a struct, so the other axis is read back and the whole vector is
                // written through the s_v2 scratch value; for example, contentAnchoredPosX = 50 on
                // (0,-120) gives (50,-120).
                s_v2.Set(value, contentAnchoredPos.y);
                contentAnchoredPos = s_v2;
            }
        }

        public virtual float contentAnchoredPosY
        {
            get
            {
                return contentAnchoredPos.y;
            }
            set
            {
                s_v2.Set(contentAnchoredPos.x, value);
                contentAnchoredPos = s_v2;
            }
        }

        /// <summary>
        /// ScrollRect position from 0 to 1 on each axis; writing it moves the content to match.
        /// </summary>
        public virtual Vector2 normalizedPosition
        {
            get
            {
                return m_uScrollRect.normalizedPosition;
            }
            set
            {
                m_uScrollRect.normalizedPosition = value;
            }
        }

        public virtual float normalizedPositionX
        {
            get
            {
                return normalizedPosition.x;
            }
            set
            {
                s_v2.Set(value, normalizedPosition.y);
                normalizedPosition = s_v2;
            }
        }

        public virtual float normalizedPositionY
        {
            get
            {
                return normalizedPosition.y;
            }
            set
            {
                s_v2.Set(normalizedPosition.x, value);
                normalizedPosition = s_v2;
            }
        }

        public virtual bool horizontal
        {
            get
            {
                return m_uScrollRect.horizontal;
            }
            set
            {
                m_uScrollRect.horizontal = value;
            }
        }

        /// <summary>
        /// String form of the flag through ConvertBoolToStr and ConvertStrToBool, the same pair
        /// used by the other *Str properties.
        /// </summary>
        public virtual string horizontalStr
        {
            get
            {
                return ConvertBoolToStr(m_uScrollRect.horizontal);
            }
            set
            {
                m_uScrollRect.horizontal = ConvertStrToBool(value);
            }
        }

        public virtual bool vertical
        {
            get
            {
                return m_uScrollRect.vertical;
            }
            set
            {
                m_uScrollRect.vertical = value;
            }
        }

        public virtual string verticalStr
        {
            get
            {
                return ConvertBoolToStr(m_uScrollRect.vertical);
            }
            set
            {
                m_uScrollRect.vertical = ConvertStrToBool(value);
            }
        }

        public virtual ScrollRect.MovementType movementType
        {
            get
            {
                return m_uScrollRect.movementType;
            }
            set
            {
                m_uScrollRect.movementType = value;
            }
        }

        /// <summary>
        /// Enum as an int; the value is cast straight to MovementType, so only the enum's member
        /// values are meaningful.
        /// </summary>
        public virtual int movementTypeNum
        {
            get
            {
                return (int)m_uScrollRect.movementType;
            }
            set
            {
                m_uScrollRect.movementType = (ScrollRect.MovementType)value;
            }
        }


        public virtual float elasticity
        {
            get
            {
                return m_uScrollRect.elasticity;
            }
            set
            {
                m_uScrollRect.elasticity = value;
            }
        }

        public virtual bool inertia
        {
            get
            {
                return m_uScrollRect.inertia;
            }
            set
            {
                m_uScrollRect.inertia = value;

            }
        }

        public virtual string inertiaStr
        {
            get
            {
                return ConvertBoolToStr(m_uScrollRect.inertia);
            }
            set
            {
                m_uScrollRect.inertia = ConvertStrToBool(value);
            }
        }

        public virtual float decelerationRate
        {
            get
            {
                return m_uScrollRect.decelerationRate;
            }
            set
            {
                m_uScrollRect.decelerationRate = value;
            }
        }

        public virtual float scrollSensitivity
        {
            get
            {
                return m_uScrollRect.scrollSensitivity;
            }
            set
            {
                m_uScrollRect.scrollSensitivity = value;
            }
        }



        public virtual ScrollRect.ScrollbarVisibility horizontalScrollbarVisibility
        {
            get
            {
                return m_uScrollRect.horizontalScrollbarVisibility;
            }
            set
            {
                m_uScrollRect.horizontalScrollbarVisibility = value;
            }
        }

        /// <summary>
        /// Int form of the visibility enum, cast the same way as movementTypeNum.
        /// </summary>
        public virtual int horizontalScrollbarVisibilityNum
        {
            get
            {
                return (int)m_uScrollRect.horizontalScrollbarVisibility;
            }
            set
            {
                m_uScrollRect.horizontalScrollbarVisibility = (ScrollRect.ScrollbarVisibility)value;
            }
        }

        public virtual float horizontalScrollbarSpacing
        {
            get
            {
                return m_uScrollRect.horizontalScrollbarSpacing;
            }
            set
            {
                m_uScrollRect.horizontalScrollbarSpacing = value;
            }
        }

        public virtual ScrollRect.ScrollbarVisibility verticalScrollbarVisibility
        {
            get
            {
                return m_uScrollRect.verticalScrollbarVisibility;
            }
            set
            {
                m_uScrollRect.verticalScrollbarVisibility = value;
            }
        }

        public virtual int verticalScrollbarVisibilityNum
        {
            get
            {
                return (int)m_uScrollRect.verticalScrollbarVisibility;
            }
            set
            {
                m_uScrollRect.verticalScrollbarVisibility = (ScrollRect.ScrollbarVisibility)value;
            }
        }

        public virtual float verticalScrollbarSpacing
        {
            get
            {
                return m_uScrollRect.verticalScrollbarSpacing;
            }
            set
            {
                m_uScrollRect.verticalScrollbarSpacing = value;
            }
        }


        /// <summary>
        /// Enables or disables the ScrollRect component as a whole rather than one axis, and
        /// horizontal and vertical keep their settings.
        /// </summary>
        public bool canScroll
        {
            get
            {
                return m_uScrollRect.enabled;
            }
            set
            {
                m_uScrollRect.enabled = value;
            }
        }

        public override void Release()
        {
            // Unhooks the listener added in OnAwake and drops the reference before the base
            // release runs; the null check lets a second Release skip this step.
            if (uScrollRect != null)
            {
                uScrollRect.onValueChanged.RemoveListener(OnScrollRectChange);
                uScrollRect = null;
            }
            base.Release();
        }


    }

}
