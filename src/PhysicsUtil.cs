using UnityEngine;

/// <summary>
/// Ground queries against the floor layer, and layer setting over a whole hierarchy.
/// </summary>
public static class PhysicsUtil
{
    /// <summary>
    /// The ray starts this far above the point, so a point just under the ground still finds it.
    /// </summary>
    const float RAY_UP = 100f;
    const float RAY_LENGTH = 1000f;

    /// <summary>
    /// Height of the floor under pos, or pos.y when there is none.
    /// </summary>
    public static float GetGroundHeight(Vector3 pos)
    {
        bool isGround = false;
        return GetGroundHeight(pos, ref isGround);
    }

    /// <summary>
    /// isGround tells whether floor was found under pos.
    /// </summary>
    public static float GetGroundHeight(Vector3 pos, ref bool isGround)
    {
        RaycastHit hit;
        Vector3 origin = new Vector3(pos.x, pos.y + RAY_UP, pos.z);
        isGround = Physics.Raycast(origin, Vector3.down, out hit, RAY_LENGTH, GlobalData.Instance.m_iCollisionGround);
        return isGround ? hit.point.y : pos.y;
    }

    public static void SetLayerRecursively(GameObject target, int iLayer)
    {
        CoreGlobal.SetLayerRecursively(target, iLayer);
    }
}
