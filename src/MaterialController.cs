using UnityEngine;

/// <summary>
/// Brightness and alpha of scene objects, set on the materials of every renderer under the
/// object's model. Luminance goes to the shader float "_Luminance" (1 is normal), alpha to the
/// alpha of "_Color"; materials without the property are left alone.
/// </summary>
public class MaterialController : CoreSingleton<MaterialController>
{
    public const float NORMAL_LUMINANCE = 1f;

    public void SetObjectLuminanceNormal(SceneObject sceneObject)
    {
        SetObjectLuminance(sceneObject, NORMAL_LUMINANCE);
    }

    public void SetObjectLuminance(SceneObject sceneObject, float value)
    {
        Renderer[] renderers = GetRenderers(sceneObject);
        for (int i = 0; i < renderers.Length; i++)
        {
            Material[] materials = renderers[i].materials;
            for (int j = 0; j < materials.Length; j++)
            {
                SetMaterialLuminance(materials[j], value);
            }
        }
    }

    public void SetMaterialLuminance(Material material, float value)
    {
        if (material != null && material.HasProperty("_Luminance"))
        {
            material.SetFloat("_Luminance", value);
        }
    }

    public void SetObjectAlpha(SceneObject sceneObject, float value)
    {
        Renderer[] renderers = GetRenderers(sceneObject);
        for (int i = 0; i < renderers.Length; i++)
        {
            Material[] materials = renderers[i].materials;
            for (int j = 0; j < materials.Length; j++)
            {
                SetMaterialAlpha(materials[j], value);
            }
        }
    }

    public void SetMaterialAlpha(Material material, float value)
    {
        if (material != null && material.HasProperty("_Color"))
        {
            Color color = material.GetColor("_Color");
            color.a = value;
            material.SetColor("_Color", color);
        }
    }

    protected static Renderer[] GetRenderers(SceneObject sceneObject)
    {
        if (sceneObject == null || sceneObject.RenderGameObject == null)
        {
            return new Renderer[0];
        }
        return sceneObject.RenderGameObject.GetComponentsInChildren<Renderer>(true);
    }
}
