/*
 * Profiler page that only forwards its scroll view to ProfilerBase.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DebugUI
{
	public class ResourceProfiler : ProfilerBase
	{
		public ResourceProfiler(ScrollRect  scroll) : base(scroll)
		{

		}
	}
}
