/*
 * Registers a deferred wrapper loader with the xLua runtime for each of many C# types, so Lua
 * scripts can reach them. The static constructor hands Init to LuaEnv.AddIniter. When Init is
 * invoked with a LuaEnv and its ObjectTranslator, it calls wrapInit0 through wrapInit8 in order
 * and passes the same pair to each. Each wrapInit method only calls translator.DelayWrapLoader,
 * pairing a Type with the matching wrapper's __Register method group, so no wrapper code runs
 * while these lists are processed. The class keeps no fields; the only state touched is inside the
 * translator that is passed in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Every member is static and there are no fields. All the class's work is done by the static
    /// constructor and the methods that Init reaches, so there is no instance to create or keep
    /// alive.
    /// </summary>
    public class XLua_Gen_Initer_Register__
    {
        /// <summary>
        /// C# runs a static constructor at most once per application domain, the first time the
        /// class is accessed. Init is therefore added to LuaEnv's initer list only once, however
        /// many Lua environments exist. Until something touches this class, Init is not registered,
        /// and none of the types below gets a loader by this path.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
			// Init is passed as a delegate and is not called here. LuaEnv decides when to call it
			// and supplies the environment and translator. That is why Init and every wrapInit
			// method share that exact two-parameter signature.
			LuaEnv.AddIniter(Init);
        }
        
		/// <summary>
		/// First batch of 51 registrations: platform .NET types, closed generic lists, then Unity
		/// engine types. Each line converts the wrapper's static __Register method group to a
		/// delegate, with no parentheses, so DelayWrapLoader receives the loader without running
		/// it.
		/// </summary>
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
		{
			// The pattern holds for every line in every batch. The typeof expression is the key,
			// and the static __Register method of the class named after that type plus "Wrap" is
			// the loader. Type and wrapper must match, or Lua would get the wrong member bindings
			// for that type.
			translator.DelayWrapLoader(typeof(CoreScript), CoreScriptWrap.__Register);
			// The key is the Type for System.Object itself. Subclasses such as UnityEngine.Object
			// and MonoBehaviour appear as separate entries with their own wrapper classes, so this
			// line does not register them.
			translator.DelayWrapLoader(typeof(System.Object), SystemObjectWrap.__Register);
			// Each closed generic type is its own Type object. List<int>, List<LuaTable>,
			// List<Vector2>, List<Vector3> and List<string> therefore each need a separate entry
			// and wrapper class. The wrapper name spells out the type argument, for example
			// List_1_SystemInt32 for List<System.Int32>. No entry in this file is keyed by the
			// open List<> definition.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Int32>), SystemCollectionsGenericList_1_SystemInt32_Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<XLua.LuaTable>), SystemCollectionsGenericList_1_XLuaLuaTable_Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<UnityEngine.Vector2>), SystemCollectionsGenericList_1_UnityEngineVector2_Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<UnityEngine.Vector3>), SystemCollectionsGenericList_1_UnityEngineVector3_Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.String>), SystemCollectionsGenericList_1_SystemString_Wrap.__Register);
			// BitConverter, Convert, Enum, GC and Path are registered with the same call as
			// instance classes. typeof accepts static and abstract classes, so they are keyed the
			// same way and their wrappers follow the same naming.
			translator.DelayWrapLoader(typeof(System.BitConverter), SystemBitConverterWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Convert), SystemConvertWrap.__Register);
			// BinaryReader sits in the System.IO namespace, and its wrapper name joins the full
			// namespace path without dots: SystemIOBinaryReaderWrap. Path uses the same scheme a
			// few lines down.
			translator.DelayWrapLoader(typeof(System.IO.BinaryReader), SystemIOBinaryReaderWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Enum), SystemEnumWrap.__Register);
			translator.DelayWrapLoader(typeof(System.GC), SystemGCWrap.__Register);
			translator.DelayWrapLoader(typeof(System.IO.Path), SystemIOPathWrap.__Register);
			// DateTime is a value type, like the Vector, Quaternion, Color, Color32, Ray and Rect
			// entries that follow. DelayWrapLoader takes only a Type and a loader, so structs and
			// classes are registered identically.
			translator.DelayWrapLoader(typeof(System.DateTime), SystemDateTimeWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Text.RegularExpressions.Regex), SystemTextRegularExpressionsRegexWrap.__Register);
			// Vector2 and Vector3 are registered here as types in their own right. Their earlier
			// appearance as type arguments of List<> does not cover them, because those entries
			// are keyed by the list types.
			translator.DelayWrapLoader(typeof(UnityEngine.Vector2), UnityEngineVector2Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector3), UnityEngineVector3Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector4), UnityEngineVector4Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Quaternion), UnityEngineQuaternionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Color), UnityEngineColorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Color32), UnityEngineColor32Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Ray), UnityEngineRayWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rect), UnityEngineRectWrap.__Register);
			// GameObject, Component, Transform and MonoBehaviour are not listed in inheritance
			// order: Behaviour, which sits between Component and MonoBehaviour, comes later in
			// this batch. Each call receives only its own Type and loader, so the position of an
			// entry does not depend on related entries.
			translator.DelayWrapLoader(typeof(UnityEngine.GameObject), UnityEngineGameObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Component), UnityEngineComponentWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Transform), UnityEngineTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MonoBehaviour), UnityEngineMonoBehaviourWrap.__Register);
			// Enums such as WrapMode, KeyCode, LightType and TextAnchor get their own wrapper
			// classes and are registered exactly like classes. Their typeof keys are the enum
			// types themselves, not their underlying integer type.
			translator.DelayWrapLoader(typeof(UnityEngine.WrapMode), UnityEngineWrapModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AssetBundle), UnityEngineAssetBundleWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Input), UnityEngineInputWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Application), UnityEngineApplicationWrap.__Register);
			// Random.State is a nested type and is registered before its containing class Random.
			// A nested type has its own Type object, so the outer entry does not stand in for the
			// inner one. The wrapper name joins both names, as in UnityEngineRandomStateWrap.
			translator.DelayWrapLoader(typeof(UnityEngine.Random.State), UnityEngineRandomStateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Random), UnityEngineRandomWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.KeyCode), UnityEngineKeyCodeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LayerMask), UnityEngineLayerMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransformUtility), UnityEngineRectTransformUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Time), UnityEngineTimeWrap.__Register);
			// UnityEngine.Object is a different type from the System.Object registered at the top
			// of this batch. The fully qualified typeof keeps the two keys apart, and their
			// loaders come from UnityEngineObjectWrap and SystemObjectWrap.
			translator.DelayWrapLoader(typeof(UnityEngine.Object), UnityEngineObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Light), UnityEngineLightWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightType), UnityEngineLightTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightShadows), UnityEngineLightShadowsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightRenderMode), UnityEngineLightRenderModeWrap.__Register);
			// Renderer, CapsuleCollider and BoxCollider are registered here. Collider, their
			// common parent, comes in the next batch; each entry stands on its own Type key.
			translator.DelayWrapLoader(typeof(UnityEngine.Renderer), UnityEngineRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CapsuleCollider), UnityEngineCapsuleColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.QualitySettings), UnityEngineQualitySettingsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Behaviour), UnityEngineBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.BoxCollider), UnityEngineBoxColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera), UnityEngineCameraWrap.__Register);
			// Camera.MonoOrStereoscopicEye and Camera.StereoscopicEye are nested enums of Camera,
			// each with its own key and wrapper, registered right after Camera.
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.MonoOrStereoscopicEye), UnityEngineCameraMonoOrStereoscopicEyeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.StereoscopicEye), UnityEngineCameraStereoscopicEyeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TextAnchor), UnityEngineTextAnchorWrap.__Register);
        }
		
		/// <summary>
		/// Second batch of 51 registrations, picking up where wrapInit0 stopped. Which batch holds
		/// a line does not change which types end up with loaders, because Init calls all nine
		/// batches one after another.
		/// </summary>
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.Matrix4x4), UnityEngineMatrix4x4Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Screen), UnityEngineScreenWrap.__Register);
			// Collider is registered in this batch, after the CapsuleCollider and BoxCollider
			// subclasses from the first batch. This shows again that the lists are not arranged by
			// inheritance.
			translator.DelayWrapLoader(typeof(UnityEngine.Collider), UnityEngineColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.BlendWeights), UnityEngineBlendWeightsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Shader), UnityEngineShaderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animation), UnityEngineAnimationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationState), UnityEngineAnimationStateWrap.__Register);
			// The typeof here names the EventSystems namespace under UnityEngine. The wrapper name
			// keeps every namespace segment, giving UnityEngineEventSystemsUIBehaviourWrap.
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.UIBehaviour), UnityEngineEventSystemsUIBehaviourWrap.__Register);
			// RectTransform.Axis and RectTransform.Edge are nested enums registered just before
			// RectTransform. Several other types below also define a nested Axis, and the outer
			// type in each typeof keeps those keys distinct.
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform.Axis), UnityEngineRectTransformAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform.Edge), UnityEngineRectTransformEdgeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform), UnityEngineRectTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Material), UnityEngineMaterialWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MeshRenderer), UnityEngineMeshRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystemRenderer), UnityEngineParticleSystemRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystem), UnityEngineParticleSystemWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationCullingType), UnityEngineAnimationCullingTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Ping), UnityEnginePingWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderSettings), UnityEngineRenderSettingsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.NetworkReachability), UnityEngineNetworkReachabilityWrap.__Register);
			// From CustomTimerController onward, most keys are the program's own types rather than
			// platform types. Global-namespace types use the bare name in typeof, and their
			// wrapper is simply the type name plus "Wrap".
			translator.DelayWrapLoader(typeof(CustomTimerController), CustomTimerControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(CustomTimer), CustomTimerWrap.__Register);
			translator.DelayWrapLoader(typeof(FollowCameraControl), FollowCameraControlWrap.__Register);
			translator.DelayWrapLoader(typeof(GlobalData), GlobalDataWrap.__Register);
			translator.DelayWrapLoader(typeof(IDCreator), IDCreatorWrap.__Register);
			translator.DelayWrapLoader(typeof(NotifyBase), NotifyBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(PhysicsUtil), PhysicsUtilWrap.__Register);
			// The namespaces Logic.Others.Path and Logic.Other.Patrol are spelled differently.
			// Each typeof must name its namespace exactly as declared, and the wrapper class names
			// mirror that spelling: LogicOthersPath... and LogicOtherPatrol....
			translator.DelayWrapLoader(typeof(Logic.Others.Path.PathLoopType), LogicOthersPathPathLoopTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Others.Path.PathLookType), LogicOthersPathPathLookTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Others.Path.PathManager), LogicOthersPathPathManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Others.Path.PathPlayer), LogicOthersPathPathPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Others.Path.PathUtils), LogicOthersPathPathUtilsWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Other.Patrol.EPatrolLineType), LogicOtherPatrolEPatrolLineTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Other.Patrol.EPatrolLoopType), LogicOtherPatrolEPatrolLoopTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Other.Patrol.PatrolData), LogicOtherPatrolPatrolDataWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Other.Patrol.PatrolManager), LogicOtherPatrolPatrolManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Other.Patrol.PatrolPathItem), LogicOtherPatrolPatrolPathItemWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Other.Patrol.PatrolPlayer), LogicOtherPatrolPatrolPlayerWrap.__Register);
			// Action.ActionInterface opens a run of namespaced program types. The typeof here
			// resolves Action as a namespace, with the rest of the path following the same
			// flattening rule for the wrapper name.
			translator.DelayWrapLoader(typeof(Action.ActionInterface), ActionActionInterfaceWrap.__Register);
			translator.DelayWrapLoader(typeof(LineEffect.LineObject), LineEffectLineObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(LineEffect.LineFixedObject), LineEffectLineFixedObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(LineEffect.LineFollowObject), LineEffectLineFollowObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(LineEffect.LineSystem), LineEffectLineSystemWrap.__Register);
			// FSMStateBase and FSMMachine both live in Logic.FSM. The doubled FSM in the wrapper
			// names comes from joining the namespace and the type name.
			translator.DelayWrapLoader(typeof(Logic.FSM.FSMStateBase), LogicFSMFSMStateBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.FSM.FSMMachine), LogicFSMFSMMachineWrap.__Register);
			translator.DelayWrapLoader(typeof(Flock.FlockControl), FlockFlockControlWrap.__Register);
			translator.DelayWrapLoader(typeof(GroundMesh.GroundMeshSystem), GroundMeshGroundMeshSystemWrap.__Register);
			translator.DelayWrapLoader(typeof(GroundMesh.GroundMeshObject), GroundMeshGroundMeshObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Component.ComponentBase), LogicComponentComponentBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Component.ComponentObject), LogicComponentComponentObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(CameraShakeController), CameraShakeControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(MountPoint.MountPointManager), MountPointMountPointManagerWrap.__Register);
        }
		
		/// <summary>
		/// Third batch of 51 registrations, covering logic objects, actions, effects, sound, skills
		/// and the notify data types. It is called by Init right after wrapInit1.
		/// </summary>
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(MountPoint.MountPointDataMgr), MountPointMountPointDataMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(LogicObjectBase), LogicObjectBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(AnimationObject), AnimationObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(CreatureObject), CreatureObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(AnimationComponent), AnimationComponentWrap.__Register);
			// JumpController lives in Action.Controller and the actions below live in
			// Action.SubAction. RotateController in the same Controller namespace is registered
			// much later, in wrapInit5, with no effect on this entry.
			translator.DelayWrapLoader(typeof(Action.Controller.JumpController), ActionControllerJumpControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Action.SubAction.SkillAction), ActionSubActionSkillActionWrap.__Register);
			translator.DelayWrapLoader(typeof(Action.SubAction.MovementAction), ActionSubActionMovementActionWrap.__Register);
			translator.DelayWrapLoader(typeof(Action.SubAction.SlipAction), ActionSubActionSlipActionWrap.__Register);
			translator.DelayWrapLoader(typeof(Action.SubAction.JumpAction), ActionSubActionJumpActionWrap.__Register);
			translator.DelayWrapLoader(typeof(Action.SubAction.IdleAction), ActionSubActionIdleActionWrap.__Register);
			translator.DelayWrapLoader(typeof(Action.SubAction.MoveAttackAction), ActionSubActionMoveAttackActionWrap.__Register);
			translator.DelayWrapLoader(typeof(Action.SubAction.DieAction), ActionSubActionDieActionWrap.__Register);
			translator.DelayWrapLoader(typeof(Effect.EffectController), EffectEffectControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Effect.EffectData), EffectEffectDataWrap.__Register);
			translator.DelayWrapLoader(typeof(Effect.EffectObject), EffectEffectObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(Effect.EffectFollowComponent), EffectEffectFollowComponentWrap.__Register);
			translator.DelayWrapLoader(typeof(Part.ExchangePartController), PartExchangePartControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Part.ExchangePartObject), PartExchangePartObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(Sound.SoundController), SoundSoundControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Sound.SoundData), SoundSoundDataWrap.__Register);
			translator.DelayWrapLoader(typeof(Sound.SoundObject), SoundSoundObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Mono.ModelData), LogicMonoModelDataWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Mono.ModelObject), LogicMonoModelObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(Logic.Mono.MonoInterface), LogicMonoMonoInterfaceWrap.__Register);
			translator.DelayWrapLoader(typeof(Skill.ESkillTargetType), SkillESkillTargetTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Skill.SkillCDManager), SkillSkillCDManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Skill.SkillDamageController), SkillSkillDamageControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Skill.SkillS2CEffectController), SkillSkillS2CEffectControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Skill.SkillScript), SkillSkillScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(Skill.SkillScriptData), SkillSkillScriptDataWrap.__Register);
			translator.DelayWrapLoader(typeof(Skill.SkillUtil), SkillSkillUtilWrap.__Register);
			translator.DelayWrapLoader(typeof(Skill.ESkillExecuteFuncType), SkillESkillExecuteFuncTypeWrap.__Register);
			// This is a closed generic over a project enum. It follows ESkillExecuteFuncType but
			// is keyed by its own Type, List<ESkillExecuteFuncType>. The enum's wrapper and the
			// list's wrapper are therefore separate classes, and registering one does not cover
			// the other.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<Skill.ESkillExecuteFuncType>), SystemCollectionsGenericList_1_SkillESkillExecuteFuncType_Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicBaseGlobal), LogicBaseGlobalWrap.__Register);
			// Each numbered LogicNotifyData type is a distinct type and needs its own line. The
			// LogicSourceNotifyData series below lists 1, 2 and 5 through 11, so only those
			// numbers get loaders from this file.
			translator.DelayWrapLoader(typeof(LogicNotifyData), LogicNotifyDataWrap.__Register);
			translator.DelayWrapLoader(typeof(LogicNotifyData1), LogicNotifyData1Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicNotifyData2), LogicNotifyData2Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicNotifyData3), LogicNotifyData3Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicNotifyData4), LogicNotifyData4Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicNotifyData5), LogicNotifyData5Wrap.__Register);
			translator.DelayWrapLoader(typeof(IntBoxing), IntBoxingWrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData1), LogicSourceNotifyData1Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData2), LogicSourceNotifyData2Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData5), LogicSourceNotifyData5Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData6), LogicSourceNotifyData6Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData7), LogicSourceNotifyData7Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData8), LogicSourceNotifyData8Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData9), LogicSourceNotifyData9Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData10), LogicSourceNotifyData10Wrap.__Register);
			translator.DelayWrapLoader(typeof(LogicSourceNotifyData11), LogicSourceNotifyData11Wrap.__Register);
        }
		
		/// <summary>
		/// Fourth batch of 51 registrations: math and easing helpers, camera, scene loading,
		/// managers and UI base types.
		/// </summary>
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(EaseUtils), EaseUtilsWrap.__Register);
			// EEaseType is an enum registered next to EaseUtils. The two are still independent
			// entries, and each could be looked up without the other.
			translator.DelayWrapLoader(typeof(EEaseType), EEaseTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(LogicMathUtil), LogicMathUtilWrap.__Register);
			translator.DelayWrapLoader(typeof(PlayerAnimationComp), PlayerAnimationCompWrap.__Register);
			translator.DelayWrapLoader(typeof(ActionAnimationComp), ActionAnimationCompWrap.__Register);
			translator.DelayWrapLoader(typeof(CorePreferences), CorePreferencesWrap.__Register);
			translator.DelayWrapLoader(typeof(GamePlayer), GamePlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(ModelDispatch), ModelDispatchWrap.__Register);
			translator.DelayWrapLoader(typeof(ResLoadManifest), ResLoadManifestWrap.__Register);
			translator.DelayWrapLoader(typeof(SystemSetting), SystemSettingWrap.__Register);
			translator.DelayWrapLoader(typeof(ThirdPersonCamera), ThirdPersonCameraWrap.__Register);
			translator.DelayWrapLoader(typeof(ThirdPersonCameraData), ThirdPersonCameraDataWrap.__Register);
			translator.DelayWrapLoader(typeof(ThirdPersonCameraLerp), ThirdPersonCameraLerpWrap.__Register);
			translator.DelayWrapLoader(typeof(ThirdPersonCameraScale), ThirdPersonCameraScaleWrap.__Register);
			translator.DelayWrapLoader(typeof(ThirdPersonCameraShake), ThirdPersonCameraShakeWrap.__Register);
			translator.DelayWrapLoader(typeof(ELogicalMessageType), ELogicalMessageTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(ESceneEventState), ESceneEventStateWrap.__Register);
			translator.DelayWrapLoader(typeof(ScenceEventTriggerNotify), ScenceEventTriggerNotifyWrap.__Register);
			translator.DelayWrapLoader(typeof(GameTrrigerManager), GameTrrigerManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(SceneBlockData), SceneBlockDataWrap.__Register);
			translator.DelayWrapLoader(typeof(SceneBlockLoader), SceneBlockLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(SceneLoadManager), SceneLoadManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(SceneSearchTransportPath), SceneSearchTransportPathWrap.__Register);
			// DynamicBone.FreezeAxis and the two DynamicBoneCollider nested types are registered
			// in this batch, while DynamicBone and DynamicBoneCollider themselves come in
			// wrapInit5. Init runs every batch before it returns, so all five are registered once
			// Init finishes normally.
			translator.DelayWrapLoader(typeof(DynamicBone.FreezeAxis), DynamicBoneFreezeAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(DynamicBoneCollider.Bound), DynamicBoneColliderBoundWrap.__Register);
			translator.DelayWrapLoader(typeof(DynamicBoneCollider.Direction), DynamicBoneColliderDirectionWrap.__Register);
			translator.DelayWrapLoader(typeof(DissolveManager), DissolveManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(FlockManager), FlockManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(EPartNames), EPartNamesWrap.__Register);
			translator.DelayWrapLoader(typeof(EquipmentManager), EquipmentManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(FightManager), FightManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(UIDragMgr), UIDragMgrWrap.__Register);
			// UIDragMgr.DragFuncClass is a nested type registered right after its outer class. Its
			// wrapper name joins the outer and inner names without a separator.
			translator.DelayWrapLoader(typeof(UIDragMgr.DragFuncClass), UIDragMgrDragFuncClassWrap.__Register);
			translator.DelayWrapLoader(typeof(UIGCfgMgr), UIGCfgMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UIGPanelCtrl), UIGPanelCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UIGScreenMgr), UIGScreenMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UIGTweenMgr), UIGTweenMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UIMgr), UIMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UIGameResMgr), UIGameResMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UIGameResBundle), UIGameResBundleWrap.__Register);
			translator.DelayWrapLoader(typeof(GIU), GIUWrap.__Register);
			// The UI.DynDraw types are registered base types first, then derived items. As
			// elsewhere, that order is only a listing order, since each call carries just its own
			// key and loader.
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynDwItemBase), UIDynDrawDynDwItemBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynItemBase), UIDynDrawDynItemBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynUiItemBase), UIDynDrawDynUiItemBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynEftDwItem), UIDynDrawDynEftDwItemWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynImg9PDwItem), UIDynDrawDynImg9PDwItemWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynImg9PUiItem), UIDynDrawDynImg9PUiItemWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynImgDwItem), UIDynDrawDynImgDwItemWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynImgUiItem), UIDynDrawDynImgUiItemWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.DynDraw.DynTxtUiItem), UIDynDrawDynTxtUiItemWrap.__Register);
			translator.DelayWrapLoader(typeof(HeadInfo.HeadItemBase), HeadInfoHeadItemBaseWrap.__Register);
        }
		
		/// <summary>
		/// Fifth batch of 51 registrations: head info, map drawing, team, materials and screen
		/// effects, async parsers, downloads, story, voice and the logic object managers.
		/// </summary>
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(HeadInfo.HeadDynEftDwItem), HeadInfoHeadDynEftDwItemWrap.__Register);
			translator.DelayWrapLoader(typeof(HeadInfoManager), HeadInfoManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(HeadInfo.HeadInfoComponent), HeadInfoHeadInfoComponentWrap.__Register);
			translator.DelayWrapLoader(typeof(MapDrawCtrl), MapDrawCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(MapDrawMgr), MapDrawMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(MapDraw.MapDrawComp), MapDrawMapDrawCompWrap.__Register);
			translator.DelayWrapLoader(typeof(TeamMgr), TeamMgrWrap.__Register);
			// TeamMgr.TeamMemberInfo is nested inside TeamMgr and is keyed separately from it, so
			// Lua receives distinct wrappers for the manager and for its member-info type.
			translator.DelayWrapLoader(typeof(TeamMgr.TeamMemberInfo), TeamMgrTeamMemberInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(MaterialController), MaterialControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(StandardMaterialAlphaTween), StandardMaterialAlphaTweenWrap.__Register);
			translator.DelayWrapLoader(typeof(StandardMaterialController), StandardMaterialControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(StandardMaterialBlendMode), StandardMaterialBlendModeWrap.__Register);
			translator.DelayWrapLoader(typeof(ScreenMaterial), ScreenMaterialWrap.__Register);
			translator.DelayWrapLoader(typeof(AFTScreenBlur), AFTScreenBlurWrap.__Register);
			translator.DelayWrapLoader(typeof(MaterialTween), MaterialTweenWrap.__Register);
			// MaterialTween.FloatMaterialData is a nested type, keyed on its own and placed right
			// after its outer class.
			translator.DelayWrapLoader(typeof(MaterialTween.FloatMaterialData), MaterialTweenFloatMaterialDataWrap.__Register);
			translator.DelayWrapLoader(typeof(BuffTextureController), BuffTextureControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(ShadowManager), ShadowManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(ShadowPanelSphereCom), ShadowPanelSphereComWrap.__Register);
			translator.DelayWrapLoader(typeof(ClipboardManager), ClipboardManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.AsynParserdBase), GameEntryBaseAsynParserdBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.AsynParserText), GameEntryBaseAsynParserTextWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.AsynParserTextMrg), GameEntryBaseAsynParserTextMrgWrap.__Register);
			// AsynParserTextData and EParserType are nested two levels deep, inside
			// GameEntry.Base.AsynParserTextMrg. The wrapper names concatenate the whole path,
			// including the namespace segments.
			translator.DelayWrapLoader(typeof(GameEntry.Base.AsynParserTextMrg.AsynParserTextData), GameEntryBaseAsynParserTextMrgAsynParserTextDataWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.AsynParserTextMrg.EParserType), GameEntryBaseAsynParserTextMrgEParserTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.AsynUncompressBase), GameEntryBaseAsynUncompressBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.AsynUncompressLua), GameEntryBaseAsynUncompressLuaWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.AsynUncompressTable), GameEntryBaseAsynUncompressTableWrap.__Register);
			// DownloadModel.DownloadBatch appears among the GameEntry.Base types. Its key and
			// wrapper are independent of the download types registered in wrapInit8.
			translator.DelayWrapLoader(typeof(DownloadModel.DownloadBatch), DownloadModelDownloadBatchWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.GameDataCache), GameEntryBaseGameDataCacheWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.Base.GameEntryUtils), GameEntryBaseGameEntryUtilsWrap.__Register);
			// GameEntryConfig, MarkPointType and ResDownload sit in the GameEntry.SY namespace,
			// next to GameEntry.Base. The wrapper names keep the SY segment, so types with the
			// same simple name in both namespaces would still have different keys.
			translator.DelayWrapLoader(typeof(GameEntry.SY.GameEntryConfig), GameEntrySYGameEntryConfigWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.SY.MarkPointType), GameEntrySYMarkPointTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(GameEntry.SY.ResDownload), GameEntrySYResDownloadWrap.__Register);
			translator.DelayWrapLoader(typeof(StoryEditor.StoryController), StoryEditorStoryControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(StoryEditor.StoryEntry), StoryEditorStoryEntryWrap.__Register);
			translator.DelayWrapLoader(typeof(StoryEditor.StoryFileController), StoryEditorStoryFileControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Automation.AutoSceneMove), AutomationAutoSceneMoveWrap.__Register);
			translator.DelayWrapLoader(typeof(PhoneStateMgr), PhoneStateMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Voice.VoiceRecognizerMgr), VoiceVoiceRecognizerMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Voice.VoiceManager), VoiceVoiceManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(PhoneState), PhoneStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Platform.MobileCommunicator), PlatformMobileCommunicatorWrap.__Register);
			translator.DelayWrapLoader(typeof(ActionLua.ActionLuaController), ActionLuaActionLuaControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(CreatureNpcEntry), CreatureNpcEntryWrap.__Register);
			// The logic object types start here: AsynLogicObject, the ELogicalClass enum,
			// SceneObject, PlayerObject and the two managers. They continue in wrapInit5 with
			// NpcObject, RoleObject and others.
			translator.DelayWrapLoader(typeof(AsynLogicObject), AsynLogicObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(ELogicalClass), ELogicalClassWrap.__Register);
			translator.DelayWrapLoader(typeof(SceneObject), SceneObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(PlayerObject), PlayerObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(LogicObjectManager), LogicObjectManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(SceneObjectManager), SceneObjectManagerWrap.__Register);
        }
		
		/// <summary>
		/// Sixth batch of 51 registrations: input, more logic objects, post-effects, dynamic bones,
		/// profiling and the first half of the UI.MUI types.
		/// </summary>
		static void wrapInit5(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(ECursorLevel), ECursorLevelWrap.__Register);
			translator.DelayWrapLoader(typeof(LocalPlayerInput), LocalPlayerInputWrap.__Register);
			translator.DelayWrapLoader(typeof(LocalMouseClickData), LocalMouseClickDataWrap.__Register);
			translator.DelayWrapLoader(typeof(GroundItemObject), GroundItemObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(NpcObject), NpcObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(PortalObject), PortalObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(RoleObject), RoleObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UIAnimationObject), UIAnimationObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(LogicObjectInterface), LogicObjectInterfaceWrap.__Register);
			translator.DelayWrapLoader(typeof(RenderObjectInterface), RenderObjectInterfaceWrap.__Register);
			translator.DelayWrapLoader(typeof(NetBaseUtils), NetBaseUtilsWrap.__Register);
			translator.DelayWrapLoader(typeof(MountObject), MountObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(TalkAction), TalkActionWrap.__Register);
			translator.DelayWrapLoader(typeof(PickAction), PickActionWrap.__Register);
			translator.DelayWrapLoader(typeof(NpcAnimationComp), NpcAnimationCompWrap.__Register);
			translator.DelayWrapLoader(typeof(PostGrayEffect), PostGrayEffectWrap.__Register);
			translator.DelayWrapLoader(typeof(SearchPathManager), SearchPathManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Action.Controller.RotateController), ActionControllerRotateControllerWrap.__Register);
			// DynamicBone and DynamicBoneCollider are the outer classes whose nested enums were
			// registered in wrapInit3. Each class gets its own loader here.
			translator.DelayWrapLoader(typeof(DynamicBone), DynamicBoneWrap.__Register);
			translator.DelayWrapLoader(typeof(DynamicBoneCollider), DynamicBoneColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(DamageFilterController), DamageFilterControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Anima2D.Anima2DObjControl), Anima2DAnima2DObjControlWrap.__Register);
			translator.DelayWrapLoader(typeof(AFT_Bloom), AFT_BloomWrap.__Register);
			// AFT_Bloom and AFT_Bloom_New each define nested types named BlurType and Resolution.
			// Those four are distinct Types. The outer class in each typeof, and in each wrapper
			// name, keeps their entries apart.
			translator.DelayWrapLoader(typeof(AFT_Bloom.BlurType), AFT_BloomBlurTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(AFT_Bloom.Resolution), AFT_BloomResolutionWrap.__Register);
			translator.DelayWrapLoader(typeof(AFT_Bloom_New), AFT_Bloom_NewWrap.__Register);
			translator.DelayWrapLoader(typeof(AFT_Bloom_New.BlurType), AFT_Bloom_NewBlurTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(AFT_Bloom_New.Resolution), AFT_Bloom_NewResolutionWrap.__Register);
			translator.DelayWrapLoader(typeof(AFT_UIBHD), AFT_UIBHDWrap.__Register);
			translator.DelayWrapLoader(typeof(CameraFrustumPlaneUtil), CameraFrustumPlaneUtilWrap.__Register);
			translator.DelayWrapLoader(typeof(GCController), GCControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(ProfilerManager), ProfilerManagerWrap.__Register);
			// The UI.MUI types continue into wrapInit6. The batch boundary falls in the middle of
			// the namespace, with no effect on which types are registered.
			translator.DelayWrapLoader(typeof(UI.MUI.MComp), UIMUIMCompWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MRenderLayer), UIMUIMRenderLayerWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MSelectable), UIMUIMSelectableWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MUIBase), UIMUIMUIBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MUIDynLoadBase), UIMUIMUIDynLoadBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MUIGraphicBase), UIMUIMUIGraphicBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MUIInterActiveBase), UIMUIMUIInterActiveBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MButton), UIMUIMButtonWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MCamera), UIMUIMCameraWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MCanvas), UIMUIMCanvasWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MCanvasCon), UIMUIMCanvasConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MCon), UIMUIMConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MDrawer), UIMUIMDrawerWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MDrawerGroup), UIMUIMDrawerGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MFAni), UIMUIMFAniWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MFloatCon), UIMUIMFloatConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MFS9GCon), UIMUIMFS9GConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MFSCon), UIMUIMFSConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MGraphicCon), UIMUIMGraphicConWrap.__Register);
        }
		
		/// <summary>
		/// Seventh batch of 51 registrations: the remaining UI.MUI controls and their nested enums,
		/// then UI.UGUI, the cursor manager and the first float-number config type.
		/// </summary>
		static void wrapInit6(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UI.MUI.MImage), UIMUIMImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MInputField), UIMUIMInputFieldWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MLayer), UIMUIMLayerWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MList), UIMUIMListWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MListItem), UIMUIMListItemWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MMaskCon), UIMUIMMaskConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MMenu), UIMUIMMenuWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MModelCon), UIMUIMModelConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MPanel), UIMUIMPanelWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MPanelTab), UIMUIMPanelTabWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MParticleCon), UIMUIMParticleConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MRawImage), UIMUIMRawImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MRect), UIMUIMRectWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MRenderCon), UIMUIMRenderConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MRichText), UIMUIMRichTextWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MScrollbar), UIMUIMScrollbarWrap.__Register);
			// MScrollNumber sits in UIEditor.MUI, not UI.MUI like its neighbours. The typeof must
			// use that namespace, and the wrapper name starts with UIEditor.
			translator.DelayWrapLoader(typeof(UIEditor.MUI.MScrollNumber), UIEditorMUIMScrollNumberWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MScrollView), UIMUIMScrollViewWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MSlider), UIMUIMSliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MSpritesDrawer), UIMUIMSpritesDrawerWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MText), UIMUIMTextWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MToggle), UIMUIMToggleWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MToggleGroup), UIMUIMToggleGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MVideoPlayer), UIMUIMVideoPlayerWrap.__Register);
			// MSelectionState is nested inside MSelectable, and UiColorType inside MUIGraphicBase.
			// Both are registered here as separate keys, away from their outer classes in the
			// previous batch.
			translator.DelayWrapLoader(typeof(UI.MUI.MSelectable.MSelectionState), UIMUIMSelectableMSelectionStateWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.ResLoadState), UIMUIResLoadStateWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MUIGraphicBase.UiColorType), UIMUIMUIGraphicBaseUiColorTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.FS9GDirEnmu), UIMUIFS9GDirEnmuWrap.__Register);
			// MList.Axis, MMenu.Axis and RectTransform.Axis are three different Types that share a
			// simple name. The same holds for the two Direction enums. The outer type in each key
			// keeps their loaders from colliding.
			translator.DelayWrapLoader(typeof(UI.MUI.MList.Axis), UIMUIMListAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MList.Direction), UIMUIMListDirectionWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MMenu.Axis), UIMUIMMenuAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MMenu.Direction), UIMUIMMenuDirectionWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.MUI.MSpritesDrawer.Anchor), UIMUIMSpritesDrawerAnchorWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.DrawerData), UIUGUIDrawerDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.DrawerItem), UIUGUIDrawerItemWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.UDrawer), UIUGUIUDrawerWrap.__Register);
			// The FAnimation types are nested one namespace deeper, in UI.UGUI.FAnimation. The
			// wrapper names carry every segment, as in UIUGUIFAnimationFAniCtrlWrap.
			translator.DelayWrapLoader(typeof(UI.UGUI.FAnimation.FAniCtrl), UIUGUIFAnimationFAniCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.FAnimation.FAniData), UIUGUIFAnimationFAniDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.FAnimation.FAniFrameData), UIUGUIFAnimationFAniFrameDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.FAnimation.UFAni), UIUGUIFAnimationUFAniWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.TextImageCfgData), UIUGUITextImageCfgDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.URichText), UIUGUIURichTextWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.UButton), UIUGUIUButtonWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.UGraphicCon), UIUGUIUGraphicConWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.UImage), UIUGUIUImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.UPanel), UIUGUIUPanelWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.URawImage), UIUGUIURawImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.UText), UIUGUIUTextWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UGUI.UToggle), UIUGUIUToggleWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.Cursor.CursorMgr), UICursorCursorMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.FloatNum.FNumCfg), UIUICtrlFloatNumFNumCfgWrap.__Register);
        }
		
		/// <summary>
		/// Eighth batch of 51 registrations: float-number and tween configuration, update
		/// controllers, UI event components, UI resources, and global configuration and file types.
		/// </summary>
		static void wrapInit7(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UI.UICtrl.FloatNum.FNumFrameCfg), UIUICtrlFloatNumFNumFrameCfgWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.FloatNum.FNumProCfg), UIUICtrlFloatNumFNumProCfgWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.FloatNum.FNProCfgType), UIUICtrlFloatNumFNProCfgTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.FloatNum.FNumCtrl), UIUICtrlFloatNumFNumCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.FloatNum.FNumItem), UIUICtrlFloatNumFNumItemWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.MatCtrl), UIUICtrlMatCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.FloatTwProData), UIUICtrlTweenFloatTwProDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TwProDataBase), UIUICtrlTweenTwProDataBaseWrap.__Register);
			// TypeTwProData<Single> and TypeTwProData<Vector2> are two closed generics with
			// separate keys and wrappers, and no entry is keyed by the open TypeTwProData<>
			// definition. Vector2TwProData right below is a third, distinct type.
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TypeTwProData<System.Single>), UIUICtrlTweenTypeTwProData_1_SystemSingle_Wrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TypeTwProData<UnityEngine.Vector2>), UIUICtrlTweenTypeTwProData_1_UnityEngineVector2_Wrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.Vector2TwProData), UIUICtrlTweenVector2TwProDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TweenProData), UIUICtrlTweenTweenProDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TwProDataCtrl), UIUICtrlTweenTwProDataCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TweenLine), UIUICtrlTweenTweenLineWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TweenLite), UIUICtrlTweenTweenLiteWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TweenMgr), UIUICtrlTweenTweenMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TweenObjData), UIUICtrlTweenTweenObjDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.Tween.TweenObjIndData), UIUICtrlTweenTweenObjIndDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIGUpdate.GUpdateCtrl), UIUIGUpdateGUpdateCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIGUpdate.TimerHandler), UIUIGUpdateTimerHandlerWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIGUpdate.GUpdateMgr), UIUIGUpdateGUpdateMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.UIPanelCtrl), UIUICtrlUIPanelCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.UIRaycaster), UIUICtrlUIRaycasterWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UICtrl.UIScreenMgr), UIUICtrlUIScreenMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.CommonEvtComp), UIUiEventCommonEvtCompWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.DragEvtComp), UIUiEventDragEvtCompWrap.__Register);
			// EDragTargetType, EDragBorderType and EDragableAreaType are nested enums of
			// DragEvtComp, each keyed on its own after the component itself.
			translator.DelayWrapLoader(typeof(UI.UiEvent.DragEvtComp.EDragTargetType), UIUiEventDragEvtCompEDragTargetTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.DragEvtComp.EDragBorderType), UIUiEventDragEvtCompEDragBorderTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.DragEvtComp.EDragableAreaType), UIUiEventDragEvtCompEDragableAreaTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.FocusedEvtComp), UIUiEventFocusedEvtCompWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.LongPressEvtComp), UIUiEventLongPressEvtCompWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.UiEvtCompBase), UIUiEventUiEvtCompBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.UiEvtDataBase), UIUiEventUiEvtDataBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.UiItemEvtData), UIUiEventUiItemEvtDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.UiLinkEvtData), UIUiEventUiLinkEvtDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.UiToggleEvtData), UIUiEventUiToggleEvtDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.UiEventCtrl), UIUiEventUiEventCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.UiEvtEnum), UIUiEventUiEvtEnumWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiEvent.UiEvtListener), UIUiEventUiEvtListenerWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIRes.BundleCfg), UIUIResBundleCfgWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIRes.ResData), UIUIResResDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIRes.SpriteData), UIUIResSpriteDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIRes.UIResBundle), UIUIResUIResBundleWrap.__Register);
			// ResUrl is a global-namespace type placed among the UI.UIRes entries. Its typeof uses
			// the bare name, and its wrapper is ResUrlWrap.
			translator.DelayWrapLoader(typeof(ResUrl), ResUrlWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIRes.UIResMgr), UIUIResUIResMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UIUtil), UIUIUtilWrap.__Register);
			translator.DelayWrapLoader(typeof(UI.UiTypeEnmu), UIUiTypeEnmuWrap.__Register);
			translator.DelayWrapLoader(typeof(IU), IUWrap.__Register);
			translator.DelayWrapLoader(typeof(CoreGlobal), CoreGlobalWrap.__Register);
			translator.DelayWrapLoader(typeof(GlobalConfig), GlobalConfigWrap.__Register);
			translator.DelayWrapLoader(typeof(FileSystem), FileSystemWrap.__Register);
        }
		
		/// <summary>
		/// Final batch, with 31 registrations instead of 51: networking, download and upload,
		/// file-version checks, input managers, memory buffers and asynchronous resource loading.
		/// </summary>
		static void wrapInit8(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(NetSystem), NetSystemWrap.__Register);
			translator.DelayWrapLoader(typeof(NetFrameWork.NetConnect), NetFrameWorkNetConnectWrap.__Register);
			translator.DelayWrapLoader(typeof(NetFrameWork.ENetConnectState), NetFrameWorkENetConnectStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.DownloadResVersion.EFileFlag), DownloadDownloadResVersionEFileFlagWrap.__Register);
			// stFileVersionSort, stFileVersion and EFileFlag are nested inside
			// Download.DownloadResVersion and are registered before the outer type, which appears
			// later in this batch. Each uses its own key.
			translator.DelayWrapLoader(typeof(Download.DownloadResVersion.stFileVersionSort), DownloadDownloadResVersionstFileVersionSortWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.DownloadResVersion.stFileVersion), DownloadDownloadResVersionstFileVersionWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.DownloadDispatch), DownloadDownloadDispatchWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.DownloadDispatchItem), DownloadDownloadDispatchItemWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.DownloadGlobal), DownloadDownloadGlobalWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.DownloadItem), DownloadDownloadItemWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.DownloadManager), DownloadDownloadManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.DownloadResVersion), DownloadDownloadResVersionWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.UploadItemBase), DownloadUploadItemBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.UploadItemForm), DownloadUploadItemFormWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.UploadItemFile), DownloadUploadItemFileWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.UploadManager), DownloadUploadManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Download.AsyncCheckFileMD5), DownloadAsyncCheckFileMD5Wrap.__Register);
			translator.DelayWrapLoader(typeof(InputSystem.InputManager), InputSystemInputManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(InputSystem.InputEventManager), InputSystemInputEventManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(InputSystem.InputKeyManager), InputSystemInputKeyManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Memory.MemoryBuffer), MemoryMemoryBufferWrap.__Register);
			translator.DelayWrapLoader(typeof(Memory.MemoryAllocator), MemoryMemoryAllocatorWrap.__Register);
			translator.DelayWrapLoader(typeof(ResourceLoad.AsyncloadDependentItem), ResourceLoadAsyncloadDependentItemWrap.__Register);
			translator.DelayWrapLoader(typeof(ResourceLoad.AsyncLoadDependentManager), ResourceLoadAsyncLoadDependentManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(ResourceLoad.AsyncLoadDispatch), ResourceLoadAsyncLoadDispatchWrap.__Register);
			translator.DelayWrapLoader(typeof(ResourceLoad.AsyncLoadDispatchItem), ResourceLoadAsyncLoadDispatchItemWrap.__Register);
			translator.DelayWrapLoader(typeof(ResourceLoad.AsyncLoadInterface), ResourceLoadAsyncLoadInterfaceWrap.__Register);
			translator.DelayWrapLoader(typeof(ResourceLoad.AsyncLoadItem), ResourceLoadAsyncLoadItemWrap.__Register);
			translator.DelayWrapLoader(typeof(ResourceLoad.AsyncLoadManager), ResourceLoadAsyncLoadManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(ResourceLoad.AsyncLoadManifestManager), ResourceLoadAsyncLoadManifestManagerWrap.__Register);
			// This is the last registration. Once it returns normally, Init has made 439
			// DelayWrapLoader calls in total: 51 in each of the first eight batches and 31 here.
			translator.DelayWrapLoader(typeof(UnityEngineObjectExtention), UnityEngineObjectExtentionWrap.__Register);
        }
		
		/// <summary>
		/// LuaEnv calls this with an environment and its translator, and it forwards both unchanged
		/// to the nine batches, 0 through 8. Nothing here catches exceptions. If one
		/// DelayWrapLoader call throws, the rest of that batch and every later batch are skipped,
		/// and those types receive no loader from this file.
		/// </summary>
		static void Init(LuaEnv luaenv, ObjectTranslator translator)
		{
            // Batches run strictly in order, each finishing before the next starts. With a clean
            // run, the result is the same as one method holding all 439 calls.
            wrapInit0(luaenv, translator);
            wrapInit1(luaenv, translator);
            wrapInit2(luaenv, translator);
            wrapInit3(luaenv, translator);
            wrapInit4(luaenv, translator);
            wrapInit5(luaenv, translator);
            wrapInit6(luaenv, translator);
            wrapInit7(luaenv, translator);
            // The last batch call. After it returns, Init is done and control goes back to LuaEnv.
            wrapInit8(luaenv, translator);
			
		}
		
		
    }

}
