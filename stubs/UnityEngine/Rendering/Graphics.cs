// Stand-in for the Unity engine (a host that is not rebuilt): Graphics (Blit copies pixels where both sides hold them; no shader runs)
// and GeometryUtility (real frustum maths).
namespace UnityEngine
{
    public static class Graphics
    {
        /// <summary>The material of the last Blit, for the host to inspect.</summary>
        public static Material lastBlitMaterial { get; private set; }

        public static void Blit(Texture source, RenderTexture dest) { Blit(source, dest, null, -1); }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { Blit(source, dest, mat, -1); }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
        {
            lastBlitMaterial = mat;
            if (dest == null || source == null || source.m_Pixels == null) return;
            dest.m_Pixels = Texture.Resample(source.m_Pixels, source.width, source.height, dest.width, dest.height);
        }
    }

    public static class GeometryUtility
    {
        /// <summary>The six planes (left, right, bottom, top, near, far) of a camera's frustum, normals pointing inwards.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera) { return CalculateFrustumPlanes(camera.projectionMatrix * camera.worldToCameraMatrix); }
        public static Plane[] CalculateFrustumPlanes(Matrix4x4 worldToProjectionMatrix)
        {
            var planes = new Plane[6];
            CalculateFrustumPlanes(worldToProjectionMatrix, planes);
            return planes;
        }
        public static void CalculateFrustumPlanes(Camera camera, Plane[] planes) { CalculateFrustumPlanes(camera.projectionMatrix * camera.worldToCameraMatrix, planes); }
        public static void CalculateFrustumPlanes(Matrix4x4 m, Plane[] planes)
        {
            Vector4 r0 = m.GetRow(0), r1 = m.GetRow(1), r2 = m.GetRow(2), r3 = m.GetRow(3);
            planes[0] = Make(r3 + r0); planes[1] = Make(r3 - r0);
            planes[2] = Make(r3 + r1); planes[3] = Make(r3 - r1);
            planes[4] = Make(r3 + r2); planes[5] = Make(r3 - r2);
        }
        static Plane Make(Vector4 v)
        {
            var n = new Vector3(v.x, v.y, v.z);
            float len = n.magnitude;
            return len > 0f ? new Plane(n / len, v.w / len) : new Plane(n, v.w);
        }
        /// <summary>False when the box lies wholly behind one of the planes.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 c = bounds.center, e = bounds.extents;
            foreach (Plane p in planes)
            {
                Vector3 n = p.normal;
                float r = e.x * Mathf.Abs(n.x) + e.y * Mathf.Abs(n.y) + e.z * Mathf.Abs(n.z);
                if (Vector3.Dot(n, c) + p.distance + r < 0f) return false;
            }
            return true;
        }
    }
}
