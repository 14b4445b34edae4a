// Stand-in for the Unity engine (a host that is not rebuilt): Collider (box, sphere, capsule) with real ray and overlap tests,
// and Rigidbody, which keeps its values (no simulation).

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        /// <summary>The first hit of the ray with this collider grown by 'inflate', within maxDistance.</summary>
        internal virtual bool Cast(Ray ray, float inflate, float maxDistance, out float distance, out Vector3 normal) { distance = 0f; normal = Vector3.zero; return false; }
        /// <summary>The point of the collider nearest to p (p itself when inside).</summary>
        public virtual Vector3 ClosestPoint(Vector3 position) { return transform.position; }

        internal static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            float len2 = ab.sqrMagnitude;
            return len2 <= 0f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2);
        }
        /// <summary>p when it lies within r of c, else the point at r from c towards p.</summary>
        internal static Vector3 WithinRadius(Vector3 p, Vector3 c, float r)
        {
            Vector3 d = p - c;
            return d.magnitude <= r ? p : c + d.normalized * r;
        }
        internal static bool RaySphere(Ray ray, Vector3 c, float r, out float t)
        {
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - r * r;
            t = 0f;
            if (cc <= 0f) return false;
            float disc = b * b - cc;
            if (disc < 0f) return false;
            t = -b - Mathf.Sqrt(disc);
            return t >= 0f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return Bounds.Transformed(transform.localToWorldMatrix, center, size * 0.5f); } }
        internal override bool Cast(Ray ray, float inflate, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0f; normal = Vector3.zero;
            Matrix4x4 w2l = transform.worldToLocalMatrix;
            Vector3 o = w2l.MultiplyPoint3x4(ray.origin), d = w2l.MultiplyVector(ray.direction);
            Vector3 s = transform.lossyScale;
            Vector3 half = size * 0.5f + new Vector3(inflate / Mathf.Max(Mathf.Abs(s.x), 1e-6f), inflate / Mathf.Max(Mathf.Abs(s.y), 1e-6f), inflate / Mathf.Max(Mathf.Abs(s.z), 1e-6f));
            Vector3 min = center - half, max = center + half;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1; float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                float sg = -1f;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; sg = 1f; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = sg; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0f || tmin > maxDistance) return false;
            Vector3 ln = Vector3.zero; ln[axis] = sign;
            distance = tmin;
            normal = w2l.transpose.MultiplyVector(ln).normalized;
            return true;
        }
        public override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            Vector3 h = size * 0.5f;
            p = new Vector3(Mathf.Clamp(p.x, center.x - h.x, center.x + h.x), Mathf.Clamp(p.y, center.y - h.y, center.y + h.y), Mathf.Clamp(p.z, center.z - h.z, center.z + h.z));
            return transform.TransformPoint(p);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
        public override Bounds bounds { get { return new Bounds(WorldCenter, Vector3.one * (2f * WorldRadius)); } }
        internal override bool Cast(Ray ray, float inflate, float maxDistance, out float distance, out Vector3 normal)
        {
            normal = Vector3.zero;
            if (!RaySphere(ray, WorldCenter, WorldRadius + inflate, out distance) || distance > maxDistance) return false;
            normal = (ray.GetPoint(distance) - WorldCenter).normalized;
            return true;
        }
        public override Vector3 ClosestPoint(Vector3 position)
        {
            return WithinRadius(position, WorldCenter, WorldRadius);
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>The axis of the capsule: 0 = X, 1 = Y, 2 = Z.</summary>
        public int direction { get; set; } = 1;

        internal void Segment(out Vector3 a, out Vector3 b, out float r)
        {
            Vector3 s = transform.lossyScale, axis = Vector3.zero;
            axis[direction] = 1f;
            float along = Mathf.Abs(s[direction]);
            float across = Mathf.Max(Mathf.Abs(s[(direction + 1) % 3]), Mathf.Abs(s[(direction + 2) % 3]));
            r = radius * across;
            float half = Mathf.Max(height * along * 0.5f - r, 0f);
            Vector3 c = transform.TransformPoint(center), dir = transform.TransformDirection(axis);
            a = c - dir * half; b = c + dir * half;
        }
        public override Bounds bounds
        {
            get
            {
                Segment(out Vector3 a, out Vector3 b, out float r);
                var bb = new Bounds(a, Vector3.one * 2f * r);
                bb.Encapsulate(new Bounds(b, Vector3.one * 2f * r));
                return bb;
            }
        }
        internal override bool Cast(Ray ray, float inflate, float maxDistance, out float distance, out Vector3 normal)
        {
            Segment(out Vector3 a, out Vector3 b, out float r);
            r += inflate;
            distance = float.PositiveInfinity; normal = Vector3.zero;
            if ((ClosestOnSegment(a, b, ray.origin) - ray.origin).sqrMagnitude <= r * r) return false;
            float t;
            if (RaySphere(ray, a, r, out t) && t < distance) distance = t;
            if (RaySphere(ray, b, r, out t) && t < distance) distance = t;
            // The side: the ray against the infinite cylinder, kept where the hit lies between the ends.
            Vector3 axis = b - a;
            float len = axis.magnitude;
            if (len > 0f)
            {
                axis /= len;
                Vector3 oc = ray.origin - a, d = ray.direction;
                Vector3 dp = d - axis * Vector3.Dot(d, axis), op = oc - axis * Vector3.Dot(oc, axis);
                float qa = dp.sqrMagnitude, qb = 2f * Vector3.Dot(dp, op), qc = op.sqrMagnitude - r * r, disc = qb * qb - 4f * qa * qc;
                if (qa > 1e-12f && disc >= 0f)
                {
                    t = (-qb - Mathf.Sqrt(disc)) / (2f * qa);
                    float h = Vector3.Dot(ray.GetPoint(t) - a, axis);
                    if (t >= 0f && h >= 0f && h <= len && t < distance) distance = t;
                }
            }
            if (float.IsPositiveInfinity(distance) || distance > maxDistance) return false;
            Vector3 p = ray.GetPoint(distance);
            normal = (p - ClosestOnSegment(a, b, p)).normalized;
            return true;
        }
        public override Vector3 ClosestPoint(Vector3 position)
        {
            Segment(out Vector3 a, out Vector3 b, out float r);
            return WithinRadius(position, ClosestOnSegment(a, b, position), r);
        }
    }

    public class Rigidbody : Component
    {
        public float drag { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        /// <summary>
        /// Reads and writes the transform straight away; in Unity, setting Rigidbody.position moves
        /// the body, and the transform only follows at the next physics step.
        /// </summary>
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
    }
}
