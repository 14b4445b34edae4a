// Stand-in for the Unity engine (a host that is not rebuilt): the static Random class (Xorshift128, like Unity).
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Random
    {
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct State
        {
            internal int s0;
            internal int s1;
            internal int s2;
            internal int s3;
        }

        static uint s_X, s_Y, s_Z, s_W;

        static Random() { InitState(Environment.TickCount ^ Guid.NewGuid().GetHashCode()); }

        public static void InitState(int seed)
        {
            s_X = (uint)seed;
            s_Y = s_X * 1812433253U + 1;
            s_Z = s_Y * 1812433253U + 1;
            s_W = s_Z * 1812433253U + 1;
        }

        public static State state
        {
            get { return new State { s0 = (int)s_X, s1 = (int)s_Y, s2 = (int)s_Z, s3 = (int)s_W }; }
            set { s_X = (uint)value.s0; s_Y = (uint)value.s1; s_Z = (uint)value.s2; s_W = (uint)value.s3; }
        }

        static uint NextUInt()
        {
            uint t = s_X ^ (s_X << 11);
            s_X = s_Y; s_Y = s_Z; s_Z = s_W;
            s_W = (s_W ^ (s_W >> 19)) ^ (t ^ (t >> 8));
            return s_W;
        }

        // 0..1 inclusive at both ends.
        static float NextFloat() { return (NextUInt() & 0x007FFFFF) * (1.0f / 8388607.0f); }

        // Both ends inclusive.
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = NextFloat();
            return t * minInclusive + (1.0F - t) * maxInclusive;
        }

        // Max exclusive; with min > max the result lies in (max, min]; equal bounds give min.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive)
            {
                uint dif = (uint)(maxExclusive - minInclusive);
                return (int)(minInclusive + (NextUInt() % dif));
            }
            if (minInclusive > maxExclusive)
            {
                uint dif = (uint)(minInclusive - maxExclusive);
                return (int)(minInclusive - (NextUInt() % dif));
            }
            return minInclusive;
        }

        public static float value { get { return NextFloat(); } }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1.0f, 1.0f);
                float a = Range(0.0f, 2.0f * Mathf.PI);
                float r = Mathf.Sqrt(1.0f - z * z);
                return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z);
            }
        }

        /// <summary>
        /// Unlike Unity's Random, this stub has no insideUnitCircle, rotation, rotationUniform or
        /// ColorHSV members, so code calling them will not compile against it.
        /// </summary>
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v = onUnitSphere;
                return v * Mathf.Pow(NextFloat(), 1.0F / 3.0F);
            }
        }
    }
}
