/*
 * Static helpers for Catmull-Rom paths: building padded control points, sampling a position at a 0
 * to 1 fraction, estimating length, drawing the path as gizmo lines, and turning an object toward
 * another found by name. Fewer than three points fall back to a plain copy and to straight-line or
 * single-point sampling, so callers can pass short paths to the same two methods.
 */
using System;
using UnityEngine;
namespace Logic.Others.Path
{
    public class PathUtils
    {
        public static void LookAt(GameObject gameObject,String targetName)
        {
            // GameObject.Find searches active objects by name; nothing happens if either object is
            // missing.
            GameObject target = GameObject.Find(targetName);
            if(gameObject!=null && target != null)
            {
                gameObject.transform.LookAt(target.transform);
            }
        }
        public static Vector3[] PathControlPointGenerator(Vector3[] suppliedPath)
        {
            // Because of this branch, generated arrays have either fewer than three elements or at
            // least five, never three or four.
            if (suppliedPath.Length < 3)
                return TowPointGenerator(suppliedPath);
            Vector3[] vector3s;

            //路径边缘首位各增加一个控制点以便让 Catmull-Rom 样条曲线能达到边缘
            int offset = 2;
            vector3s = new Vector3[suppliedPath.Length + offset];
            Array.Copy(suppliedPath, 0, vector3s, 1, suppliedPath.Length);

            vector3s[0] = vector3s[1] + (vector3s[1] - vector3s[2]);
            vector3s[vector3s.Length - 1] = vector3s[vector3s.Length - 2] + (vector3s[vector3s.Length - 2] - vector3s[vector3s.Length - 3]);

            return vector3s;
        }

        public static Vector3 Interp(Vector3[] pts,float t)
        {
            if (pts == null)
                return Vector3.zero;
            else if (pts.Length < 3)
                return InterpTowPoint(pts, t);

            int numSections = pts.Length - 3;
            int currPt = Mathf.Min(Mathf.FloorToInt(t * (float)numSections), numSections - 1);
            float u = t * (float)numSections - (float)currPt;

            Vector3 a = pts[currPt];
            Vector3 b = pts[currPt + 1];
            Vector3 c = pts[currPt + 2];
            Vector3 d = pts[currPt + 3];

            return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
        }
        public static Vector3[] TowPointGenerator(Vector3[] suppliedPath)
        {
            Vector3[] vector3s= new Vector3[suppliedPath.Length];
            Array.Copy(suppliedPath, 0, vector3s, 0, suppliedPath.Length);
            return vector3s;
        }
        public static Vector3 InterpTowPoint(Vector3[] pts, float t)
        {
            if (pts == null || pts.Length == 0)
                return Vector3.zero;
            else if (pts.Length == 1)
                return pts[0];
            else if (pts.Length == 2)
            {
                // Two points give a straight blend: t 0.5 is their midpoint.
                return Vector3.Lerp(pts[0], pts[1], t);
            }
            return Interp(pts, t);
        }
        public  static float PathLength(Vector3[] vector3s)
        {

            float pathLength = 0.0f;
            Vector3 prev = Interp(vector3s, 0);
            // Takes 20 samples per array element and adds up the straight distances between them,
            // so the result approaches the curve length from below; 5 control points give 100
            // steps.
            for (int i = 1; i <= vector3s.Length * 20; i++)
            {

                float fraction = (float)i / (vector3s.Length * 20);
                Vector3 next = Interp(vector3s, fraction);

                pathLength += Vector3.Distance(prev, next);

                prev = next;
            }
            return pathLength;
        }
        public static void DrawPathHelper(Vector3[] path, Color color)
        {
            Vector3[] vector3s = path;

            Vector3 prev = Interp(vector3s, 0);
            // Gizmos draw only when this is called from Unity's gizmo drawing callbacks.
            Gizmos.color = color;
            for (int i = 1; i <= path.Length * 20; i++)
            {
                float fraction = (float)i / (path.Length * 20);

                Vector3 next = Interp(vector3s, fraction);

                Gizmos.DrawLine(next, prev);

                prev = next;
            }
        }
    }
}
