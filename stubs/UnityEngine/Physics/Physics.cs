// Stand-in for the Unity engine (a host that is not rebuilt): Physics queries (Raycast, RaycastAll)
// over the enabled colliders of the active objects, trigger messages sent once a frame, RaycastHit and LayerMask with a fixed layer table.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
    }

    public struct LayerMask
    {
        // The project's layers: Unity's built-in ones and the names the game asks for, at fixed numbers.
        static readonly string[] s_Names = new string[32];
        static LayerMask()
        {
            string[] fixedNames = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
                "Juese", "Player", "Monster", "Item", "Floor", "Trriger", "Hide", "Bloom", "UIScene", "UIEffect", "UIHide" };
            Array.Copy(fixedNames, s_Names, fixedNames.Length);
        }

        int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < 32; i++) if (s_Names[i] != null && s_Names[i] == layerName) return i;
            return -1;
        }
        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null) throw new ArgumentNullException(nameof(layerNames));
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l != -1) mask |= 1 << l; }
            return mask;
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2, DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers { get; set; } = true;

        static IEnumerable<Collider> Colliders(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (Object o in EngineHost.AllObjectsOfType(typeof(Collider), false))
            {
                var c = (Collider)o;
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && (triggers || !c.isTrigger)) yield return c;
            }
        }
        static List<RaycastHit> Cast(Ray ray, float radius, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask, q))
            {
                if (!c.Cast(ray, radius, maxDistance, out float d, out Vector3 n)) continue;
                hits.Add(new RaycastHit { point = ray.GetPoint(d) - n * radius, normal = n, distance = d, m_Collider = c });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }
        static bool First(List<RaycastHit> hits, out RaycastHit hit)
        {
            hit = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return First(Cast(new Ray(origin, direction), 0f, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return First(Cast(ray, 0f, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);
        }
        /// <summary>
        /// Hits come back sorted nearest first, here and in the overload below; Unity's RaycastAll
        /// makes no promise about the order of its hits.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(ray, 0f, maxDistance, layerMask, queryTriggerInteraction).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layermask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(new Ray(origin, direction), 0f, maxDistance, layermask, queryTriggerInteraction).ToArray();
        }

        // Trigger pairs that overlapped at the last step, to send Enter once, Stay while, Exit after.
        static readonly HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        /// <summary>Sends OnTriggerEnter/Stay/Exit for overlapping pairs where one is a trigger and one side has a Rigidbody (run once a frame).</summary>
        internal static void StepTriggers()
        {
            var all = new List<Collider>(Colliders(~0, QueryTriggerInteraction.Collide));
            if (!all.Exists(c => c.isTrigger) && s_Touching.Count == 0) return;
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (!Overlap(a, b)) continue;
                    var key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                    now.Add(key);
                    Send(key, s_Touching.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter");
                }
            foreach (var key in s_Touching) if (!now.Contains(key)) Send(key, "OnTriggerExit");
            s_Touching.Clear();
            s_Touching.UnionWith(now);
        }
        static void Send((Collider, Collider) pair, string message)
        {
            if (pair.Item1) pair.Item1.gameObject.SendMessage(message, pair.Item2, SendMessageOptions.DontRequireReceiver);
            if (pair.Item2 && pair.Item1) pair.Item2.gameObject.SendMessage(message, pair.Item1, SendMessageOptions.DontRequireReceiver);
        }
        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa) return (b.ClosestPoint(sa.WorldCenter) - sa.WorldCenter).sqrMagnitude <= sa.WorldRadius * sa.WorldRadius;
            if (b is SphereCollider) return Overlap(b, a);
            if (a is CapsuleCollider ca)
            {
                ca.Segment(out Vector3 p0, out Vector3 p1, out float r);
                Vector3 c = Collider.ClosestOnSegment(p0, p1, b.bounds.center);
                return (b.ClosestPoint(c) - c).sqrMagnitude <= r * r;
            }
            if (b is CapsuleCollider) return Overlap(b, a);
            // Any pair without a sphere or capsule, such as two boxes, is tested only by their
            // world axis-aligned bounds, so rotated boxes can count as overlapping here where
            // Unity, which tests the actual shapes, sends no trigger message.
            return a.bounds.Intersects(b.bounds);
        }
        internal static void ResetTriggers() { s_Touching.Clear(); }
    }
}
