/*
 * Turns a sorting-overriding canvas container into a top-level panel. The panel is its own parent
 * panel, carries its own layer number and a span of sort orders, and can be dragged by a strip of
 * a given height. Waking the object and setting dragHeight both go through RefreshDragComp, which
 * adds, configures, disables or removes a DragEvtComp so that the component follows canDrag.
 * Panels skip quick-find registration and drop their parent links when exported from the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.UiEvent;

namespace UI.MUI
{
    public class MPanel : MRenderCon
    {
        /// <summary>
        /// Config tag assigned to m_uiCfgTag in the constructor, which selects the panel config
        /// section.
        /// </summary>
        public static string PanelUiCfgTag = "panelCfgs";
        [SerializeField]
        protected int m_dragHeight;
        [SerializeField]
        protected bool m_autoBringTop;

        [SerializeField]
        protected DragEvtComp paenlDragComp;

        /// <summary>
        /// Starts at -1 until layerNum is set, and unlike the fields around it, it is not
        /// serialized.
        /// </summary>
        protected int m_layerNum = -1;
        /// <summary>
        /// Number of sort orders reserved above the panel's own; it is added in localSortOrderMax
        /// and sortOrderMax.
        /// </summary>
        [SerializeField]
        protected int m_thk = 0;

        public MPanel()
            : base()
        {
            m_uiType = (int)UiTypeEnmu.panel;
            m_uiCfgTag = PanelUiCfgTag;
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            // Brings the drag component in line with the serialized m_dragHeight once the object
            // wakes.
            RefreshDragComp();
        }

        public override void OnEditorExport()
        {
            base.OnEditorExport();
            // Exported panels are treated as roots, so the parent links are cleared after the base
            // export runs.
            m_mParent = null;
            m_parentRender = null;
        }

        /// <summary>
        /// A panel answers as its own parent panel.
        /// </summary>
        public override MPanel mParentPanel
		{
			get
			{
				return this;
			}
		}

        /// <summary>
        /// Left empty, so panels are never registered for quick find.
        /// </summary>
        protected override void TryRegisterQuickFind()
        {
            //do nothing
        }

        public virtual int layerNum
        {
            get
            {
                return m_layerNum;
            }
            set
            {
                m_layerNum = value;
            }
        }

        public virtual int thk
        {
            get
            {
                return m_thk;
            }
            set
            {
                m_thk = value;
            }
        }

        /// <summary>
        /// Top of the panel's local sort range; with localSortOrder 10 and thk 5 this gives 15.
        /// </summary>
        public virtual int localSortOrderMax
        {
            get
            {
                return localSortOrder + thk;
            }
        }

        public virtual int sortOrderMax
        {
            get
            {
                return sortOrder + thk;
            }
        }

        /// <summary>
        /// Dragging is on only for a positive drag height, so 0 or a negative value turns it off.
        /// </summary>
        public virtual bool canDrag
        {
            get
            {
                return m_dragHeight > 0;
            }
        }

        public virtual int dragHeight
        {
            get
            {
                return m_dragHeight;
            }
            set
            {
                // An unchanged height does no work; any other value is stored and the drag
                // component is refreshed to match it.
                if (m_dragHeight == value)
                {
                    return;
                }
                m_dragHeight = value;
                RefreshDragComp();
            }
        }

     
        /// <summary>
        /// When dragging is on, this reuses or adds a DragEvtComp, enables it, binds it to this
        /// panel, limits the drag strip to m_dragHeight and makes the panel itself the thing that
        /// moves. When dragging is off, the component is destroyed at once under MUI_EDITOR and
        /// only disabled otherwise.
        /// </summary>
        protected virtual void RefreshDragComp()
        {
            if (canDrag)
            {
                if (paenlDragComp == null)
                {
                    paenlDragComp = this.GetAddComponent<DragEvtComp>();
                }
                paenlDragComp.enabled = true;
                paenlDragComp.SetEUI(this);
                paenlDragComp.dragAvailableMaxHeight = m_dragHeight;
                paenlDragComp.dragTargetType = DragEvtComp.EDragTargetType.Self;
            }
            else if (paenlDragComp != null)
            {
                if (UIUtil.MUI_EDITOR)
                {
                    GameObject.DestroyImmediate(paenlDragComp);
                    paenlDragComp = null;
                }
                else paenlDragComp.enabled = false;
            }
        }


        public virtual bool autoBringTop
        {
            get
            {
                return m_autoBringTop;
            }
            set
            {
                if (m_autoBringTop == value)
                {
                    return;
                }
                m_autoBringTop = value;
            }
        }

        public virtual string autoBringTopStr
        {
            get
            {
                return ConvertBoolToStr(autoBringTop);
            }
            set
            {
                autoBringTop = ConvertStrToBool(value);
            }
        }
    }
}
