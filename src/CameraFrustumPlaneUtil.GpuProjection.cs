/*
 * Tests whether a point or sphere lies inside a camera's view volume, using six planes taken from
 * the camera's combined GPU projection and view matrix. CalculateFrustumPlanes fills a Plane array
 * owned by the caller from a camera. isBoundingSphereInFrustum tests a sphere against any such
 * array. The instance methods run that test against the singleton's own array, which Init sizes to
 * six.
 */
using UnityEngine;

public class CameraFrustumPlaneUtil
{
    private static CameraFrustumPlaneUtil s_instance = null;
    /// <summary>
    /// Created on first access and then shared; Lua reaches the same object through its Instance
    /// getter.
    /// </summary>
    public static CameraFrustumPlaneUtil Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new CameraFrustumPlaneUtil();
            return s_instance;
        }
    }

    private Plane[] m_frustumPlanes = null;

    public void Init()
    {
        m_frustumPlanes = new Plane[6];
    }

    public bool IsPosVisable(Vector3 pos)
    {
        // Before Init the array is null, so every point reports not visible instead of throwing.
        if (m_frustumPlanes == null || m_frustumPlanes.Length <= 0)
        {
            return false;
        }

        // The point is tested as a sphere of radius 0.01, so a point up to 0.01 units outside a
        // plane still counts as visible.
        return isSphereVisable(pos, 0.01f);
    }

    public bool isSphereVisable(Vector3 pos, float radius)
    {
        return isBoundingSphereInFrustum(m_frustumPlanes, pos.x, pos.y, pos.z, radius);
    }

    public static void CalculateFrustumPlanes(Camera camera, ref Plane[] frustumPlanes)
    {
        // GL.GetGPUProjectionMatrix adapts the projection to the graphics API's clip-space
        // conventions. Multiplying it by the view matrix gives one matrix from world space to clip
        // space.
        Matrix4x4 worldToDeviceMatrix = GL.GetGPUProjectionMatrix(camera.projectionMatrix, false) * camera.worldToCameraMatrix;

        // The array is reallocated when it is null or shorter than six; the ref lets the caller
        // receive the new one.
        if (frustumPlanes == null || frustumPlanes.Length < 6)
        {
            frustumPlanes = new Plane[6];
        }

        // Each plane is the fourth matrix row plus or minus one of the first three, so it keeps
        // points whose clip coordinate lies within plus or minus w. The normals are not
        // normalized. Writing .normal on an array element changes the stored struct in place.
        frustumPlanes[0].normal = new Vector3(worldToDeviceMatrix.m30 + worldToDeviceMatrix.m00, worldToDeviceMatrix.m31 + worldToDeviceMatrix.m01, worldToDeviceMatrix.m32 + worldToDeviceMatrix.m02);
        frustumPlanes[1].normal = new Vector3(worldToDeviceMatrix.m30 - worldToDeviceMatrix.m00, worldToDeviceMatrix.m31 - worldToDeviceMatrix.m01, worldToDeviceMatrix.m32 - worldToDeviceMatrix.m02);
        frustumPlanes[2].normal = new Vector3(worldToDeviceMatrix.m30 - worldToDeviceMatrix.m10, worldToDeviceMatrix.m31 - worldToDeviceMatrix.m11, worldToDeviceMatrix.m32 - worldToDeviceMatrix.m12);
        frustumPlanes[3].normal = new Vector3(worldToDeviceMatrix.m30 + worldToDeviceMatrix.m10, worldToDeviceMatrix.m31 + worldToDeviceMatrix.m11, worldToDeviceMatrix.m32 + worldToDeviceMatrix.m12);
        frustumPlanes[4].normal = new Vector3(worldToDeviceMatrix.m30 + worldToDeviceMatrix.m20, worldToDeviceMatrix.m31 + worldToDeviceMatrix.m21, worldToDeviceMatrix.m32 + worldToDeviceMatrix.m22);
        frustumPlanes[5].normal = new Vector3(worldToDeviceMatrix.m30 - worldToDeviceMatrix.m20, worldToDeviceMatrix.m31 - worldToDeviceMatrix.m21, worldToDeviceMatrix.m32 - worldToDeviceMatrix.m22);

        frustumPlanes[0].distance = worldToDeviceMatrix.m33 + worldToDeviceMatrix.m03;
        frustumPlanes[1].distance = worldToDeviceMatrix.m33 - worldToDeviceMatrix.m03;
        frustumPlanes[2].distance = worldToDeviceMatrix.m33 - worldToDeviceMatrix.m13;
        frustumPlanes[3].distance = worldToDeviceMatrix.m33 + worldToDeviceMatrix.m13;
        frustumPlanes[4].distance = worldToDeviceMatrix.m33 + worldToDeviceMatrix.m23;
        frustumPlanes[5].distance = worldToDeviceMatrix.m33 - worldToDeviceMatrix.m23;
    }

    #region private function
    public static bool isBoundingSphereInFrustum(Plane[] frustumPlanes, float cx, float cy, float cz, float r)
    {
        float px = 0f;
        float py = 0f;
        float pz = 0f;
        float dis = 0f;
        for (int i = 0; i < 6; ++i)
        {
            // The normals are not unit length, so r is divided by the normal's length. This pushes
            // the centre r world units along the normal, and the sphere is rejected only when even
            // that point is outside. Example: normal (0,0,2), distance 0, r 0.5 and centre z -1
            // give p.z -0.5 and dis -1 <= 0, so the sphere is not visible.
            float rn = r / frustumPlanes[i].normal.magnitude;
            px = frustumPlanes[i].normal.x * rn + cx;
            py = frustumPlanes[i].normal.y * rn + cy;
            pz = frustumPlanes[i].normal.z * rn + cz;

            dis = frustumPlanes[i].normal.x * px + frustumPlanes[i].normal.y * py + frustumPlanes[i].normal.z * pz;

            if (dis <= -frustumPlanes[i].distance)
                return false;
        }

        return true;
    }
    #endregion
}
