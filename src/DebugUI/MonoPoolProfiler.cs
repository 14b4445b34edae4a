/*
 * Profiler page with no behaviour beyond what ProfilerBase provides.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DebugUI
{
	public class MonoPoolProfiler : ProfilerBase
	{
		public MonoPoolProfiler(ScrollRect scroll) : base(scroll)
		{

		}
	}
}
