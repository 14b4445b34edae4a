/// <summary>
/// Pooled record of a texture changed by a damage filter (DamageFilterController), kept to put
/// it back afterwards; GCController empties the pool.
/// </summary>
public class DamageFilterTextureData
{
    private static SimpleObjectPoll<DamageFilterTextureData> s_pool;

    public static DamageFilterTextureData GetData()
    {
        if (s_pool == null)
        {
            s_pool = new SimpleObjectPoll<DamageFilterTextureData>();
        }
        return s_pool.GetNode();
    }

    public static void Recovery(DamageFilterTextureData data)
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
}
