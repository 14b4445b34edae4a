using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Called with the filter data once a damage filter finishes.
/// </summary>
public delegate void DamageFilterComplete(DamageFilterData data);

/// <summary>
/// One running damage filter: the creature, its tint settings and the material colours it saved.
/// </summary>
public class DamageFilterData
{
    public CreatureObject Owner;
    public Color FilterColor;
    public float BeginTime;
    public float Duration;
    public float Power;
    public float Intensity;
    public int FilterType;
    public bool IsRecover;
    public DamageFilterComplete OnComplete;
    /// <summary>
    /// The tinted materials with their colours before the filter.
    /// </summary>
    public List<DamageFilterMaterialData> MatDatas = new List<DamageFilterMaterialData>();

    public void Reset()
    {
        Owner = null;
        OnComplete = null;
        for (int i = 0; i < MatDatas.Count; i++)
        {
            MatDatas[i].Mat = null;
            DamageFilterMaterialData.Recovery(MatDatas[i]);
        }
        MatDatas.Clear();
    }
}
