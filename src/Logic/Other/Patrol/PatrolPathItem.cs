/*
 * Plays one patrol segment by moving a LogicObjectBase along sampled positions over time, and
 * supplies the interpolation helpers used to build those samples. SetData loads the object,
 * sampled PathData, control points, ease and duration, and Start fixes the start time and
 * direction. Update then maps elapsed time to a sample index and returns false once the segment
 * has run out, which tells PatrolPlayer to move on. Release clears everything so the item can be
 * loaded again.
 */
using System;
using UnityEngine;
namespace Logic.Other.Patrol
{
    public class PatrolPathItem
    {

        protected Vector3[] m_vsPaths;
        protected Vector3[] m_vsPathData;
        public void SetData(LogicObjectBase RunObj, Vector3[] pathdata ,Vector3[] vecs, EEaseType easeType, float duration)
        {
            m_RunObj = RunObj;
            m_vsPaths = vecs;
            m_vsPathData = pathdata;
            m_eEaseType = easeType;
            m_fDuration = duration;
        }
        protected LogicObjectBase m_RunObj = null;
        protected EEaseType m_eEaseType = EEaseType.linear;
        protected float m_fDuration = 0f;
        protected float m_fStartTime = 0f;
        protected bool m_bReverse = false;
        public void Start(bool Reverse, float Delay)
        {
            m_bReverse = Reverse;
            if (Delay >= 0)
                m_fStartTime = Time.time + Delay;
            else
                m_fStartTime = Time.time;
        }
        public bool Update()
        {
            // Returning false here also ends the segment, so the player skips an item with no
            // object, zero duration or no points.
            if (m_RunObj == null || m_fDuration == 0.0f || m_vsPaths == null || m_vsPaths.Length == 0)
                return false;
            else if (m_vsPaths.Length == 1)
            {
                // A one-point path pins the object and always returns true, so such a segment
                // never finishes on its own.
                m_RunObj.SetPosition(m_vsPaths[0]);
                return true;
            }

            float rate = (Time.time - m_fStartTime) / m_fDuration;
            // Until the delay has passed, the object is left in place but the segment still counts
            // as running.
            if (rate < 0)
                return true;
            else if (rate > 1)
                return false;
            rate = EaseUtils.Instance.GetValue(0, 1, rate, m_eEaseType);
            if (m_bReverse)
                rate = 1 - rate;
            Vector3 temp = Vector3.zero;
            Vector3 forward = Vector3.zero;
            // Uses the same 30-per-second rate as PatrolManager's sampling: duration 2 and an
            // eased rate of 0.5 give index 30.
            int index = (int)(rate * m_fDuration * 30);
            if (index < m_vsPathData.Length)
            {
                temp = m_vsPathData[index];
            }
            Vector3 Offset = temp;
            forward = Offset - m_RunObj.GetPosition();
            m_RunObj.SetPosition(Offset);
            // Facing changes only when the object actually moved, so a zero step keeps its last
            // heading.
            if (forward != Vector3.zero)
                m_RunObj.SetForward(forward);
            return true;
        }

        public static Vector3 LineInterp(Vector3[] pts, float[] rates, float t)
        {
            // Finds the first cumulative rate above t and blends within that segment. With rates
            // 0, 0.5, 1 and t 0.75, i is 2 and the result lies halfway between points 1 and 2. A t
            // at or past the last rate falls through to Vector3.zero.
            for (int i = 1; i < rates.Length; i++)
            {
                if (t < rates[i])
                {
                    // Equal neighbouring rates come from coincident points; returning the earlier
                    // point avoids a division by zero.
                    if (rates[i] == rates[i-1])
                        return pts[i-1];
                    return Vector3.Lerp(pts[i - 1], pts[i], (t - rates[i - 1]) / (rates[i] - rates[i - 1]));
                }
            }
            return Vector3.zero;
        }
        public static Vector3[] PathControlPointGenerator(Vector3[] suppliedPath)
        {
            Vector3[] vector3s;

            //路径边缘首位各增加一个控制点以便让 Catmull-Rom 样条曲线能达到边缘
            int offset = 2;
            vector3s = new Vector3[suppliedPath.Length + offset];
            Array.Copy(suppliedPath, 0, vector3s, 1, suppliedPath.Length);

            // Each added end point mirrors its neighbour: if the first supplied points are (0,0,0)
            // and (1,0,0), the added start point is (-1,0,0). At least two points are required.
            vector3s[0] = vector3s[1] + (vector3s[1] - vector3s[2]);
            vector3s[vector3s.Length - 1] = vector3s[vector3s.Length - 2] + (vector3s[vector3s.Length - 2] - vector3s[vector3s.Length - 3]);

            return vector3s;
        }

        public static Vector3 Interp(Vector3[] pts, float t)
        {
            if (t < 0)
                t = 0;
            else if (t > 1)
                t = 1;
            // Each section uses four consecutive control points, so n points give n-3 sections.
            // With 6 points, t 0.5 gives currPt 1 and u 0.5 and uses points 1 to 4. The Min keeps
            // t 1 in the last section, with u 1.
            int numSections = pts.Length - 3;
            int currPt = Mathf.Min(Mathf.FloorToInt(t * (float)numSections), numSections - 1);
            float u = t * (float)numSections - (float)currPt;

            Vector3 a = pts[currPt];
            Vector3 b = pts[currPt + 1];
            Vector3 c = pts[currPt + 2];
            Vector3 d = pts[currPt + 3];

            // Catmull-Rom form: it equals b when u is 0 and c when u is 1, so the curve passes
            // through every interior control point.
            return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
        }
        public void Release()
        {
            m_RunObj = null;
            m_vsPaths = null;
            m_vsPathData = null;
            m_eEaseType = EEaseType.linear;
            m_fDuration = 0f;
            m_fStartTime = 0f;
            m_bReverse = false;
        }
    }

}
