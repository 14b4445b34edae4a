using System.Collections.Generic;
using UnityEngine;
using Updater;

/// <summary>
/// Tweens float properties of materials over time, one step a frame. Init (GamePlayer) hooks it
/// to the updater; the tweens are started from Lua.
/// </summary>
public class MaterialTween : CoreSingleton<MaterialTween>
{
    /// <summary>
    /// One running tween of a float property.
    /// </summary>
    public class FloatMaterialData
    {
        public Material material;
        public string propertyName;
        public float from;
        public float to;
        public float duration;
        public EEaseType easeType;
        public float startTime;
    }

    protected List<FloatMaterialData> m_ltTweens = new List<FloatMaterialData>();
    protected bool m_bInit;

    public void Init()
    {
        if (m_bInit)
        {
            return;
        }
        m_bInit = true;
        UpdaterManager.Instance.RegisterUpdater(Update, "MaterialTween");
    }

    /// <summary>
    /// Sets the property to from now and brings it to to over duration seconds.
    /// </summary>
    public FloatMaterialData TweenFloat(Material material, string propertyName, float from, float to, float duration, EEaseType easeType)
    {
        FloatMaterialData data = new FloatMaterialData();
        data.material = material;
        data.propertyName = propertyName;
        data.from = from;
        data.to = to;
        data.duration = duration;
        data.easeType = easeType;
        data.startTime = Time.time;
        material.SetFloat(propertyName, from);
        m_ltTweens.Add(data);
        return data;
    }

    /// <summary>
    /// Stops a tween where it is.
    /// </summary>
    public void StopTween(FloatMaterialData data)
    {
        m_ltTweens.Remove(data);
    }

    protected void Update()
    {
        for (int i = m_ltTweens.Count - 1; i >= 0; i--)
        {
            FloatMaterialData data = m_ltTweens[i];
            if (data.material == null)
            {
                m_ltTweens.RemoveAt(i);
                continue;
            }
            float t = data.duration <= 0f ? 1f : Mathf.Clamp01((Time.time - data.startTime) / data.duration);
            data.material.SetFloat(data.propertyName, EaseUtils.Instance.GetValue(data.from, data.to, t, data.easeType));
            if (t >= 1f)
            {
                m_ltTweens.RemoveAt(i);
            }
        }
    }
}
