// Replacement for the Dynamic Bone Unity add-on (third-party code) written from its callers: the collider component and its enums.
using UnityEngine;

/// <summary>
/// Collider that keeps dynamic bones out (or in). No bone simulation runs here.
/// </summary>
public class DynamicBoneCollider : MonoBehaviour
{
    public enum Direction
    {
        X, Y, Z
    }

    public enum Bound
    {
        Outside,
        Inside
    }
}
