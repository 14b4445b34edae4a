using UnityEngine;

/// <summary>
/// Put on a renderer's GameObject: the engine sets IsRender each time it is about to draw it, and
/// the reader clears it again.
/// </summary>
public class WillRenderObj : MonoBehaviour
{
    public bool IsRender { get; set; }

    void OnWillRenderObject()
    {
        IsRender = true;
    }
}
