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

        /// <summary>Copies the serialized fields of src into dst, pointing references into the copied hierarchy at their copies. The engine's
        /// own fields stand for its native data and are all copied; a script's are copied as Unity serializes them (public or [SerializeField],
        /// of a serializable type), and every other field keeps what the copy's constructor gave it.</summary>
        internal static void CopyFields(object src, object dst, Type stopAt, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && t != stopAt && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue; // as in Unity, the copy keeps its own initial value
                    if (!engine && (f.IsInitOnly || !f.IsPublic && !f.IsDefined(typeof(SerializeField), false) || !IsSerializedType(f.FieldType))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            if (v is IInstantiateCopy ic) return ic.InstantiateCopy();
            Type t = v.GetType();
            if (t.IsArray && t.GetArrayRank() == 1 || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                // A list or array is copied, its elements mapped or copied in turn.
                var src = (System.Collections.IList)v;
                var copy = t.IsArray ? Array.CreateInstance(t.GetElementType(), src.Count) : (System.Collections.IList)Activator.CreateInstance(t);
                for (int i = 0; i < src.Count; i++)
                {
                    object e = CopyValue(src[i], map);
                    if (t.IsArray) copy[i] = e; else copy.Add(e);
                }
                return copy;
            }
            if (!t.IsClass || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || !IsSerializedType(t)) return v;
            // A [Serializable] object (as AnimationCurve or the game's own) is copied as Unity copies serialized data.
            object c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            map[v] = c;
            CopyFields(v, c, null, map);
            return c;
        }
        /// <summary>Unity's serializable field types: primitives, enums, strings, engine structs and objects, [Serializable] types of the game
        /// or the engine, and arrays and Lists of these.</summary>
        static bool IsSerializedType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializedType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializedType(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(IInstantiateCopy).IsAssignableFrom(t)) return true;
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
            return t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t) && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false);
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
