/*
 * Changes how every material with the Standard shader under a GameObject blends (opaque, cutout,
 * fade or transparent) and fades their alpha. SetGameObjectBlendMode swaps each such material to a
 * template shader and calls SetupMaterialWithBlendMode, which sets the blend factors, depth write,
 * keywords and render queue. With bRecord it first saves shader, color and mode into pooled
 * MaskMatrialData kept in m_rawMatrialDic, which ResetGameObjectMaterial reads back by index. The
 * alpha methods change only the alpha of the color, clamped to 0..1.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;

public class StandardMaterialController
{
    /// <summary>
    /// Per-GameObject record filled by SetGameObjectBlendMode: four parallel lists holding one
    /// entry per Standard material, in renderer then material order, which ResetGameObjectMaterial
    /// reads back through a shared index.
    /// </summary>
    protected class MaskMatrialData
    {
        public List<Shader> shader;
        /// <summary>
        /// Holds each material's _SmoothnessTextureChannel value.
        /// </summary>
        public List<float> AlphaMode;
        public List<Color> Colors;
        public List<StandardMaterialBlendMode> Modes;
    }; 
    private static StandardMaterialController s_Instance = null;
    protected Material m_fadeMt = null;
    protected Material m_cutoutMt = null;
    protected Material m_transMt = null;

    /// <summary>
    /// SetGameObjectBlendMode creates each list only if the node it takes from this pool has none.
    /// </summary>
    protected SimpleObjectPoll<MaskMatrialData> m_pool = new SimpleObjectPoll<MaskMatrialData>();
    /// <summary>
    /// Keyed by the GameObject passed in, not by its renderers; an entry exists only between a
    /// recorded SetGameObjectBlendMode and a destroying ResetGameObjectMaterial.
    /// </summary>
    protected Dictionary<GameObject, MaskMatrialData> m_rawMatrialDic = new Dictionary<GameObject, MaskMatrialData>();

    public StandardMaterialController()
    {
        // Only the shaders of these three materials are used; they are swapped onto the target
        // materials.
        m_transMt = Resources.Load("Material/StandardTransparent") as Material;
        m_cutoutMt = Resources.Load("Material/StandardCutout") as Material;
        m_fadeMt = Resources.Load("Material/StandardFade") as Material;
    }
        

    /// <summary>
    /// Lazy singleton: the first access runs the constructor and loads the three template
    /// materials.
    /// </summary>
    public static StandardMaterialController Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new StandardMaterialController();
            }

            return s_Instance;
        }
    }


    /// <summary>
    /// Writes the blend factors, depth write, alpha keywords and render queue for one mode; an enum
    /// value outside the five cases leaves the material untouched.
    /// </summary>
    public void SetupMaterialWithBlendMode(Material material, StandardMaterialBlendMode blendMode)
    {
        switch (blendMode)
        {
            case StandardMaterialBlendMode.Opaque:
                material.SetOverrideTag("RenderType", "Opaque");
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                material.SetInt("_ZWrite", 1);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                // -1 makes Unity use the render queue of the shader.
                material.renderQueue = -1;
                break;
            case StandardMaterialBlendMode.Cutout:
                material.SetOverrideTag("RenderType", "TransparentCutout");
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                material.SetInt("_ZWrite", 1);
                material.EnableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = (int)UnityEngine.Rendering.RenderQueue.AlphaTest;
                break;
            case StandardMaterialBlendMode.Fade:
                material.SetOverrideTag("RenderType", "Fade");
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                // Fade blends with OneMinusSrcAlpha, like FadeMinus below, but without depth write.
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.EnableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = (int)UnityEngine.Rendering.RenderQueue.Transparent;
                break;
            // Differs from Fade in its source factor of One and in using the premultiply keyword
            // instead of the alpha-blend one.
            case StandardMaterialBlendMode.Transparent:
                 material.SetOverrideTag("RenderType", "Transparent");
                 material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                 material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.EnableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = (int)UnityEngine.Rendering.RenderQueue.Transparent;
                break;
            // Its RenderType tag reads Transparent, not Fade as in the Fade case.
            case StandardMaterialBlendMode.FadeMinus:
                material.SetOverrideTag("RenderType", "Transparent");
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                material.SetInt("_ZWrite", 1);
                material.DisableKeyword("_ALPHATEST_ON");
                material.EnableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = (int)UnityEngine.Rendering.RenderQueue.Transparent;
                break;
        }

    }
    

    /// <summary>
    /// The number stored in _Mode: Opaque gives 0, Cutout 1, Transparent 3, and Fade, FadeMinus or
    /// any other value 2.
    /// </summary>
    protected float GetMode(StandardMaterialBlendMode blendmode)
    {
        if (blendmode == StandardMaterialBlendMode.Opaque)
        {
            return 0f;
        }
        else if (blendmode == StandardMaterialBlendMode.Cutout)
        {
            return 1.0f;
        }
        else if (blendmode == StandardMaterialBlendMode.Transparent)
        {
            return 3.0f;
        }
        else
        {
            return 2.0f;
        }
    }

    /// <summary>
    /// Swaps every Standard-named material under go to the shader for blendMode and sets it up.
    /// With bRecord the originals are saved first, and a ZWrite of 0 or more overrides the depth
    /// write of the mode.
    /// </summary>
    public void SetGameObjectBlendMode(GameObject go, StandardMaterialBlendMode blendMode, bool bRecord = false, int ZWrite = -1)
    {
        if (go == null)
        {
            return;
        }

        MaskMatrialData data = null;
        if (bRecord)
        {
            // A second recorded call appends after the entries already there; reset reads from
            // index 0, so the values saved first are the ones restored.
            if (m_rawMatrialDic.ContainsKey(go))
            {
                data = m_rawMatrialDic[go];
            }
            else
            {
                data = m_rawMatrialDic[go] = m_pool.GetNode();
                if (data.Colors == null)
                {
                    data.Colors = new List<Color>();
                }
                
                if (data.Modes == null)
                {
                    data.Modes = new List<StandardMaterialBlendMode>();
                }
                
                if (data.AlphaMode == null)
                {
                    data.AlphaMode = new List<float>();
                }

                if (data.shader == null)
                {
                    data.shader = new List<Shader>();
                }
            }
        }


        // Without the includeInactive flag, renderers on inactive children are left out, here and
        // in the other methods.
        Renderer[] renderer = go.GetComponentsInChildren<Renderer>();
        if (renderer != null)
        {
            for (int i = 0; i < renderer.Length; ++i)
            {
                if (renderer[i].materials == null)
                {
                    continue;
                }

                for (int ii = 0; ii < renderer[i].materials.Length; ++ii)
                {
                    // Renderer.materials hands back per-renderer instances, so the edits below
                    // change only this renderer and not the shared asset.
                    Material mat = renderer[i].materials[ii];

                    // Only materials whose shader is named exactly Standard are recorded or
                    // changed; all others take no slot in the record.
                    if (mat.shader.name != "Standard")
                    {
                        continue;
                    }

                    if (data != null)
                    {
                        data.AlphaMode.Add(mat.GetFloat("_SmoothnessTextureChannel"));
                        data.Colors.Add(mat.GetColor("_Color"));
						// The stored _Mode float is the GetMode number: 3 is Transparent, the others
						// match the enum.
						data.Modes.Add(mat.GetFloat("_Mode") == 3f ? StandardMaterialBlendMode.Transparent : (StandardMaterialBlendMode)mat.GetFloat("_Mode"));
                        data.shader.Add(mat.shader);
                    }

                    // Fade and FadeMinus share the fade template shader and differ only in what
                    // SetupMaterialWithBlendMode writes.
                    if (blendMode == StandardMaterialBlendMode.FadeMinus
                        || blendMode == StandardMaterialBlendMode.Fade)
                    {
                        mat.shader = m_fadeMt.shader;
                    }
                    else if (blendMode == StandardMaterialBlendMode.Transparent)
                    {
                        mat.shader = m_transMt.shader;
                    }
                    else if (blendMode == StandardMaterialBlendMode.Cutout)
                    {
                        mat.shader = m_cutoutMt.shader;
                    }
                    else
                    {
                        // Opaque, or any other value, goes back to the built-in Standard shader
                        // found by name.
                        mat.shader = Shader.Find("Standard");
                    }
                   
                    SetupMaterialWithBlendMode(mat, blendMode);

                    // Applied after setup, which writes _ZWrite for each of the five modes; the
                    // default of -1 keeps the value the mode set.
                    if (ZWrite >= 0)
                    {
                        mat.SetInt("_ZWrite", ZWrite);
                    }
                    //记录下一阶段的alphamode
                    mat.SetFloat("_Mode", GetMode(blendMode));
                }
            }
        }
    }

    //还原材质
    public void ResetGameObjectMaterial(GameObject go, bool bDestory = true)
    {
        if (go == null)
        {
            return;
        }

        MaskMatrialData data = null;
        m_rawMatrialDic.TryGetValue(go, out data);
        if (data == null)
        {
            return;
        }

        // i walks the record in the same renderer and material order as recording did, so the
        // restore matches only while the hierarchy and its Standard materials are the same as they
        // were then.
        int i = 0;
        Renderer[] ren = go.GetComponentsInChildren<Renderer>();

        if (ren != null)
        {
            for (int ii = 0; ii < ren.Length; ++ii)
            {
                if (ren[ii].materials == null)
                {
                    continue;
                }

                for (int iii = 0; iii < ren[ii].materials.Length; ++iii)
                {
                    Material mat = ren[ii].materials[iii];

                    if (mat.shader.name != "Standard")
                    {
                        continue;
                    }

                    // When there are more matching materials than recorded entries, the extras are
                    // left as they are.
                    if (i >= data.Colors.Count)
                    {
                        continue;
                    }

                    mat.shader = data.shader[i];
                    mat.SetColor("_Color", data.Colors[i]);
                    // The saved mode is turned back into its _Mode number and the mode is set up
                    // again.
                    mat.SetFloat("_Mode", GetMode(data.Modes[i]));

                    SetupMaterialWithBlendMode(mat, data.Modes[i]);
                    i++;
                }
            }
        }

        // With bDestory false the record stays, so the same originals can be restored again later.
        if (bDestory)
        {
            data.Colors.Clear();
            data.Modes.Clear();
            data.AlphaMode.Clear();
            data.shader.Clear();
            m_rawMatrialDic.Remove(go);
        }
    }

    //@RETURN: TRUE, FADE, FALSE, MAX OVER
    public bool SetGameObjectAlphaRate(GameObject go, float rate)
    {

        if (go == null)
        {
            // Also false when go is null, the same as when nothing is partway through a fade.
            return false;
        }

        // Becomes true if any Standard material ends strictly between 0 and 1, so a fade loop can
        // stop on false. For example, alpha 0.5 with a rate of -0.3 gives 0.2 and returns true,
        // while 0.1 with -0.3 clamps to 0, and if every material ends there the result is false.
        bool bRet = false;

        Renderer[] ren = go.GetComponentsInChildren<Renderer>();

        if (ren != null)
        {
            for (int ii = 0; ii < ren.Length; ++ii)
            {
                if (ren[ii].materials == null)
                {
                    continue;
                }

                for (int iii = 0; iii < ren[ii].materials.Length; ++iii)
                {
                    Material mat = ren[ii].materials[iii];

                    if (mat.shader.name != "Standard")
                    {
                        continue;
                    }

                    // Material.color is the _Color property, the same one recorded and restored
                    // above.
                    Color color = mat.color;
                    // rate is added, not set: negative rates fade out and positive ones fade in.
                    color.a += rate;

                    if (color.a < 0f)
                    {
                        color.a = 0f;
                    }

                    else if (color.a > 1f)
                    {
                        color.a = 1f;
                    }

                    mat.color = color;

                    if (color.a > 0 && color.a < 1)
                    {
                        bRet = true;
                    }
                }
            }
        }

        return bRet;
    }


    /// <summary>
    /// Sets an absolute alpha, clamped to 0..1 as in the rate version, and leaves RGB as it is; a
    /// null go or no Standard materials means no change.
    /// </summary>
    public void SetGameObjectAlpha(GameObject go, float alpha)
    {

        if (go == null)
        {
            return;
        }

        Renderer[] ren = go.GetComponentsInChildren<Renderer>();

        if (ren != null)
        {
            for (int ii = 0; ii < ren.Length; ++ii)
            {
                if (ren[ii].materials == null)
                {
                    continue;
                }

                for (int iii = 0; iii < ren[ii].materials.Length; ++iii)
                {
                    Material mat = ren[ii].materials[iii];

                    if (mat.shader.name != "Standard")
                    {
                        continue;
                    }

                    Color color = mat.color;
                    color.a = alpha;

                    if (color.a < 0f)
                    {
                        color.a = 0f;
                    }

                    else if (color.a > 1f)
                    {
                        color.a = 1f;
                    }

                    mat.color = color;
                 }
            }
        }
    }


}
