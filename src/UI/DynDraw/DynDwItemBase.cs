/*
 * Base for items drawn through a drawer, adding nothing to DynItemBase.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.DynDraw
{
	public class DynDwItemBase : DynItemBase
	{
		public DynDwItemBase() : base()
		{

		}
	}
}
