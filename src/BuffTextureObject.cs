/*
 * Puts a timed cover effect on the materials of a logic object and later restores them. The cover
 * is a texture, a cover color and a set of tweened float properties, and the materials come from
 * the object's ModelMaterialComponent.OrignalMatData. SetData binds the object, subscribes to
 * three of its notifications and tries to get the texture through LoadFunc. AsyncLoadNotify
 * applies a texture that arrives later. SetTexture, SetColor and SetInitProPerty each act once
 * until their flag is cleared. Update must run every frame: it lerps the tweened floats and calls
 * Complete once the duration has passed. Complete and Free restore the materials through
 * ClearTexture and ResetProperty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuffTextureObject : IAsynLoadObject
{
    /// <summary>
    /// Shared by every instance; it is called with the finished instance from Complete and from the
    /// SelfRelease notification.
    /// </summary>
    public static BuffTextureComplete m_OnComplete = null;

    LogicalMessageNotifyCallback m_OnSelfRelease;

    LogicalMessageNotifyCallback m_OnMainBodyAttached;
    LogicalMessageNotifyCallback m_OnRecoverSelfMaterial;
    /// <summary>
    /// Called by SetData with the texture path and this instance; a Texture result is cloned and
    /// used at once, any other result leaves m_Texture unset until AsyncLoadNotify supplies one.
    /// </summary>
    public static LoadTextureCallBack LoadFunc;

    public delegate object LoadTextureCallBack(string name, BuffTextureObject bmo);

    LogicObjectBase m_Lo = null;
    Color m_Color;

    float m_fBeginTime = 0.0f;
    float m_During;

    Texture m_Texture = null;
    Vector2 m_TextureScale;

    /// <summary>
    /// Keys are "materialInstanceId|propertyName" and values are the floats read before this effect
    /// first wrote them; ResetProperty writes them back and then empties it.
    /// </summary>
    Dictionary<string, float> m_OrginalDataDic = new Dictionary<string, float>();
    /// <summary>
    /// From and To hold the property-name to value pairs parsed by DataTweenFormTo; To decides
    /// which properties are touched at all.
    /// </summary>
    Dictionary<string, float> m_FromDataDic = new Dictionary<string, float>();
    Dictionary<string, float> m_ToDataDic = new Dictionary<string, float>();
    /// <summary>
    /// Borrowed from ModelMaterialComponent, so every write changes the object's live materials in
    /// place; Free only drops the reference.
    /// </summary>
    Dictionary<Renderer, Material[]> m_MatDatas = null;

    bool m_IsSetColor = false;
    bool m_IsSetTexture = false;
    bool m_IsSetInitProperty = false;

    float m_DataTweenDuration = 0f;
    float m_DataTweenBeginTime = 0f;
    float m_DataTweenPassTime = 0f;
    float m_dataTweenPassRate = 0.0f;
    float m_nowTime = 0.0f;
    float m_FromFloat = 0.0f;
    float m_ToFloat = 0.0f;
    float m_curFloat = 0.0f;
    EEaseType m_tweenType = EEaseType.easeInOutQuint;

    private Material m_TempMat = null;

    /// <summary>
    /// Rate last written by Update; a different value is needed before Update writes the materials
    /// again.
    /// </summary>
    float m_tempRate;


    public BuffTextureObject()
    {
        // The delegates are cached once so that Free hands RemoveNotify the same instances that
        // SetData passed to AddNotify.
        m_OnSelfRelease = OnSelfRelease;
        m_OnMainBodyAttached = OnMainBodyAttached;
        m_OnRecoverSelfMaterial = OnRecoverSelfMaterial;
    }

    /// <summary>
    /// Clearing also resets m_IsSetTexture and m_IsSetInitProperty, so a following
    /// MainBodyAttached2 reapplies texture and properties; m_IsSetColor stays set.
    /// </summary>
    void OnRecoverSelfMaterial(object value, object attachParam)
    {
        ClearTexture();
        ResetProperty();
    }
    void OnMainBodyAttached(object value, object attachParam)
    {
        // The material dictionary is fetched again because the attached body may carry new
        // materials; without the component the previous dictionary is kept.
        Logic.Component.ModelMaterialComponent mmc = m_Lo.GetComponent<Logic.Component.ModelMaterialComponent>() as Logic.Component.ModelMaterialComponent;
        if (mmc != null)
        {
            m_MatDatas = mmc.OrignalMatData;
        }

        SetTexture();
        SetColor();
        SetInitProPerty();
        }
    void OnSelfRelease(object value, object attachParam)
    {
        if (m_OnComplete != null)
        {
            m_OnComplete(this);
        }
    }

    /// <summary>
    /// Detaches from the logic object and returns every field to its starting state.
    /// </summary>
    public void Free()
    {
        if (m_Lo != null)
        {
            m_Lo.RemoveNotify("SelfRelease", m_OnSelfRelease);

            m_Lo.RemoveNotify("MainBodyAttached2", m_OnMainBodyAttached);
            m_Lo.RemoveNotify("RecoverSelfMaterial", m_OnRecoverSelfMaterial);
        }
        m_Lo = null;

        // The restore runs while m_MatDatas is still set; both methods return early on null, so
        // nulling it first would leave the cover on the materials.
        ClearTexture();
        ResetProperty();

        m_IsSetTexture = false;
        m_IsSetColor = false;
        m_IsSetInitProperty = false;

        m_DataTweenDuration = 0f;
        m_DataTweenBeginTime = 0f;
        m_tweenType = EEaseType.easeInOutQuint;

        m_ToDataDic.Clear();
        m_FromDataDic.Clear();

        m_MatDatas = null;

        // The texture is a clone made with Instantiate, so this object owns it and destroys it
        // here.
        if(m_Texture)
            GameObject.DestroyImmediate(m_Texture);
        m_Texture = null;
    }

    /// <summary>
    /// lo must not be null, because it is dereferenced at once; a negative duration ends the effect
    /// on the next Update.
    /// </summary>
    internal protected void SetData(
        LogicObjectBase lo,
        string texturePath,
        Vector2 textureScale,
        Color color,
        float duration)
    {
        m_Lo = lo;
        m_During = duration;
        m_Color = color;

        Logic.Component.ModelMaterialComponent mmc = m_Lo.GetComponent<Logic.Component.ModelMaterialComponent>() as Logic.Component.ModelMaterialComponent;
        if (mmc != null)
        {
            m_MatDatas = mmc.OrignalMatData;
        }

        m_Lo.AddNotify("SelfRelease", m_OnSelfRelease);

        m_Lo.AddNotify("MainBodyAttached2", m_OnMainBodyAttached);
        m_Lo.AddNotify("RecoverSelfMaterial", m_OnRecoverSelfMaterial);

        m_TextureScale = textureScale;
        m_fBeginTime = Time.time;

        if (LoadFunc != null)
        {
            object tempObj = LoadFunc(texturePath, this);
            // Cloning means destroying m_Texture in Free leaves the loaded asset itself untouched.
            if (tempObj != null && tempObj is Texture)
            {
                m_Texture = GameObject.Instantiate(tempObj as Texture);
            }
        }

        // Either call does nothing yet if materials or texture are missing, and OnMainBodyAttached
        // or AsyncLoadNotify retries later.
        SetTexture();
        SetColor();
    }

    /// <summary>
    /// Writes _CoverColor on every material that has it; with no materials the flag stays false so
    /// a later call can retry.
    /// </summary>
    void SetColor()
    {
        if (m_IsSetColor)
            return;

        if (m_MatDatas == null || m_MatDatas.Count == 0)
            return;

        Material mat = null;

        foreach(var v in m_MatDatas)
        {
            for (int matIndex = 0; matIndex < v.Value.Length; matIndex++)
            {
                mat = v.Value[matIndex];
                if (mat != null && mat.HasProperty("_CoverColor"))
                {
                    mat.SetColor("_CoverColor", m_Color);
                }
            }
        }
        m_IsSetColor = true;
    }

    /// <summary>
    /// Needs both materials and a texture; SetCoverEnable is called on every non-null material,
    /// even one without _CoverMap.
    /// </summary>
    void SetTexture()
    {
        if (m_IsSetTexture)
            return;

        if (m_MatDatas == null || m_MatDatas.Count == 0 || !m_Texture)
            return;

        Material mat = null;

        foreach (var v in m_MatDatas)
        {
            for (int matIndex = 0; matIndex < v.Value.Length; matIndex++)
            {
                mat = v.Value[matIndex];
                if (mat != null)
                {
                    // enable texture
                    CharacterShader.CharacterShaderUtility.SetCoverEnable(mat, true);

                    if (mat.HasProperty("_CoverMap"))
                    {
                        mat.SetTexture("_CoverMap", m_Texture);
                        mat.SetTextureScale("_CoverMap", m_TextureScale);
                    }
                }
            }
        }

        m_IsSetTexture = true;
    }

    /// <summary>
    /// The flag is cleared even when there are no materials, so the next SetTexture call applies
    /// again.
    /// </summary>
    void ClearTexture()
    {
        m_IsSetTexture = false;

        if (m_MatDatas == null)
            return;

        Material mat = null;

        foreach (var v in m_MatDatas)
        {
            for (int matIndex = 0; matIndex < v.Value.Length; matIndex++)
            {
                mat = v.Value[matIndex];
                if (mat != null)
                {
                    // disable texture
                    CharacterShader.CharacterShaderUtility.SetCoverEnable(mat, false);

                    if (mat.HasProperty("_CoverMap"))
                    {
                        // Scale returns to (1,1) and the map to null, undoing what SetTexture
                        // wrote.
                        mat.SetTextureScale("_CoverMap", new Vector2(1.0f, 1.0f));
                        mat.SetTexture("_CoverMap", null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Restores recorded floats only for materials still in m_MatDatas; Clear then drops the
    /// entries for any others.
    /// </summary>
    void ResetProperty()
    {
        m_IsSetInitProperty = false;

        if (m_MatDatas == null)
            return;

        Material mat = null;
        foreach (var v in m_MatDatas)
        {
            for (int matIndex = 0; matIndex < v.Value.Length; matIndex++)
            {
                mat = v.Value[matIndex];
                if (mat != null)
                {
                    // The separator keeps ids apart: with id 12 the prefix is "12|", which matches
                    // "12|_Alpha" and gives "_Alpha" but does not match "123|_Alpha".
                    string matPrefix = mat.GetInstanceID() + "|";
                    foreach (var dicValue in m_OrginalDataDic)
                    {
                        if (!dicValue.Key.StartsWith(matPrefix, StringComparison.Ordinal))
                            continue;
                        string propName = dicValue.Key.Substring(matPrefix.Length);
                        if (mat.HasProperty(propName))
                        {
                            mat.SetFloat(propName, dicValue.Value);
                        }
                    }
                }
            }
        }
        m_OrginalDataDic.Clear();
    }


    /// <summary>
    /// For each material and each target property, records the original value once, then writes the
    /// start value when a tween is running or the target value when the duration is zero.
    /// </summary>
    void SetInitProPerty()
    {
        if (m_IsSetInitProperty)
            return;

        if (m_MatDatas == null || m_MatDatas.Count == 0)
            return;

        Material mat = null;
        foreach (var v in m_MatDatas)
        {
            for (int matIndex = 0; matIndex < v.Value.Length; matIndex++)
            {
                mat = v.Value[matIndex];
                if (mat != null)
                {
                    foreach (var dicValue in m_ToDataDic)
                    {
                        //记录原始值
                        string orginalKey = mat.GetInstanceID() + "|" + dicValue.Key;
                        if (mat.HasProperty(dicValue.Key) && !m_OrginalDataDic.ContainsKey(orginalKey))
                        {
                            // The value is recorded per material before any write, and only once
                            // until ResetProperty puts it back.
                            m_OrginalDataDic[orginalKey] = mat.GetFloat(dicValue.Key);
                        }

                        //设置动态效果
                        if (m_DataTweenDuration > 0f)
                        {
                            // When a property has no from value nothing is written here, and
                            // Update starts from the material's current value.
                            if (m_FromDataDic.TryGetValue(dicValue.Key, out m_FromFloat))
                            {
                                if (mat.HasProperty(dicValue.Key))
                                {
                                    mat.SetFloat(dicValue.Key, m_FromFloat);
                                }
                            }
                        }
                        else
                        {
                            if (m_ToDataDic.TryGetValue(dicValue.Key, out m_ToFloat))
                            {
                                if (mat.HasProperty(dicValue.Key))
                                {
                                    mat.SetFloat(dicValue.Key, m_ToFloat);
                                }
                            }
                        }
                    }
                }
            }
        }
        m_IsSetInitProperty = true;
    }

    /// <summary>
    /// Returns false on a null resource; otherwise it clones the resource and runs all three apply
    /// steps, each of which skips itself if already done.
    /// </summary>
    public bool AsyncLoadNotify(object resObj, string strObjectName, object iParameter)
    {
        if (resObj == null)
            return false;

        m_Texture = GameObject.Instantiate(resObj as Texture);
        SetTexture();
        SetColor();
        SetInitProPerty();
        return true;
    }

    public virtual void AsyncLoadError(string strFileName, object attachObject, string strErrorInfo)
    {
    }

    /// <summary>
    /// Both strings have the form "name:value|name:value", for example "_Alpha:0|_Rim:1" gives
    /// _Alpha 0 and _Rim 1. Every segment needs a colon and a number that Convert.ToSingle can
    /// parse. An empty target string or a negative time returns before any state except m_tempRate
    /// changes, and a time of 0 sets the rate to 1 at once.
    /// </summary>
    public void DataTweenFormTo(string dataFromStr, string dataToStr, float time, int tweenType = 0)
    {
        // -1 differs from any rate, so the next Update writes the values even at rate 0.
        m_tempRate = -1f;

        if (string.IsNullOrEmpty(dataToStr) || time < 0f)
            return;

        // Clearing the flag lets SetInitProPerty record and write again for the new property set.
        m_IsSetInitProperty = false;

        m_DataTweenBeginTime = Time.time;
        m_DataTweenDuration = time;
        m_dataTweenPassRate = time > 0f ? 0.0f : 1.0f;
        m_tweenType = (EEaseType)tweenType;

        m_FromDataDic.Clear();
        if (!string.IsNullOrEmpty(dataFromStr))
        {
            string[] tempStrs = dataFromStr.Split('|');
            for (int i = 0; i < tempStrs.Length; i++)
            {
                string[] subTempStrs = tempStrs[i].Split(':');
                m_FromDataDic[subTempStrs[0]] = Convert.ToSingle(subTempStrs[1]);
            }
        }


        m_ToDataDic.Clear();
        string[] toDataStrs = dataToStr.Split('|');
        for (int i = 0; i < toDataStrs.Length; i++)
        {
            string[] subTempStrs = toDataStrs[i].Split(':');
            m_ToDataDic[subTempStrs[0]] = Convert.ToSingle(subTempStrs[1]);
        }

        SetInitProPerty();
    }

    /// <summary>
    /// Restores the materials before notifying; unsubscribing from the logic object is left to
    /// Free.
    /// </summary>
    void Complete()
    {
        ClearTexture();
        ResetProperty();
        if (m_OnComplete != null)
        {
            m_OnComplete(this);
        }
    }

    /// <summary>
    /// Elapsed time is measured from SetData: with a start at 10 s and m_During 5, the call at 15 s
    /// completes.
    /// </summary>
    public void Update()
    {
        if (m_During < 0.0f)
        {
            Complete();
            return;
        }

        m_nowTime = Time.time;
        if (m_nowTime - m_fBeginTime >= m_During)
        {
            Complete();
            return;
        }


        m_DataTweenPassTime = m_nowTime - m_DataTweenBeginTime;
        // At or before 0 the rate keeps its last value; past the duration it is 1. For example,
        // 0.5 s into a 2 s tween gives 0.25 before easing.
        if (m_DataTweenPassTime > 0f)
        {
            if (m_DataTweenPassTime <= m_DataTweenDuration)
            {
                if (m_DataTweenDuration > 0)
                {
                    m_dataTweenPassRate = m_DataTweenPassTime / m_DataTweenDuration;
                }
                else
                {
                    m_dataTweenPassRate = 1.0f;
                }
                if (m_dataTweenPassRate > 1)
                {
                    m_dataTweenPassRate = 1;
                }
                // The linear rate is reshaped by the chosen ease curve between 0 and 1.
                m_dataTweenPassRate = EaseUtils.Instance.GetValue(0, 1, m_dataTweenPassRate, m_tweenType);
            }
            else
            {
                m_dataTweenPassRate = 1f;
            }
        }


        // Writes happen only when the rate changed and the texture is applied, so a finished tween
        // stops writing every frame.
        if (m_tempRate != m_dataTweenPassRate && m_MatDatas != null && m_IsSetTexture)
        {
            m_tempRate = m_dataTweenPassRate;
            foreach (var v in m_MatDatas)
            {
                for (int matIndex = 0; matIndex < v.Value.Length; matIndex++)
                {
                    m_TempMat = v.Value[matIndex];
                    if (m_TempMat != null)
                    {
                        foreach (var dicValue in m_ToDataDic)
                        {
                            m_ToFloat = dicValue.Value;

                            if(!m_FromDataDic.TryGetValue(dicValue.Key, out m_FromFloat))
                            {
                                // Without a from value the material's current float is read on
                                // each pass, so each step starts from the value written the pass
                                // before.
                                m_FromFloat = m_TempMat.GetFloat(dicValue.Key);
                            }

                            // For example, from 0 to 1 at an eased rate of 0.25 writes 0.25.
                            m_curFloat = Mathf.Lerp(m_FromFloat, m_ToFloat, m_dataTweenPassRate);
                            if (m_TempMat.HasProperty(dicValue.Key))
                            {
                                m_TempMat.SetFloat(dicValue.Key, m_curFloat);
                            }
                        }
                    }
                }
            }
        }
    }
}
