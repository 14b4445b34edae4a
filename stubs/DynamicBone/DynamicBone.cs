// Replacement for the Dynamic Bone Unity add-on (third-party code) written from its callers: the bone component and its enum.
using UnityEngine;

/// <summary>
/// Spring-bone component of the asset. No bone simulation runs here.
/// </summary>
public class DynamicBone : MonoBehaviour
{
    public enum FreezeAxis
    {
        None, X, Y, Z
    }
}
