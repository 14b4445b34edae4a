// Stand-in for the Unity engine (a host that is not rebuilt): Selectable (interactable and the selection state, applied at once: tint or sprite swap), Button, Toggle and ToggleGroup.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Has no fadeDuration, unlike Unity's ColorBlock, since no transition fades in this stub.
    /// </summary>
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
                    pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f), disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1f
                };
            }
        }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    /// <summary>Kept only: keyboard and pad navigation is not done.</summary>
    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
    }

    /// <summary>
    /// Follows the pointer (inside, down) and the selection and derives its state from them: Disabled when not
    /// interactable (itself or a CanvasGroup above), else Pressed, Highlighted (pointer inside or selected) or Normal.
    /// Each change calls DoStateTransition, which applies the tint or sprite at once (no fading).
    /// </summary>
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

        [SerializeField] Transition m_Transition = Transition.ColorTint;
        [SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] SpriteState m_SpriteState;
        [SerializeField] Navigation m_Navigation = new Navigation { mode = Navigation.Mode.Automatic };
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        [NonSerialized] bool m_Inside, m_Down, m_Selected;
        [NonSerialized] SelectionState m_State;

        public Transition transition { get { return m_Transition; } set { m_Transition = value; Refresh(true); } }
        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; Refresh(true); } }
        public SpriteState spriteState { get { return m_SpriteState; } set { m_SpriteState = value; Refresh(true); } }
        public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                if (!value && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) EventSystem.current.SetSelectedGameObject(null);
                Refresh(false);
            }
        }

        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            foreach (CanvasGroup g in CanvasGroup.Above(transform)) if (!g.interactable) return false;
            return true;
        }

        SelectionState Evaluate()
        {
            if (!IsInteractable()) return SelectionState.Disabled;
            if (m_Down && m_Inside) return SelectionState.Pressed;
            return m_Inside || m_Selected ? SelectionState.Highlighted : SelectionState.Normal;
        }
        /// <summary>Re-derives the state; a change (or force) calls DoStateTransition.</summary>
        void Refresh(bool force)
        {
            if (!IsActive()) return;
            SelectionState s = Evaluate();
            if (s == m_State && !force) return;
            m_State = s;
            DoStateTransition(s, true);
        }
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            // The Animation transition does nothing in this stub, whereas Unity sets the matching
            // trigger on an Animator. The instant argument is also ignored, where Unity
            // cross-fades the tint over fadeDuration unless instant is set.
            if (m_Transition == Transition.ColorTint && m_TargetGraphic != null)
            {
                Color c = state == SelectionState.Highlighted ? m_Colors.highlightedColor : state == SelectionState.Pressed ? m_Colors.pressedColor
                        : state == SelectionState.Disabled ? m_Colors.disabledColor : m_Colors.normalColor;
                m_TargetGraphic.canvasRenderer.SetColor(c * m_Colors.colorMultiplier);
            }
            else if (m_Transition == Transition.SpriteSwap && image != null)
            {
                image.overrideSprite = state == SelectionState.Highlighted ? m_SpriteState.highlightedSprite : state == SelectionState.Pressed ? m_SpriteState.pressedSprite
                        : state == SelectionState.Disabled ? m_SpriteState.disabledSprite : null;
            }
        }

        internal override bool needsRectTransform { get { return true; } }
        protected override void Awake() { if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable() { base.OnEnable(); m_State = Evaluate(); DoStateTransition(m_State, true); }
        protected override void OnDisable() { m_Inside = m_Down = m_Selected = false; base.OnDisable(); }
        protected override void OnCanvasGroupChanged() { Refresh(false); }

        public virtual void OnPointerDown(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) { m_Down = true; Refresh(false); } }
        public virtual void OnPointerUp(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) { m_Down = false; Refresh(false); } }
        public virtual void OnPointerEnter(PointerEventData eventData) { m_Inside = true; Refresh(false); }
        public virtual void OnPointerExit(PointerEventData eventData) { m_Inside = false; Refresh(false); }
        public virtual void OnSelect(BaseEventData eventData) { m_Selected = true; Refresh(false); }
        public virtual void OnDeselect(BaseEventData eventData) { m_Selected = false; Refresh(false); }
    }

    /// <summary>
    /// Unlike Unity's Button, this one is no ISubmitHandler, so a submit event never invokes
    /// onClick.
    /// </summary>
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) m_OnClick.Invoke();
        }
    }

    /// <summary>A click flips isOn; in a group, turning one on turns the others off (and the last one stays on unless allowSwitchOff).</summary>
    public class Toggle : Selectable, IPointerClickHandler
    {
        public enum ToggleTransition { None, Fade }
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        /// <summary>The check mark: shown (alpha 1) while on, hidden (alpha 0) while off.</summary>
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] ToggleGroup m_Group;
        [SerializeField] bool m_IsOn;

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.m_Toggles.Remove(this);
                m_Group = value;
                if (m_Group != null && IsActive()) Join();
            }
        }
        public bool isOn { get { return m_IsOn; } set { Set(value); } }

        void Set(bool value)
        {
            if (m_IsOn == value) return;
            if (!value && m_Group != null && IsActive() && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this)) return;
            m_IsOn = value;
            if (value && m_Group != null && IsActive()) m_Group.TurnOthersOff(this);
            ShowCheck();
            onValueChanged.Invoke(m_IsOn);
        }
        void Join()
        {
            if (!m_Group.m_Toggles.Contains(this)) m_Group.m_Toggles.Add(this);
            if (m_IsOn) m_Group.TurnOthersOff(this);
        }
        /// <summary>
        /// The alpha is set at once whatever toggleTransition is, whereas Unity cross-fades it
        /// briefly when it is Fade.
        /// </summary>
        void ShowCheck() { if (graphic != null) graphic.canvasRenderer.SetAlpha(m_IsOn ? 1f : 0f); }

        protected override void OnEnable() { base.OnEnable(); if (m_Group != null) Join(); ShowCheck(); }
        protected override void OnDisable() { if (m_Group != null) m_Group.m_Toggles.Remove(this); base.OnDisable(); }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable()) isOn = !isOn;
        }
        /// <summary>
        /// Toggle lists no ISubmitHandler here, unlike Unity's Toggle.
        /// </summary>
        public virtual void OnSubmit(BaseEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
    }

    /// <summary>
    /// Lacks Unity's public RegisterToggle, ActiveToggles, AnyTogglesOn and SetAllTogglesOff, so
    /// toggles join only through Toggle.group and Toggle.OnEnable.
    /// </summary>
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        [NonSerialized] internal readonly List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }
        internal bool AnyOtherOn(Toggle except) { return m_Toggles.Exists(t => t != except && t.isOn); }
        internal void TurnOthersOff(Toggle on)
        {
            bool keep = m_AllowSwitchOff;
            m_AllowSwitchOff = true;
            foreach (Toggle t in m_Toggles.ToArray()) if (t != on) t.isOn = false;
            m_AllowSwitchOff = keep;
        }
    }
}
