/*
 * Central memory controls: GC drops cached objects across the game's pools and then forces a
 * managed collection, while LowMemory and NormalMemory switch pool size limits between zero and
 * their working defaults. Each method broadcasts its logical message first, before changing any
 * pool.
 */
using UnityEngine;
using Action.Base;
using Logic.Mono;
using Logic.Component;
using Flock;
using GroundMesh;
using LineEffect;
using MountPoint;
using Effect;
using Part;
using Sound;
using Logic.Others.Path;
using SkillAmmo;
using SkillComponents;
using System;

public class GCController
{
    public GCController()
    {
    }
    public static void GC()
    {
        // 发GC事件 
        LogSystem.Instance.Log("触发GC");
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.GameGC, null);
        ActionPool.Instance.Clear();
        GameObjectPool.Instance.Clear();
        ExchangePartComponent.Clear();
        PartCombine.Clear();
        ModelMountPointComponent.Clear();
        MaterialCtlData.Clear();
		ModleLayerComponent.Clear();
        SlowAnimComponent.Clear();
        DamageFilterMaterialData.ClearPool();
        DamageFilterTextureData.ClearPool();
        FlockPool.Instance.ClearAllPoll();
        GroundMeshSystem.Instance.ClearPool();
        LineSystem.Instance.ClearPool();
        MountpointComponent.ClearPool();
        EffectController.Instance.ClearPool();
        EffectFollowComponent.ClearPool();
        EffectScaleComponent.ClearPool();
        ExchangePartController.Instance.ClearPool();
        SoundController.Instance.ClearPool();
        PathManager.Instance.ClearPool();
        AmmoSystem.Instance.ClearPool();
        SkillCompPool.Instance.ClearPool();
        CoreSingleton<MonoDispatch.AsynLoadMonoPool>.Instance.ClearAllData();
        HeadInfo.HeadItemBase.ClearPool();
        HeadInfo.HeadInfoComponent.Clear();
        CoreSingleton<BuffTextureController>.Instance.ClearMemory();

        ShadowPanelSphereCom.ClearMemory();
        CoreSingleton<MountObjectController>.Instance.ClearMemory();
		Logic.Component.DissolveComponent.Clear();
		StepSpeedComponent.Clear();
		WillRenderObjectComponent.Clear();
		MapDraw.MapDrawComp.Clear();
		CoreSingleton<MapDrawMgr>.Instance.ClearMemory();
		Automation.AutoSceneMove.Instance.ClearMemory();
        CoreSingleton<ResLoadBatch>.Instance.ClearPool();
        AdditiveSceneObject.ClearPool();
        CoreSingleton<AsyncSearchPathController>.Instance.ClearDataPool();
        Download.DownloadGlobal.ClearAllPool();
        FileSystem.Instance.ClearMemory();      
        ResourceLoad.ResourceLoadGlobal.ClearAllPool();
        // The allocator and resource manager are cleared after every pool above has handed back
        // its objects. System.GC.Collect runs last so that whatever those clears released can be
        // reclaimed in this same call.
        Memory.MemoryAllocator.Instance.GC(false);
        GIU.resMgr.Clear();
        System.GC.Collect();
    }
    /// <summary>
    /// Caps of zero stop the action, GameObject, simple node and async mono pools from keeping
    /// further objects. For the async mono pool, a zero cap makes its culling step trim saved
    /// objects down to none, up to five per cull frame with default settings.
    /// </summary>
    public static void LowMemory()
    {
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LowMemory, null);
        Download.DownloadGlobal.LimitPool();
        ResourceLoad.ResourceLoadGlobal.LimitPool();
        Memory.MemoryAllocator.Instance.LimitData();
        ActionPool.Instance.iMaxObjectCache = 0;
        GameObjectPool.Instance.iMaxGames = 0;
        SimpleObjectPollGlobal.iMaxNodeCount = 0;
        CoreSingleton<MonoDispatch.AsynLoadMonoPool>.Instance.Data.iMaxAmount = 0;
    }
    /// <summary>
    /// Restores fixed working limits: 20 pooled GameObjects, 100 cached actions, 100 simple pool
    /// nodes and 20 saved async mono objects. The last value differs from the 15 that the pool's
    /// data starts with.
    /// </summary>
    public static void NormalMemory()
    {
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.NormlMemory, null);
        Download.DownloadGlobal.SetDefaultPool();
        ResourceLoad.ResourceLoadGlobal.SetDefaultPool();
        Memory.MemoryAllocator.Instance.RecoverData();
        GameObjectPool.Instance.iMaxGames = 20;
        ActionPool.Instance.iMaxObjectCache = 100;
        SimpleObjectPollGlobal.iMaxNodeCount = 100;
        CoreSingleton<MonoDispatch.AsynLoadMonoPool>.Instance.Data.iMaxAmount = 20;
        HeadInfo.HeadItemBase.RevoerPool();
    }
}
