/*
 * Declares a component with no members; attaching it adds only its type.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class T4MPartSC : MonoBehaviour {
	
}
