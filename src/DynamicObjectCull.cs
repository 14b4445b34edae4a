/*
 * Shows or hides an object's child renderers and particle systems depending on whether a sphere
 * around the object lies within a distance of the main camera and inside its view frustum. Update
 * runs the test only on every tenth frame, with a random per-object phase so objects spread their
 * checks across frames. Frustum planes are extracted from the camera's projection times
 * world-to-camera matrix into a reused array, and the sphere is then tested against all six.
 * SetEnable acts only when the visibility result changes.
 */
using UnityEngine;
using System;
/// <summary>
/// 动态物体GPU分频剔除
/// </summary>
public class DynamicObjectCull : MonoBehaviour
{
    public float ShowDistance = 50;//渲染距离
    public float SphereRadius = 1;//渲染区域球体半径
    private int m_FrameInterval = 10;//间隔10帧部分计算
    private bool m_IsEnable = true;
    public Vector3 SphereCenter;//渲染区域球体中心点
    private Plane[] m_CameraPlanes;

    public bool IsRenderVisable;
    void Start()
    {
        // Offset falls in 0 to 10; for example, a value of 0.37 rounds to 4, so checks run on
        // frames where frameCount plus 4 is a multiple of 10.
        m_FrameOffset = Mathf.RoundToInt(UnityEngine.Random.value*m_FrameInterval);
        SphereCenter = this.gameObject.transform.position;
        m_CameraPlanes = new Plane[6];
        // Renderers and particle systems are gathered once here, so ones added to the hierarchy
        // later are not toggled.
        rs= this.gameObject.GetComponentsInChildren<Renderer>();
        pss= this.gameObject.GetComponentsInChildren<ParticleSystem>();
    }

