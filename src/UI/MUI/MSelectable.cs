/*
 * Wraps a Unity Selectable so an MImage-based control can drive its interactable flag, transition,
 * colors, sprite state and navigation through MUI properties. When the shown skin changes, the
 * highlighted, pressed and disabled sprites are rebuilt from the current skin by suffix. Per-state
 * arrays of child UIs are shown or hidden as the state from CalcCurState changes, first in Awake
 * and then on each OnMStateChange call. Optional listeners switch the text font type on mouse in
 * and out, and scale the control while a pointer is down.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static IU;
using UI.UiEvent;

namespace UI.MUI
{
    /// <summary>
    /// 注意：使用者要想调用 Selectable 中可选的方法，须在各种专用回调方法中进行（如各UI事件回调，动画回调等），
    /// WHY: 因为该组件会在Awake中据当前设定重新刷新贴图，而贴图的选取依赖于当前UI所在的状态，各种回调里才知道当前UI状态，
    /// 而在回调里设定的状态不会马上反映为UI状态，只有再等待再下一轮才能反映到UI上
    /// </summary>
    public class MSelectable : MImage
    {

        /// <summary>
        /// Suffixes passed to GetSkinImage when the sprite state is rebuilt, one per Selectable
        /// sprite slot; GetUrlByUiSkin inserts such a flag before the skin's extension.
        /// </summary>
        public static string State_Url_Flag_Highlight = "_h";
        public static string State_Url_Flag_Press = "_p";
        public static string State_Url_Flag_Disable = "_d";

        /// <summary>
        /// Selectable之前所有的状态
        /// </summary>
        public enum MSelectionState
        {
            /// <summary>
            /// The numeric values matter: Awake loops over 0 to 4 to reach every state that has its
            /// own UI array, so None (5) is never matched there and is the value that hides them
            /// all.
            /// </summary>
            Normal = 0,
            Highlighted = 1,
            Pressed = 2,
            Disabled = 3,
            Selected = 4,
            None = 5
        }

        /// <summary>
        /// The Unity component that every selectable property below reads and writes; OnAwake fills
        /// it from the same GameObject when the prefab leaves it empty.
        /// </summary>
        [SerializeField]
        protected Selectable m_uSelectable;

        protected override void Awake()
        {
 	         base.Awake();
             // The state is computed after the base wake-up, and only the matching UI group is
             // shown while the other four are hidden. With CalcCurState as written here returning
             // None, index 5 equals no loop index, so all five groups end up hidden.
             m_curState  = CalcCurState();
            int curStateIndex = (int)m_curState;
            for (int j = 0; j < 5; j++)
            {
                SetStateUIVisible((MSelectionState)j, j == curStateIndex);
            }
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            // Falls back to the Selectable on this GameObject, then registers or removes the
            // pointer scale listeners according to the serialized scale.
            if (m_uSelectable == null)
                m_uSelectable = GetComponent<Selectable>();
            RefreshScaleOnDown();
        }

        /// <summary>
        /// 拥有这些状态UI的界面必须继承MSelectable
        /// </summary>

        #region 自动管理状态UI

        /// <summary>
        /// 当前状态
        /// </summary>
        protected MSelectionState m_curState = MSelectionState.None;

        /// <summary>
        /// 当状态发生改变
        /// </summary>
        public virtual void OnMStateChange()
        {
            // Hides the group of the stored state before storing and showing the new one; if both
            // are the same, the group is hidden and then shown again, so it ends visible.
            MSelectionState curState = CalcCurState();
            SetStateUIVisible(m_curState, false);
            m_curState = curState;
            SetStateUIVisible(m_curState, true);
        }

        /// <summary>
        /// 现阶段的状态UI
        /// </summary>
        [SerializeField]
        protected MUIBase[] m_normalUI = null, m_highlightedUI = null, m_pressedUI = null, m_disableUI = null, m_selectedUI = null;


        /// <summary>
        /// Picks the prefab-assigned child array for the state and sets visible on each entry;
        /// None, and any state whose array is unassigned, leave everything untouched.
        /// </summary>
        protected virtual void SetStateUIVisible(MSelectionState state, bool v)
        {
            MUIBase[] curUIs = null;
            switch (state)
            {
                case MSelectionState.Normal:
                    curUIs = m_normalUI;
                    break;
                case MSelectionState.Highlighted:
                    curUIs = m_highlightedUI;
                    break;
                case MSelectionState.Pressed:
                    curUIs = m_pressedUI;
                    break;
                case MSelectionState.Disabled:
                    curUIs = m_disableUI;
                    break;
                case MSelectionState.Selected:
                    curUIs = m_selectedUI;
                    break;
            }
            if (curUIs == null)
                return;
            for (int i = 0; i < curUIs.Length; i++)
            {
                // Every element of an assigned array is dereferenced, so none of them may be null.
                curUIs[i].visible = v;
            }
        }

        #endregion



        /// <summary>
        /// 文本状态
        /// </summary>
        [NonSerialized]
        protected StateBlock m_textState = StateBlock.emptyStateBlock;

        /// <summary>
        /// 鼠标或者手指按下后缩放量
        /// </summary>
        [SerializeField]
        protected float m_scaleOnDown = 1;

        #region UI状态按钮 预制设定
        public override Image uTargetImage
        {
            get
            {
                // Skin image reads and writes go to the Selectable's target image rather than to
                // an image of its own, so m_uSelectable must be set before any skin is applied.
                return m_uSelectable.image;
            }
            set
            {
                m_uSelectable.image = value;
            }
        }

        public virtual MText mText
        {
            get
            {
                // Returns null here, so uText, text and font type refreshes do nothing until a
                // subclass supplies a text component.
                return null;
            }
            set { }
        }

        public virtual Text uText
        {
            get
            {
                return mText != null ? mText.uText : null;
            }
        }

        public virtual string text
        {
            // Uses Unity's object truth test, so a destroyed Text reads as an empty string.
            get { return uText ? uText.text : string.Empty; }
            set { if (uText != null)uText.text = value; }
        }

        public virtual StateBlock textState
        {
            get { return m_textState; }
            set
            {
                if (m_textState == value)
                    return;
                m_textState = value;
                RefreshTextPros();
            }
        }

        /// <summary>
        /// 是否可交互
        /// </summary>
        public virtual bool selectInteractable
        {
            get
            {
                return m_uSelectable.interactable;
            }
            set
            {
                m_uSelectable.interactable = value;
            }
        }

        public virtual string selectInteractableStr
        {
            get
            {
                // Interactable as a string, converted with the IU helpers ConvertBoolToStr and
                // ConvertStrToBool.
                return ConvertBoolToStr(m_uSelectable.interactable);
            }
            set
            {
                m_uSelectable.interactable = ConvertStrToBool(value);
            }
        }

        public virtual Selectable.Transition transition
        {
            get
            {
                return m_uSelectable.transition;
            }
            set
            {
                m_uSelectable.transition = value;
            }
        }

        public virtual int transitionNum
        {
            get
            {
                return (int)m_uSelectable.transition;
            }
            set
            {
                // The int is cast straight to the enum, so it must be one of
                // Selectable.Transition's underlying values.
                m_uSelectable.transition = (Selectable.Transition)value;
            }
        }

        public virtual ColorBlock colors
        {
            get
            {
                return m_uSelectable.colors;
            }
            set
            {
                m_uSelectable.colors = value;
            }
        }

        public virtual SpriteState spriteState
        {
            get
            {
                return m_uSelectable.spriteState;
            }
            set
            {
                m_uSelectable.spriteState = value;
            }
        }

        public virtual Navigation navigation
        {
            get
            {
                return m_uSelectable.navigation;
            }
            set
            {
                m_uSelectable.navigation = value;
            }
        }
        #endregion



        protected override void RefreshShowSkinResData()
        {
            base.RefreshShowSkinResData();
            // A fresh SpriteState replaces the whole block, so only the highlighted, pressed and
            // disabled sprites come from the skin and any other sprite slot is left at its
            // default.
            SpriteState spSt = new SpriteState();
            spSt.highlightedSprite = GetSkinImage(State_Url_Flag_Highlight);
            spSt.pressedSprite = GetSkinImage(State_Url_Flag_Press);
            spSt.disabledSprite = GetSkinImage(State_Url_Flag_Disable);
            m_uSelectable.spriteState = spSt;
        }

        protected virtual string GetUrlByUiSkin(string flag)
        {
            return GetUrlByUiSkin(uiSkin, flag);
        }

        protected virtual string GetUrlByUiSkin(string skin, string flag)
        {
            // Example: skin "ui/btn.png" with flag "_h" finds the last dot and returns
            // "ui/btn_h.png". An empty flag returns the skin unchanged; an empty skin, or one with
            // no dot, returns null.
            if (string.IsNullOrEmpty(flag))
                return skin;
            int findIdx = -1;
            if (!string.IsNullOrEmpty(skin))
                findIdx = skin.LastIndexOf('.');
            return findIdx >= 0 ? skin.Insert(findIdx, flag) : null;
        }

        public override void RefreshUiCfgID()
        {
            // Runs after the base has bound config data for the new ID, so CheckEvt sees whatever
            // textState is in place at that moment.
            base.RefreshUiCfgID();
            CheckEvt();
        }

        protected virtual void CheckEvt()
        {
            // Hover listeners exist only while a text state block is set; with the empty block
            // they are removed, and hovering no longer changes the font.
            if (textState != StateBlock.emptyStateBlock)
            {
                AddEventListener(UiEvtEnum.MouseIn, OnMouseIn, null);
                AddEventListener(UiEvtEnum.MouseOut, OnMouseOut, null);
            }
            else
            {
                RemoveEventListener(UiEvtEnum.MouseIn, OnMouseIn);
                RemoveEventListener(UiEvtEnum.MouseOut, OnMouseOut);
            }
        }

        /// <summary>
        /// Changed only by the hover listeners that CheckEvt registers, and read by
        /// RefreshTextPros.
        /// </summary>
        protected bool isMouseIn = false;

        protected virtual void OnMouseIn(UiEvtDataBase uiEvtData, object attachParam)
        {
            isMouseIn = true;
            RefreshTextPros();
        }

        protected virtual void OnMouseOut(UiEvtDataBase uiEvtData, object attachParam)
        {
            isMouseIn = false;
            RefreshTextPros();
        }

        protected virtual void RefreshTextPros()
        {
            if (mText == null)
                return;
            // The normal font type applies unless the pointer is inside and a highlighted type is
            // given; an empty highlighted entry keeps the normal one while hovering.
            string curState = textState.normalState;
            if (isMouseIn)
            {
                if (!string.IsNullOrEmpty(textState.highlightedState))
                    curState = textState.highlightedState;
            }
            mText.fontType = curState;
        }

        #region 外部访问接口
        public virtual float scaleOnDown
        {
            get { return m_scaleOnDown; }
            set
            {
                if (m_scaleOnDown == value)
                    return;
                m_scaleOnDown = value;
                RefreshScaleOnDown();
            }
        }

        public virtual void RefreshScaleOnDown()
        {
            // A scale of exactly 1 means no press effect, so both pointer listeners are dropped.
            // Any other value, such as 0.9, shrinks the control to 0.9 on all three axes on
            // pointer down and restores 1 on pointer up.
            if (m_scaleOnDown == 1)
            {
                RemoveEventListener(UiEvtEnum.PointerDown, OnPointerDown);
                RemoveEventListener(UiEvtEnum.PointerUp, OnPointerUp);
            }
            else
            {
                AddEventListener(UiEvtEnum.PointerDown, OnPointerDown, null);
                AddEventListener(UiEvtEnum.PointerUp, OnPointerUp, null);
            }
        }

        protected virtual void OnPointerDown(UiEvtDataBase uiEvtData, object attachParam)
        {
            SetXYZScale(m_scaleOnDown);
        }

        protected virtual void OnPointerUp(UiEvtDataBase uiEvtData, object attachParam)
        {
            // Restores a fixed scale of 1, not whatever scale was in place before the press.
            SetXYZScale(1);
        }
        #endregion

        protected virtual MSelectionState CalcCurState()
        {
            // The base result is None; subclasses return the real state so that Awake and
            // OnMStateChange show the right group.
            return MSelectionState.None;
        }
    }
}
