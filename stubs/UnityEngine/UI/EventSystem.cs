// Stand-in for the Unity engine (a host that is not rebuilt): UnityEngine.EventSystems — UIBehaviour, the pointer event data and handler interfaces, ExecuteEvents, raycasters, the EventSystem and a mouse input module.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>Base of the UI components: the engine messages as overridable methods.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
        public bool IsDestroyed() { return this == null; }
        protected virtual void OnRectTransformDimensionsChange() { }
        protected virtual void OnTransformParentChanged() { }
        protected virtual void OnCanvasGroupChanged() { }

        /// <summary>Components that live on a RectTransform get one when added.</summary>
        internal virtual bool needsRectTransform { get { return false; } }
        internal override void OnAddedByAddComponent()
        {
            if (needsRectTransform && !(transform is RectTransform)) gameObject.AddComponent<RectTransform>();
        }
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped and nothing is stored. Unity's BaseEventData also
        /// carries used, Use() and selectedObject, so a handler here cannot mark an event as used.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    /// <summary>What the input module knows about the mouse pointer.</summary>
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 scrollDelta { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public bool dragging { get; set; }
        public bool eligibleForClick { get; set; }
        public Camera pressEventCamera { get { return pointerPressRaycast.module != null ? pointerPressRaycast.module.eventCamera : null; } }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public BaseRaycaster module;
        /// <summary>Drawing order of the hit graphic (higher is on top) and the sorting order of its canvas.</summary>
        public int depth, sortingOrder;
    }

    /// <summary>Finds what lies under a screen point; every enabled raycaster is asked by EventSystem.RaycastAll.</summary>
    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> s_All = new List<BaseRaycaster>();
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        public abstract Camera eventCamera { get; }
        protected override void OnEnable() { base.OnEnable(); if (!s_All.Contains(this)) s_All.Add(this); }
        protected override void OnDisable() { s_All.Remove(this); base.OnDisable(); }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, d) => h.OnPointerEnter((PointerEventData)d);
        public static readonly EventFunction<IPointerExitHandler> pointerExitHandler = (h, d) => h.OnPointerExit((PointerEventData)d);
        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown((PointerEventData)d);
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, d) => h.OnPointerUp((PointerEventData)d);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, d) => h.OnPointerClick((PointerEventData)d);
        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, d) => h.OnBeginDrag((PointerEventData)d);
        public static readonly EventFunction<IDragHandler> dragHandler = (h, d) => h.OnDrag((PointerEventData)d);
        public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, d) => h.OnEndDrag((PointerEventData)d);
        public static readonly EventFunction<IDropHandler> dropHandler = (h, d) => h.OnDrop((PointerEventData)d);
        public static readonly EventFunction<IScrollHandler> scrollHandler = (h, d) => h.OnScroll((PointerEventData)d);
        public static readonly EventFunction<ISelectHandler> selectHandler = (h, d) => h.OnSelect(d);
        public static readonly EventFunction<IDeselectHandler> deselectHandler = (h, d) => h.OnDeselect(d);

        /// <summary>The enabled components of go that implement T.</summary>
        static List<T> Handlers<T>(GameObject go) where T : class, IEventSystemHandler
        {
            var list = new List<T>();
            if (go == null || !go.activeInHierarchy) return list;
            foreach (Component c in go.GetComponents<Component>())
                if (c is T h && !(c is Behaviour b && !b.enabled)) list.Add(h);
            return list;
        }

        /// <summary>Calls f on each handler of T on target; true when there was one. A handler's exception is logged.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> f) where T : class, IEventSystemHandler
        {
            List<T> list = Handlers<T>(target);
            foreach (T h in list)
            {
                try { f(h, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return list.Count > 0;
        }
        /// <summary>Sends to the nearest object from root upwards that handles T and returns it.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> f) where T : class, IEventSystemHandler
        {
            GameObject go = GetEventHandler<T>(root);
            if (go != null) Execute(go, eventData, f);
            return go;
        }
        public static GameObject GetEventHandler<T>(GameObject root) where T : class, IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
            return null;
        }
    }

    /// <summary>The current event system asks its input module each frame to turn input into events.</summary>
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        [NonSerialized] GameObject m_Selected;
        [NonSerialized] bool m_Selecting;

        public static EventSystem current { get { return s_Systems.Count > 0 ? s_Systems[0] : null; } }
        public int pixelDragThreshold { get; set; } = 10;
        public GameObject currentSelectedGameObject { get { return m_Selected; } }
        public BaseInputModule currentInputModule { get { return GetComponent<BaseInputModule>(); } }

        /// <summary>Sends deselect to the old selection and select to the new one.</summary>
        public void SetSelectedGameObject(GameObject selected)
        {
            // A nested call made while a select or deselect handler is running is silently
            // ignored. Unity also refuses it but logs an error.
            if (m_Selecting || selected == m_Selected) return;
            m_Selecting = true;
            var data = new BaseEventData(this);
            GameObject old = m_Selected;
            m_Selected = selected;
            ExecuteEvents.Execute(old, data, ExecuteEvents.deselectHandler);
            ExecuteEvents.Execute(selected, data, ExecuteEvents.selectHandler);
            m_Selecting = false;
        }

        /// <summary>Every raycaster's hits under eventData.position, the topmost first (higher canvas order, then drawn later).</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (BaseRaycaster r in BaseRaycaster.s_All.ToArray())
                if (r != null && r.IsActive()) r.Raycast(eventData, raycastResults);
            // Hits are ordered only by canvas sortingOrder, then by depth. Unity's comparer also
            // weighs camera depth, sorting layer and distance.
            raycastResults.Sort((a, b) => a.sortingOrder != b.sortingOrder ? b.sortingOrder.CompareTo(a.sortingOrder) : b.depth.CompareTo(a.depth));
        }

        /// <summary>Whether the mouse was over a UI object when the input module last looked.</summary>
        public bool IsPointerOverGameObject()
        {
            BaseInputModule m = currentInputModule;
            return m != null && m.IsPointerOverGameObject(-1);
        }

        protected override void OnEnable() { base.OnEnable(); s_Systems.Add(this); }
        protected override void OnDisable() { s_Systems.Remove(this); base.OnDisable(); }
        protected virtual void Update()
        {
            BaseInputModule m = currentInputModule;
            if (current == this && m != null && m.isActiveAndEnabled) m.Process();
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem { get { return GetComponent<EventSystem>(); } }
        public abstract void Process();
        public virtual bool IsPointerOverGameObject(int pointerId) { return false; }
        internal override void OnAddedByAddComponent() { if (GetComponent<EventSystem>() == null) gameObject.AddComponent<EventSystem>(); }
    }

    /// <summary>
    /// The left mouse button as one pointer: enter/exit follow the topmost raycast hit, a press sends down (and selects the
    /// nearest selectable), a release sends up and, over the object that took the down, click; moving past the drag
    /// threshold while pressed sends begin drag, drag and end drag (and drop on release), cancelling the click.
    /// The scroll wheel sends scroll.
    /// </summary>
    public class StandaloneInputModule : BaseInputModule
    {
        [NonSerialized] PointerEventData m_Pointer;
        [NonSerialized] readonly List<RaycastResult> m_Hits = new List<RaycastResult>();

        public override bool IsPointerOverGameObject(int pointerId) { return m_Pointer != null && m_Pointer.pointerEnter != null; }

        /// <summary>
        /// Only the left mouse button and the scroll wheel are read. Unity's module also handles
        /// the right and middle buttons and touches, and it sends move, submit and cancel events to
        /// the selected object.
        /// </summary>
        public override void Process()
        {
            EventSystem es = eventSystem;
            if (m_Pointer == null) m_Pointer = new PointerEventData(es) { position = Input.mousePosition };
            PointerEventData p = m_Pointer;
            Vector2 pos = Input.mousePosition;
            p.delta = pos - p.position;
            p.position = pos;
            p.scrollDelta = Input.mouseScrollDelta;
            es.RaycastAll(p, m_Hits);
            p.pointerCurrentRaycast = m_Hits.Count > 0 ? m_Hits[0] : new RaycastResult();
            m_Hits.Clear();
            GameObject hit = p.pointerCurrentRaycast.gameObject;

            Hover(p, hit);
            if (Input.GetMouseButtonDown(0)) Press(es, p, hit);
            if (Input.GetMouseButton(0) && p.pointerDrag != null && p.delta != Vector2.zero) Drag(es, p);
            if (Input.GetMouseButtonUp(0)) Release(p, hit);
            if (p.scrollDelta != Vector2.zero) ExecuteEvents.ExecuteHierarchy(hit, p, ExecuteEvents.scrollHandler);
        }

        static List<GameObject> Chain(GameObject go)
        {
            var list = new List<GameObject>();
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent) list.Add(t.gameObject);
            return list;
        }
        /// <summary>Exit to the objects the pointer left, enter to those it reached (each with its parents).</summary>
        static void Hover(PointerEventData p, GameObject hit)
        {
            if (p.pointerEnter == hit) return;
            List<GameObject> was = Chain(p.pointerEnter), now = Chain(hit);
            p.pointerEnter = hit;
            foreach (GameObject go in was) if (!now.Contains(go)) ExecuteEvents.Execute(go, p, ExecuteEvents.pointerExitHandler);
            foreach (GameObject go in now) if (!was.Contains(go)) ExecuteEvents.Execute(go, p, ExecuteEvents.pointerEnterHandler);
        }
        static void Press(EventSystem es, PointerEventData p, GameObject hit)
        {
            p.button = PointerEventData.InputButton.Left;
            p.pressPosition = p.position;
            p.pointerPressRaycast = p.pointerCurrentRaycast;
            p.dragging = false;
            p.eligibleForClick = true;
            // The nearest select handler is selected directly. Unity instead clears a selection
            // that differs, and leaves it to the pressed object to select itself (a Selectable
            // does this in its pointer-down handler).
            es.SetSelectedGameObject(ExecuteEvents.GetEventHandler<ISelectHandler>(hit));
            p.pointerPress = ExecuteEvents.ExecuteHierarchy(hit, p, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit);
            p.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(hit);
        }
        static void Drag(EventSystem es, PointerEventData p)
        {
            if (!p.dragging)
            {
                if ((p.position - p.pressPosition).magnitude < es.pixelDragThreshold) return;
                p.dragging = true;
                ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.beginDragHandler);
                if (p.pointerPress != p.pointerDrag)
                {
                    ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerUpHandler);
                    p.pointerPress = null;
                    p.eligibleForClick = false;
                }
            }
            ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.dragHandler);
        }
        static void Release(PointerEventData p, GameObject hit)
        {
            ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerUpHandler);
            if (p.eligibleForClick && p.pointerPress != null && p.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit))
                ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerClickHandler);
            if (p.dragging)
            {
                ExecuteEvents.ExecuteHierarchy(hit, p, ExecuteEvents.dropHandler);
                ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.endDragHandler);
            }
            p.pointerPress = null;
            p.pointerDrag = null;
            p.dragging = false;
            p.eligibleForClick = false;
        }
    }
}
