/*
 * Caches materials in a table per flag, each keyed by an integer id. AddMaterial creates a
 * material from the given shader the first time a flag and id pair is asked for, and returns that
 * same object on later calls. GetMaterial only reads this cache, and RemoveMaterial drops a flag's
 * whole table at once. Shaders are cached separately by name, and only after a successful
 * Shader.Find.
 */
namespace UI.UICtrl
{
    using UnityEngine;
    using System.Collections.Generic;

    public class MatCtrl
    {
        public string MaterialCommonFlag = "sysCommon";
        public string ShaderName_UIEft = "UI/UiEft";

        protected Dictionary<string, Dictionary<int, Material>> s_materialDic = new Dictionary<string, Dictionary<int, Material>>();
        protected int s_matNum = 0;
        protected Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public MatCtrl()
        {

        }

        public virtual Material GetMaterial(string flag , int matID)
        {
            if (string.IsNullOrEmpty(flag))
                return null;
            Dictionary<int, Material> matDic = null;
            // An unknown flag or id yields null; nothing is created on this path.
            s_materialDic.TryGetValue(flag, out matDic);
            if (null == matDic)
                return null;
            Material mat = null;
            matDic.TryGetValue(matID, out mat);
            return mat;
        }
        public virtual Material AddMaterial(string flag, int matID , Shader shader)
        {
            if (string.IsNullOrEmpty(flag))
                return null;
            Dictionary<int, Material> matDic = null;
            s_materialDic.TryGetValue(flag, out matDic);
            if (null == matDic)
            {
                matDic = new Dictionary<int, Material>();
                s_materialDic.Add(flag, matDic);
            }
            Material mat = null;
            matDic.TryGetValue(matID, out mat);
            // An existing material is returned as it is, even when the shader argument differs
            // from the one it was built with.
            if (null == mat)
            {
                mat = new Material(shader);
                // The counter is shared across all flags, so each created material gets a distinct
                // "(n)" suffix, starting at (0).
                mat.name += "(" + s_matNum + ")";
                ++s_matNum;
                matDic[matID] = mat;
            }
            return mat;
        }
        public virtual void RemoveMaterial(string flag)
        {
            if (string.IsNullOrEmpty(flag) || !s_materialDic.ContainsKey(flag))
                return;
            // Only the cache entry is removed; this code does not destroy the Material objects
            // themselves.
            s_materialDic.Remove(flag);
        }

        public virtual Shader GetShaderByName(string shaderName)
        {
            if (string.IsNullOrEmpty(shaderName))
                return null;
            Shader shader = null;
            shaders.TryGetValue(shaderName, out shader);
            if (null != shader)
                return shader;
            shader = Shader.Find(shaderName);
            // A shader that is not found is not cached, so the next call runs Shader.Find again.
            if(null != shader)
                shaders.Add(shaderName, shader);
            return shader;
        }
    }
}
