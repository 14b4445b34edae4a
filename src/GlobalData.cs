/*
 * Resolves Unity layer names to layer indices once and builds single-bit collision masks from
 * them, behind a lazily created shared instance. The first read of Instance constructs the object
 * and runs Init, which fills every field. The fields ending in LayerMask hold plain layer indices,
 * and the Collision fields hold bitmasks. The Is*Layer checks compare a GameObject's layer index
 * against those stored indices, so they only give meaningful answers after Init has run.
 */
using UnityEngine;

public class GlobalData
{
    static GlobalData s_Instance;
    public static GlobalData Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new GlobalData();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    int m_iFloorLayerMask;
    public int m_iDefaultLayerMask;
    public int m_iMonsterLayerMask;
    public int m_iPlayerLayerMask;
    public int m_iWaterLayerMask;
    public int m_iBloomLayer;
    public int m_iCollisionMonster;
    public int m_iCollisionPlayer;
    public int m_iCollisionGround = 0;
    public int m_iCollisonWater;
    public int m_iSceneExclude = 0;

    public void Init()
    {
        // Init also overwrites the shared instance, so calling it on any other object replaces
        // what Instance returns.
        s_Instance = this;

        m_iMonsterLayerMask = LayerMask.NameToLayer("Monster");
        m_iDefaultLayerMask = LayerMask.NameToLayer("Default");
        m_iPlayerLayerMask = LayerMask.NameToLayer("Player");
        m_iWaterLayerMask = LayerMask.NameToLayer("Water");
        m_iFloorLayerMask = LayerMask.NameToLayer("Floor");
        m_iBloomLayer = LayerMask.NameToLayer("Bloom");

        // Shifting 1 by a layer index turns the index into a one-bit mask, so a Floor layer at
        // index 8 gives 256. NameToLayer returns -1 for an unknown name, and C# masks that shift
        // count to 31, which gives int.MinValue.
        m_iCollisionGround = 1 << m_iFloorLayerMask;
        m_iCollisionMonster = 1 << m_iMonsterLayerMask;
        m_iCollisonWater = 1 << m_iWaterLayerMask;
        m_iCollisionPlayer = 1 << m_iPlayerLayerMask;

        //特效打击 层级不检测UIScene,UIEffect
        m_iSceneExclude = 1 << LayerMask.NameToLayer("UIScene");
        // OR-ing in the second bit lets one mask cover both layers, so indices 5 and 6 give 32 |
        // 64 = 96.
        m_iSceneExclude |= 1 << LayerMask.NameToLayer("UIEffect");
    }

    /// <summary>
    /// 是否生物层级
    /// </summary>
    public bool IsCreatureLayer(GameObject go)
    {
        // This compares indices for equality and does not test mask bits.
        if (go.layer == m_iMonsterLayerMask ||
            go.layer == m_iPlayerLayerMask)
            return true;
        return false;
    }

    /// <summary>
    /// 是否怪物层级
    /// </summary>
    public bool IsMonsterLayer(GameObject go)
    {
        if (go.layer == m_iMonsterLayerMask)
            return true;
        return false;
    }

    /// <summary>
    /// 是否水面层级
    /// </summary>
    public bool IsWaterLayer(GameObject go)
    {
        if (go.layer == m_iWaterLayerMask)
            return true;
        return false;
    }

    /// <summary>
    /// 是否地面层级
    /// </summary>
    public bool IsGroundLayer(GameObject go)
    {
        if (go.layer == m_iFloorLayerMask)
            return true;
        return false;
    }

    /// <summary>
    /// 切换layer
    /// </summary>
    public static void SetLayerRecursively(GameObject target, int iLayer)
    {
        if (target == null)
            return;

        target.layer = iLayer;
        // The recursion goes depth-first through every descendant, and the null check stops it.
        foreach (Transform child in target.transform)
            SetLayerRecursively(child.gameObject, iLayer);

        return;
    }
}
