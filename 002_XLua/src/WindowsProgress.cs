using UnityEngine;
using Game.UI.Common;

/// <summary>
/// Adds no behaviour beyond MonoBehaviour.
/// </summary>
class WindowsProgress : MonoBehaviour
{
	public WindowsProgress ()
	{	
	
	}									
}
