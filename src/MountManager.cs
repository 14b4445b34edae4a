/*
 * Routes mount requests for a logic object to that object's MountComponent, reached through one
 * lazily created shared instance. Riding, dismissing and visibility calls first attach a new
 * component when the object has none, so they also work on objects that never had a mount. The two
 * lookups return null in that case instead. After riding or dismissing, a player object's
 * animation component replays its mount animation.
 */
using UnityEngine;

class MountManager
{
    private static MountManager instance;
    public MountManager()
    {

    }
    public static MountManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MountManager();
            }
            return instance;
        }
    }

    #region 初始化
    public void Init()
    {

    }

    #endregion


    /// <summary>
    /// All arguments, including the default head and tail offsets of 2, are handed unchanged to
    /// rideMount.
    /// </summary>
    public void UseMount(LogicObjectBase ob, string resLocation, string mountPoint, Vector3 mountPos,float stepSpeed, float headOffSet = 2f, float tailOffSet = 2f, bool isRefresh = false)
    {
        
        var com = ob.GetComponent<MountComponent>() as MountComponent;
        if (com == null)
        {
            com = ob.AddComponent(MountComponent.CompName, MountComponent.GetNewComp()) as MountComponent;
        }
        com.rideMount(resLocation, mountPoint, mountPos,stepSpeed,headOffSet,tailOffSet, isRefresh);

        // Only player objects get the animation replay; other logic objects are left as they are.
        if (ob is PlayerObject)
        {
            (((ob as PlayerObject).AnimComp as PlayerAnimationComp)).RePlayMountAnimation();
        }
        
    }

    public void DismissMount(LogicObjectBase ob )
    {
        
        var com = ob.GetComponent<MountComponent>() as MountComponent;
        if (com == null)
        {
            com = ob.AddComponent(MountComponent.CompName, MountComponent.GetNewComp()) as MountComponent;
        }
        com.dismissMount();
        if (ob is PlayerObject)
        {
            (((ob as PlayerObject).AnimComp as PlayerAnimationComp)).RePlayMountAnimation();
        }
       
    }

    public void SetMountVisable(LogicObjectBase ob, bool isVisable)
    {
        var com = ob.GetComponent<MountComponent>() as MountComponent;
        if (com == null)
        {
            com = ob.AddComponent(MountComponent.CompName, MountComponent.GetNewComp()) as MountComponent;
        }
        com.SetMountVisable(isVisable);
    }


    /// <summary>
    /// 获取坐骑对象
    /// </summary>
    public MountObject MountObject(LogicObjectBase ob)
    {
        var com = ob.GetComponent<MountComponent>() as MountComponent;
        if (com == null)
        {
            // Unlike the setters, a lookup never attaches a component, so an object without one
            // has no mount.
            return null;
        }
        return com.MountObject;

    }

    public DynamicBoneCollider AddMountDBC(LogicObjectBase ob,string point)
    {
        var com = ob.GetComponent<MountComponent>() as MountComponent;
        if (com == null)
        {
            return null;
        }
        return com.AddDynamicBoneCollider(point);
    }


}
