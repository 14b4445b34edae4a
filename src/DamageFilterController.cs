/*
 * Tints a creature's materials and fades the tint out over time, using a pool of filter records.
 * OnDamageFilter ends any filter already on the creature, saves each material's "_Color", and
 * applies the starting blend. It also hooks Update into LogicBaseGlobal.RegisterUpdate on the
 * first call where that hook is set. Update recomputes each blend from the elapsed time. EndFilter
 * removes the record, restores colours when needed, calls OnComplete and returns the record to the
 * pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tints a hit creature's model: each material's "_Color" is blended toward the filter colour and
/// fades back over the duration.
/// </summary>
public class DamageFilterController
{
    private static DamageFilterController s_Instance = null;
    public static DamageFilterController Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new DamageFilterController();
            return s_Instance;
        }
    }

    const string COLOR_NAME = "_Color";

    protected List<DamageFilterData> m_Filters = new List<DamageFilterData>();
    protected SimpleObjectPoll<DamageFilterData> m_Pool = new SimpleObjectPoll<DamageFilterData>();
    protected bool m_bRegistered = false;

    /// <summary>
    /// The blend starts at intensity (0 to 1) and falls to 0 at the end of the duration, along
    /// (1 - t) to the power given (0 or less counts as 1). A new filter on the same creature
    /// replaces the running one. With bRecover the saved colours are put back at the end.
    /// </summary>
    public DamageFilterData OnDamageFilter(CreatureObject co, float fDuration, Color color, float fPower, float fIntensity, int iFilterType, bool bRecover, DamageFilterComplete onComplete = null)
    {
        if (co == null || co.MainBody == null || fDuration <= 0)
            return null;
        if (!m_bRegistered && LogicBaseGlobal.RegisterUpdate != null)
        {
            m_bRegistered = true;
            LogicBaseGlobal.RegisterUpdate(Update, "DamageFilterController");
        }
        // The loop walks backwards because EndFilter removes the entry at i. A replaced filter is
        // always reset to its saved colours first, so the new filter below reads the untinted
        // colours as its originals.
        for (int i = m_Filters.Count - 1; i >= 0; --i)
        {
            if (m_Filters[i].Owner == co)
                EndFilter(i, true);
        }

        DamageFilterData data = m_Pool.GetNode();
        data.Owner = co;
        data.FilterColor = color;
        data.BeginTime = Time.time;
        data.Duration = fDuration;
        data.Power = fPower <= 0 ? 1 : fPower;
        data.Intensity = Mathf.Clamp01(fIntensity);
        data.FilterType = iFilterType;
        data.IsRecover = bRecover;
        data.OnComplete = onComplete;
        Renderer[] renderers = co.MainBody.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            // Renderer.materials gives per-renderer material instances, so the tint does not
            // change materials that other objects share.
            Material[] mats = renderers[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                if (mats[j] == null || !mats[j].HasProperty(COLOR_NAME))
                    continue;
                DamageFilterMaterialData md = DamageFilterMaterialData.GetData();
                md.Mat = mats[j];
                md.OrignalColor = mats[j].GetColor(COLOR_NAME);
                data.MatDatas.Add(md);
            }
        }
        m_Filters.Add(data);
        Apply(data, data.Intensity);
        return data;
    }

    public void Update()
    {
        for (int i = m_Filters.Count - 1; i >= 0; --i)
        {
            DamageFilterData data = m_Filters[i];
            // t is the fraction of the duration that has passed. A filter also ends early when its
            // creature or its MainBody is gone.
            float t = (Time.time - data.BeginTime) / data.Duration;
            if (t >= 1 || data.Owner == null || data.Owner.MainBody == null)
            {
                EndFilter(i, false);
                continue;
            }
            // With Intensity 0.8, Power 2 and Duration 2, one second in gives t 0.5 and a blend of
            // 0.8 × 0.25 = 0.2.
            Apply(data, data.Intensity * Mathf.Pow(1 - t, data.Power));
        }
    }

    void Apply(DamageFilterData data, float fBlend)
    {
        for (int i = 0; i < data.MatDatas.Count; i++)
        {
            DamageFilterMaterialData md = data.MatDatas[i];
            if (md.Mat != null)
                md.Mat.SetColor(COLOR_NAME, Color.Lerp(md.OrignalColor, data.FilterColor, fBlend));
        }
    }

    void EndFilter(int index, bool bReplaced)
    {
        DamageFilterData data = m_Filters[index];
        m_Filters.RemoveAt(index);
        // A filter that runs out keeps the last blend Update applied unless IsRecover is set. A
        // replaced filter is always reset.
        if (data.IsRecover || bReplaced)
            Apply(data, 0);
        if (data.OnComplete != null)
            data.OnComplete(data);
        data.Reset();
        m_Pool.RecoverNode(data);
    }
}
