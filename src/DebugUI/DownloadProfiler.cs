/*
 * Profiler adding nothing to ProfilerBase beyond passing its ScrollRect through.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DebugUI
{
    class DownloadProfiler : ProfilerBase
    {
        public DownloadProfiler(ScrollRect scroll) : base(scroll)
        {
        }
    }
}
