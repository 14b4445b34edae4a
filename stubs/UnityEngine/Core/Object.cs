// Stand-in for the Unity engine (a host that is not rebuilt): UnityEngine.Object with Unity's "fake null" after Destroy, Instantiate (copying
// nested serializable data) and the object registry.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }

    /// <summary>A serialized field value that Instantiate copies instead of sharing (UnityEvent).</summary>
    internal interface IInstantiateCopy { object InstantiateCopy(); }

    public class Object
    {
        static int s_NextId = 1;
        int m_InstanceId = System.Threading.Interlocked.Increment(ref s_NextId);
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return m_InstanceId; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return m_InstanceId; }
        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && !IsAlive(this)); }

        static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }
        public static implicit operator bool(Object exists) { return IsAlive(exists); }
        public static bool operator ==(Object x, Object y)
        {
            bool xa = IsAlive(x), ya = IsAlive(y);
            if (!xa && !ya) return true;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }

        /// <summary>Destroys at the end of the frame (or after t seconds).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsAlive(obj)) return;
            EngineHost.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            if (!IsAlive(obj)) return;
            obj.DestroyNow();
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        internal virtual void DestroyNow() { m_Destroyed = true; }

        /// <summary>A copy made for Instantiate; GameObject and Component copy their hierarchy instead.</summary>
        internal virtual Object CloneObject()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_Destroyed = false;
            copy.m_InstanceId = System.Threading.Interlocked.Increment(ref s_NextId);
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static Object Instantiate(Object original) { return Instantiate(original, null, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                Object plain = original.CloneObject();
                plain.name = original.name + "(Clone)";
                return plain;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject go = srcGo.CloneHierarchy(map);
            go.name = srcGo.name + "(Clone)";
            if (parent != null) go.transform.SetParent(parent, instantiateInWorldSpace);
            go.AwakeHierarchyAfterClone();
            return original is Component ? (Object)map[original] : go;
        }

        /// <summary>Copies every field of src into dst, pointing references into the copied hierarchy at their copies.</summary>
        internal static void CopyFields(object src, object dst, Type stopAt, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && t != stopAt && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue; // as in Unity, the copy keeps its own initial value
                    object v = f.GetValue(src);
                    if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    else if (v is IInstantiateCopy ic) v = ic.InstantiateCopy();
                    else v = SerializedCopy(v, map);
                    f.SetValue(dst, v);
                }
            }
        }
        /// <summary>A [Serializable] object of the game's own (or an array or List of them) is copied as Unity copies serialized data,
        /// its references into the copied hierarchy pointing at their copies; anything else is kept.</summary>
        static object SerializedCopy(object v, Dictionary<object, object> map)
        {
            Type t = v?.GetType(), et = t == null ? null : t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            if (et != null && IsSerializedClass(et))
            {
                var src = (System.Collections.IList)v;
                var copy = t.IsArray ? Array.CreateInstance(et, src.Count) : (System.Collections.IList)Activator.CreateInstance(t);
                for (int i = 0; i < src.Count; i++)
                {
                    object e = src[i] != null && map.TryGetValue(src[i], out object m) ? m : SerializedCopy(src[i], map);
                    if (t.IsArray) copy[i] = e; else copy.Add(e);
                }
                return copy;
            }
            if (t == null || !IsSerializedClass(t)) return v;
            object c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            map[v] = c;
            CopyFields(v, c, null, map);
            return c;
        }
        static bool IsSerializedClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineHost.AllObjectsOfType(type, false)) return o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (Object o in EngineHost.AllObjectsOfType(typeof(T), false)) list.Add((T)o);
            return list.ToArray();
        }
    }
}
