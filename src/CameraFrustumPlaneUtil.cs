/*
 * Tests whether a point or a sphere lies inside the main camera's view frustum. Each test rebuilds
 * six planes from the camera's projection times view matrix into one array, which the lazily
 * created singleton allocates in Init. It then checks the position against every plane. Plane
 * extraction uses two static scratch arrays that all callers share.
 */
using System;
using UnityEngine;

public class CameraFrustumPlaneUtil
{
    private static CameraFrustumPlaneUtil m_Instance;

    private Plane[] m_CameraPlanes;

    /// <summary>
    /// The first access creates the instance and calls Init, so m_CameraPlanes exists before any
    /// test runs.
    /// </summary>
    public static CameraFrustumPlaneUtil Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new CameraFrustumPlaneUtil();
                m_Instance.Init();
            }
            return m_Instance;
        }
    }

    public void Init()
    {
        m_CameraPlanes = new Plane[6];
    }

    /// <summary>
    /// Treats a point as a sphere of radius 0, so a point lying exactly on a plane counts as
    /// outside; Camera.main must exist.
    /// </summary>
    public bool IsPosVisable(Vector3 pos)
    {
        CalculateFrustumPlanes(Camera.main, ref m_CameraPlanes);
        return isBoundingSphereInFrustum(m_CameraPlanes,pos.x,pos.y,pos.z,0);
    }

    public bool isSphereVisable(Vector3 pos,float radius)
    {
        CalculateFrustumPlanes(Camera.main, ref m_CameraPlanes);
        return isBoundingSphereInFrustum(m_CameraPlanes, pos.x, pos.y, pos.z, radius);
    }

    /// <summary>
    /// Gives the index order that CalculateFrustumPlanes uses to write the planes.
    /// </summary>
    enum EPlaneType
    {
        Left = 0,
        Right,
        Bottom,
        Top,
        Near,
        Far
    }
    
    private static float[] m_RootVector = new float[4];
    private static float[] m_ComVector = new float[4]; 
    
    /// <summary>
    /// 计算摄像机的视锥体
    /// </summary>
    public static void CalculateFrustumPlanes(Camera camera, ref Plane[] panels)
    {
        // Clip space is projection times world-to-camera, so each plane comes out in world
        // coordinates.
        Matrix4x4 camPM = camera.projectionMatrix;
        Matrix4x4 camMatrixView = camera.worldToCameraMatrix;
        Matrix4x4 mClip = camPM * camMatrixView;

        // The fourth row is the base of every plane: the first row is added to it or subtracted
        // from it for left and right, the second for bottom and top, the third for near and far.
        m_RootVector[0] = mClip[3,0];
        m_RootVector[1] = mClip[3,1];
        m_RootVector[2] = mClip[3,2];
        m_RootVector[3] = mClip[3,3];

        m_ComVector[0] = mClip[0,0];
        m_ComVector[1] = mClip[0,1];
        m_ComVector[2] = mClip[0,2];
        m_ComVector[3] = mClip[0,3];
        //左
        CalcPlane(ref panels[0], m_ComVector[0] + m_RootVector[0], m_ComVector[1] + m_RootVector[1], m_ComVector[2] + m_RootVector[2], m_ComVector[3] + m_RootVector[3]);
        //右
        CalcPlane(ref panels[1], -m_ComVector[0] + m_RootVector[0], -m_ComVector[1] + m_RootVector[1], -m_ComVector[2] + m_RootVector[2], -m_ComVector[3] + m_RootVector[3]);

        m_ComVector[0] = mClip[1,0];
        m_ComVector[1] = mClip[1,1];
        m_ComVector[2] = mClip[1,2];
        m_ComVector[3] = mClip[1,3];
        //下
        CalcPlane(ref panels[2], m_ComVector[0] + m_RootVector[0], m_ComVector[1] + m_RootVector[1], m_ComVector[2] + m_RootVector[2], m_ComVector[3] + m_RootVector[3]);
        //上
        CalcPlane(ref panels[3], -m_ComVector[0] + m_RootVector[0], -m_ComVector[1] + m_RootVector[1], -m_ComVector[2] + m_RootVector[2], -m_ComVector[3] + m_RootVector[3]);

        //前
        m_ComVector[0] = mClip[2,0];
        m_ComVector[1] = mClip[2,1];
        m_ComVector[2] = mClip[2,2];
        m_ComVector[3] = mClip[2,3];
        CalcPlane(ref panels[4], m_ComVector[0] + m_RootVector[0], m_ComVector[1] + m_RootVector[1], m_ComVector[2] + m_RootVector[2], m_ComVector[3] + m_RootVector[3]);
        //后
        CalcPlane(ref panels[5], -m_ComVector[0] + m_RootVector[0], -m_ComVector[1] + m_RootVector[1], -m_ComVector[2] + m_RootVector[2], -m_ComVector[3] + m_RootVector[3]);
    }

    /// <summary>
    /// Divides the normal by its length and scales the distance by the same factor, so plane tests
    /// give true world distances; for example (0,0,2,4) becomes normal (0,0,1) and distance 2.
    /// </summary>
    private static void CalcPlane(ref Plane inPlane, float inA, float inB, float inC, float inDistance)
    {
        Vector3 normal = new Vector3(inA, inB, inC);
        float invReflnLength = 1.0f / (float)Math.Sqrt(normal.x * normal.x + normal.y * normal.y + normal.z * normal.z);
        inPlane.normal = new Vector3(normal.x * invReflnLength, normal.y * invReflnLength, normal.z * invReflnLength);
        inPlane.distance = inDistance * invReflnLength;
    }

    /// <summary>
    /// Rejects the sphere as soon as its centre lies at least fRadius behind any plane; for example
    /// a signed distance of -0.5 with radius 1 passes that plane. A sphere near a frustum corner
    /// can pass all six planes while still outside.
    /// </summary>
    public static bool isBoundingSphereInFrustum(Plane[] g_frustumPlanes, float x, float y, float z, float fRadius)
    {
        for (int i = 0; i < 6; ++i)
        {
            if (g_frustumPlanes[i].normal.x * x + g_frustumPlanes[i].normal.y * y + g_frustumPlanes[i].normal.z * z + g_frustumPlanes[i].distance <= -fRadius)
            {
                return false;
            }
        }
        return true;
    }
}