    private bool IsVisable()
    {
        // Static objects keep the center captured in Start.
        if (!this.gameObject.isStatic)
        {
            SphereCenter = this.gameObject.transform.position;
        }
        // The cheap distance test runs first, so far objects skip plane extraction.
        if(ShowDistance<Vector3.Distance(SphereCenter, Camera.main.transform.position))
        {
            return false;
        }
        CalculateFrustumPlanes(Camera.main, ref m_CameraPlanes);
        return isBoundingSphereInFrustum(m_CameraPlanes, SphereCenter.x, SphereCenter.y, SphereCenter.z, SphereRadius);
    }
    private void SetEnable(bool b)
    {
        // Skipping unchanged states avoids calling Play on particle systems at every check;
        // m_IsEnable starts true, so a first visible result does nothing.
        if (m_IsEnable == b) return;
        m_IsEnable = b;
        if (rs != null)
        {
            for (int i = 0; i < rs.Length; i++)
            {
                rs[i].enabled = m_IsEnable;
            }
        }
        if (pss != null)
        {
            for (int i = 0; i < pss.Length; i++)
            {
                if (!b)
                {
                    pss[i].Stop();
                }
                else
                {
                    pss[i].Play();
                }
                
            }
        }
    }
    private int m_FrameOffset;
    private Renderer[] rs;
    private ParticleSystem[] pss;
    void Update()
    {
        // Returns early unless this frame matches the object's phase in the interval.
        if ((Time.frameCount + m_FrameOffset) % m_FrameInterval != 0) return;
        IsRenderVisable = IsVisable();
        SetEnable(IsRenderVisable);
    }
    /// <summary>
    /// Scratch rows shared by all instances; each call to CalculateFrustumPlanes overwrites them.
    /// </summary>
    private static float[] m_RootVector = new float[4];
    private static float[] m_ComVector = new float[4];
    public static void CalculateFrustumPlanes(Camera camera, ref Plane[] panels)
    {

        Matrix4x4 projectionMatrix = camera.projectionMatrix;
        Matrix4x4 modelviewMatrix = camera.worldToCameraMatrix;

        // Each plane is the matrix's fourth row plus or minus one of rows 0, 1 or 2, giving left,
        // right, bottom, top, near and far in the EPlaneType order.
        Matrix4x4 transMtx = projectionMatrix * modelviewMatrix;

        m_RootVector[0] = transMtx[3, 0];
        m_RootVector[1] = transMtx[3, 1];
        m_RootVector[2] = transMtx[3, 2];
        m_RootVector[3] = transMtx[3, 3];

        m_ComVector[0] = transMtx[0, 0];
        m_ComVector[1] = transMtx[0, 1];
        m_ComVector[2] = transMtx[0, 2];
        m_ComVector[3] = transMtx[0, 3];
        // panels must hold at least six entries.
        CalcPlane(ref panels[0], m_ComVector[0] + m_RootVector[0],
            m_ComVector[1] + m_RootVector[1],
            m_ComVector[2] + m_RootVector[2],
            m_ComVector[3] + m_RootVector[3]);

        CalcPlane(ref panels[1], -m_ComVector[0] + m_RootVector[0],
            -m_ComVector[1] + m_RootVector[1],
            -m_ComVector[2] + m_RootVector[2],
            -m_ComVector[3] + m_RootVector[3]);
        m_ComVector[0] = transMtx[1, 0];
        m_ComVector[1] = transMtx[1, 1];
        m_ComVector[2] = transMtx[1, 2];
        m_ComVector[3] = transMtx[1, 3];
        CalcPlane(ref panels[2], m_ComVector[0] + m_RootVector[0],
            m_ComVector[1] + m_RootVector[1],
            m_ComVector[2] + m_RootVector[2],
            m_ComVector[3] + m_RootVector[3]);

        CalcPlane(ref panels[3], -m_ComVector[0] + m_RootVector[0],
            -m_ComVector[1] + m_RootVector[1],
            -m_ComVector[2] + m_RootVector[2],
            -m_ComVector[3] + m_RootVector[3]);
        m_ComVector[0] = transMtx[2, 0];
        m_ComVector[1] = transMtx[2, 1];
        m_ComVector[2] = transMtx[2, 2];
        m_ComVector[3] = transMtx[2, 3];
        CalcPlane(ref panels[4], m_ComVector[0] + m_RootVector[0],
            m_ComVector[1] + m_RootVector[1],
            m_ComVector[2] + m_RootVector[2],
            m_ComVector[3] + m_RootVector[3]);

        CalcPlane(ref panels[5], -m_ComVector[0] + m_RootVector[0],
            -m_ComVector[1] + m_RootVector[1],
            -m_ComVector[2] + m_RootVector[2],
            -m_ComVector[3] + m_RootVector[3]);
    }
    private static void CalcPlane(ref Plane inPlane,
            float inA,
            float inB,
            float inC,
            float inDistance)
    {
        Vector3 n = new Vector3(inA, inB, inC);
        // Normalizing the normal makes distance a true signed distance, which the sphere test
        // relies on.
        float invLen = 1.0f / (float)Math.Sqrt(n.x * n.x + n.y * n.y + n.z * n.z);
        inPlane.normal = new Vector3(n.x * invLen, n.y * invLen, n.z * invLen);
        inPlane.distance = inDistance * invLen;

    }
    public static bool isBoundingSphereInFrustum(Plane[] g_frustumPlanes, float x, float y, float z, float fRadius)
    {
        for (int j = 0; j < 6; j++)
        {
            // Rejects when the center lies at least fRadius behind any plane; for example, a
            // signed distance of -1.5 with radius 1 rejects. Spheres near frustum corners can
            // still pass.
            if (g_frustumPlanes[j].normal.x * x + g_frustumPlanes[j].normal.y * y + g_frustumPlanes[j].normal.z * z + g_frustumPlanes[j].distance <= -fRadius)
                return false;
        }
        return true;
    }
    /// <summary>
    /// Names the plane indices written by CalculateFrustumPlanes.
    /// </summary>
    private enum EPlaneType
    {
        Left = 0,
        Right,
        Bottom,
        Top,
        Near,
        Far,
    }

}
