// Stand-in for the Unity engine (a host that is not rebuilt): UnityEngine.Profiling.Profiler, reporting the process's memory from the GC
// and the OS; samples are not recorded.
using System;
using System.Diagnostics;

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        /// <summary>A rough size of the object: pixel or vertex or sample data where it holds some.</summary>
        public static long GetRuntimeMemorySizeLong(Object o)
        {
            switch (o)
            {
                case null: return 0;
                case Texture t: return (long)t.width * t.height * 4;
                case Mesh m: return m.vertexCount * 48L + m.triangles.Length * 4L;
                case AudioClip a: return (long)a.samples * a.channels * 4;
                case TextAsset ta: return ta.bytes.Length;
                default: return 256;
            }
        }
        public static long GetMonoUsedSizeLong() { return GC.GetTotalMemory(false); }
        public static long GetMonoHeapSizeLong() { return GC.GetGCMemoryInfo().HeapSizeBytes; }
        public static long GetTotalAllocatedMemoryLong() { return Process.GetCurrentProcess().PrivateMemorySize64; }
        public static long GetTotalReservedMemoryLong() { return Process.GetCurrentProcess().WorkingSet64; }
    }
}
