/*
 * Keeps a renderer's lightmap index and scale-offset in serialized fields and writes them back to
 * that renderer later, in edit mode as well as play mode. A save happens only while lightmaps are
 * loaded and the renderer's index is zero or more. A load happens only when the stored index is
 * non-negative, so the default -1 leaves the renderer untouched.
 */
using UnityEngine;

/// <summary>
/// 分块场景记录光照信息
/// </summary>
[ExecuteInEditMode]
public class SplitObjectLightMapData : MonoBehaviour
{
    public int lightmapIndex = -1;
    public Vector4 lightmapScaleOffset;

    /// <summary>
    /// 保存场景光照信息
    /// </summary>
    public void SaveLightmapData()
    {
        if (!IsLightMapGo(gameObject))
            return;

        // IsLightMapGo has already confirmed that a Renderer is present, so r is non-null here.
        Renderer r = GetComponent<Renderer>();
        lightmapIndex = r.lightmapIndex;
        lightmapScaleOffset = r.lightmapScaleOffset;
    }
    /// <summary>
    /// 加载场景光照信息
    /// </summary>
    public void LoadLightmapData()
    {
        if (lightmapIndex < 0)
            return;
        
        Renderer r = GetComponent<Renderer>();
        r.lightmapIndex = lightmapIndex;
        r.lightmapScaleOffset = lightmapScaleOffset;
    }

    public static bool IsLightMapGo(GameObject go)
    {
        if (go == null)
            return false;

        // When no lightmaps are loaded, this returns false even for a renderer that keeps an
        // index.
        if (LightmapSettings.lightmaps.Length > 0)
        {
            Renderer r = go.GetComponent<Renderer>();
            return IsLightMapRenderer(r);
        }
        return false;
    }

    public static bool IsLightMapRenderer(Renderer r)
    {
        if (r == null)
            return false;

        if (r != null && r.lightmapIndex >= 0)
            return true;

        return false;
    }
}
