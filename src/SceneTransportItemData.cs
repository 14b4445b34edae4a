/*
 * Holds one transport link's scene id and world start and end positions.
 */
using UnityEngine;

public class SceneTransportItemData
{
    public int SceneID;
    public Vector3 StartPos;
    public Vector3 EndPos;
}
