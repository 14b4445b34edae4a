/*
 * Declares a component with no members; attaching it adds only its type.
 */
using UnityEngine;

public class T4MPlantObjSC : MonoBehaviour {
	
}
