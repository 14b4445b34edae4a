/*
 * Declares an empty MonoBehaviour whose constructor does nothing.
 */
using UnityEngine;

class WindowsProgress : MonoBehaviour
{
	public WindowsProgress ()
	{	
	
	}									
}
