// Stand-in for the Unity engine (a host that is not rebuilt): GameObject with its components, activation and lookup.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_DontDestroyOnLoad;
        internal int m_SceneHandle;
        bool m_ActiveSelf = true;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_SceneHandle = EngineHost.ActiveSceneHandle;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            EngineHost.Register(this);
            if (components != null) foreach (Type t in components) AddComponent(t);
        }
        // Used by Instantiate: no components yet, the copy adds them.
        GameObject(string name, bool bare)
        {
            this.name = name;
            m_SceneHandle = EngineHost.ActiveSceneHandle;
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is stored here; Unity accepts only layers 0 to 31 and logs an error for any
        /// other value.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.parent)
                    if (!t.gameObject.m_ActiveSelf) return false;
                return !m_Destroyed;
            }
        }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            var before = SnapshotActive();
            m_ActiveSelf = value;
            NotifyActivation(before);
        }

        internal List<KeyValuePair<GameObject, bool>> SnapshotActive()
        {
            var list = new List<KeyValuePair<GameObject, bool>>();
            foreach (Transform t in m_Transform.SelfAndDescendants()) list.Add(new KeyValuePair<GameObject, bool>(t.gameObject, t.gameObject.activeInHierarchy));
            return list;
        }
        internal static void NotifyActivation(List<KeyValuePair<GameObject, bool>> before)
        {
            foreach (var pair in before)
            {
                bool now = pair.Key.activeInHierarchy;
                if (now == pair.Value) continue;
                foreach (Component c in pair.Key.m_Components.ToArray())
                {
                    if (c is Behaviour b) { if (now) b.OnBecameActive(); else b.OnBecameInactive(); }
                }
            }
        }

        public Component AddComponent(Type componentType) { return AddComponent(componentType, true); }
        /// <summary>Not live: a component of an asset, neither registered with the frame loop nor given Awake or OnEnable.</summary>
        internal Component AddComponent(Type componentType, bool live)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: '" + componentType + "' is not a component type");
                return null;
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            if (c is Transform nt)
            {
                // A RectTransform takes the place of the plain Transform, keeping the hierarchy and the local values.
                m_Transform.ReplaceWith(nt);
                m_Components[m_Components.IndexOf(m_Transform)] = nt;
                m_Transform = nt;
                return nt;
            }
            // No RequireComponent attribute is looked at here, so no required components are added
            // first, as Unity's AddComponent would add them.
            m_Components.Add(c);
            c.OnAddedByAddComponent();
            if (live && c is Behaviour b)
            {
                EngineHost.Register(b);
                if (activeInHierarchy) b.OnBecameActive();
            }
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components) if (!c.m_Destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }
        public T[] GetComponents<T>() { return ConvertAll<T>(GetComponents(typeof(T))); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in m_Transform.SelfAndDescendants())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            foreach (Transform t in m_Transform.SelfAndDescendants())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                list.AddRange(t.gameObject.GetComponents(type));
            }
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return ConvertAll<T>(GetComponentsInChildren(typeof(T), false)); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return ConvertAll<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        /// <summary>
        /// Inactive objects are searched too in this stub, unlike Unity, where this overload
        /// without includeInactive only finds components on active GameObjects.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        internal static T[] ConvertAll<T>(Component[] src)
        {
            var r = new T[src.Length];
            for (int i = 0; i < src.Length; i++) r[i] = (T)(object)src[i];
            return r;
        }

        /// <summary>Calls the named method on every component that has one (Unity's SendMessage).</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour mb && EngineHost.Invoke(mb, methodName, value)) found = true;
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>Sends an engine message to each behaviour here that has had its Awake (all but <paramref name="except"/>).</summary>
        internal void TellAwoken(string message, Behaviour except = null)
        {
            foreach (Component c in m_Components.ToArray())
                if (c is Behaviour b && b.m_Awoken && !ReferenceEquals(b, except)) EngineHost.SendMessage(b, message);
        }

        /// <summary>Finds an active GameObject by name, or by a path "a/b/c" from a root.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in EngineHost.AllGameObjects())
                {
                    if (go.transform.parent != null || go.name != rootName || !go.activeInHierarchy) continue;
                    if (slash < 0) return go;
                    Transform t = go.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in EngineHost.AllGameObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform child in m_Transform.Children()) child.gameObject.DestroyNow();
            foreach (Component c in m_Components.ToArray())
            {
                if (c is Behaviour b) b.OnDestroying(wasActive);
                c.m_Destroyed = true;
            }
            m_Transform.DetachFromParent();
            m_Destroyed = true;
            EngineHost.Unregister(this);
        }

        internal GameObject CloneHierarchy(Dictionary<object, object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(map, pairs);
            foreach (var pair in pairs)
                if (!(pair.Key is Transform)) { CopyFields(pair.Key, pair.Value, typeof(Component), map); pair.Value.AfterClone(); }
            return root;
        }
        GameObject CloneTree(Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(name, true) { layer = layer, tag = tag, isStatic = isStatic, hideFlags = hideFlags };
            copy.m_ActiveSelf = m_ActiveSelf;
            map[this] = copy;
            foreach (Component c in m_Components)
            {
                if (c.m_Destroyed) continue;
                Component nc = c is Transform t ? t.CloneDetached() : (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = copy;
                if (nc is Transform nt) copy.m_Transform = nt;
                copy.m_Components.Add(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            EngineHost.Register(copy);
            foreach (Transform child in m_Transform.Children())
            {
                GameObject cc = child.gameObject.CloneTree(map, pairs);
                cc.transform.SetParentRaw(copy.m_Transform);
            }
            return copy;
        }
        internal void AwakeHierarchyAfterClone()
        {
            // The hierarchy is listed first: an Awake that gives an object a RectTransform must not cut the walk short.
            foreach (Transform t in new List<Transform>(m_Transform.SelfAndDescendants()))
                foreach (Component c in t.gameObject.m_Components.ToArray())
                    if (c is Behaviour b)
                    {
                        EngineHost.Register(b);
                        if (t.gameObject.activeInHierarchy) b.OnBecameActive();
                    }
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
