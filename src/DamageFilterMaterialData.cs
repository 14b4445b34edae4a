/// <summary>
/// Pooled record of a material changed by a damage filter (DamageFilterController), kept to put
/// it back afterwards; GCController empties the pool.
/// </summary>
public class DamageFilterMaterialData
{
    private static SimpleObjectPoll<DamageFilterMaterialData> s_pool;

    public static DamageFilterMaterialData GetData()
    {
        if (s_pool == null)
        {
            s_pool = new SimpleObjectPoll<DamageFilterMaterialData>();
        }
        return s_pool.GetNode();
    }

    public static void Recovery(DamageFilterMaterialData data)
    {
        if (s_pool != null)
        {
            s_pool.RecoverNode(data);
        }
    }

    public static void ClearPool()
    {
        if (s_pool != null)
        {
            s_pool.Clear();
        }
    }

    public UnityEngine.Material Mat;
    /// <summary>
    /// "_Color" of Mat before the filter.
    /// </summary>
    public UnityEngine.Color OrignalColor;
}
