// Replacement for the xLua runtime written from its callers: the generated-style ObjectTranslator members (typed pushers, type id fields, the IniterAdder's Init) that the wraps call and the generated files do not hold.
using System;

namespace XLua
{
    public partial class ObjectTranslator
    {
        // Filled by the generated enum pushers of ObjectTranslator.cs / ObjectTranslator.2.cs.
        int UIMUIMMenuAxis_TypeID = -1, UIMUIMMenuAxis_EnumRef = -1;
        int UIMUIMMenuDirection_TypeID = -1, UIMUIMMenuDirection_EnumRef = -1;
        int UIMUIMSpritesDrawerAnchor_TypeID = -1, UIMUIMSpritesDrawerAnchor_EnumRef = -1;
        int UIUICtrlFloatNumFNProCfgType_TypeID = -1, UIUICtrlFloatNumFNProCfgType_EnumRef = -1;
        int UIUiEventDragEvtCompEDragTargetType_TypeID = -1, UIUiEventDragEvtCompEDragTargetType_EnumRef = -1;
        int UIUiEventDragEvtCompEDragBorderType_TypeID = -1, UIUiEventDragEvtCompEDragBorderType_EnumRef = -1;
        int UIUiEventDragEvtCompEDragableAreaType_TypeID = -1, UIUiEventDragEvtCompEDragableAreaType_EnumRef = -1;
        int UIUiEventUiEvtEnum_TypeID = -1, UIUiEventUiEvtEnum_EnumRef = -1;
        int UIUiTypeEnmu_TypeID = -1, UIUiTypeEnmu_EnumRef = -1;
        int NetFrameWorkENetConnectState_TypeID = -1, NetFrameWorkENetConnectState_EnumRef = -1;
        int DownloadDownloadResVersionEFileFlag_TypeID = -1, DownloadDownloadResVersionEFileFlag_EnumRef = -1;
        int UIMUIMListDirection_TypeID = -1; // set by PushUIMUIMListDirection, read by the generated UpdateUIMUIMListDirection

        // The enums without a generated pusher go through PushAny: one cached userdata per value, as the generated ones.
        public void PushELogicalMessageType(IntPtr L, ELogicalMessageType val) { PushAny(L, val); }
        public void PushEEaseType(IntPtr L, EEaseType val) { PushAny(L, val); }
        public void PushGameEntrySYMarkPointType(IntPtr L, GameEntry.SY.MarkPointType val) { PushAny(L, val); }
        public void PushSkillESkillExecuteFuncType(IntPtr L, Skill.ESkillExecuteFuncType val) { PushAny(L, val); }
        public void PushUIMUIFS9GDirEnmu(IntPtr L, UI.MUI.FS9GDirEnmu val) { PushAny(L, val); }
        public void PushEPartNames(IntPtr L, EPartNames val) { PushAny(L, val); }
        public void PushECursorLevel(IntPtr L, ECursorLevel val) { PushAny(L, val); }
        public void PushSkillESkillTargetType(IntPtr L, Skill.ESkillTargetType val) { PushAny(L, val); }
        public void PushUIMUIMSelectableMSelectionState(IntPtr L, UI.MUI.MSelectable.MSelectionState val) { PushAny(L, val); }
        public void PushStandardMaterialBlendMode(IntPtr L, StandardMaterialBlendMode val) { PushAny(L, val); }
        public void PushDynamicBoneFreezeAxis(IntPtr L, DynamicBone.FreezeAxis val) { PushAny(L, val); }
        public void PushUIMUIMListDirection(IntPtr L, UI.MUI.MList.Direction val)
        {
            bool is_first;
            UIMUIMListDirection_TypeID = getTypeId(L, typeof(UI.MUI.MList.Direction), out is_first);
            PushAny(L, val);
        }
        public void PushUIMUIResLoadState(IntPtr L, UI.MUI.ResLoadState val) { PushAny(L, val); }
        public void PushAFT_Bloom_NewBlurType(IntPtr L, AFT_Bloom_New.BlurType val) { PushAny(L, val); }
        public void PushAFT_Bloom_NewResolution(IntPtr L, AFT_Bloom_New.Resolution val) { PushAny(L, val); }
        public void PushDynamicBoneColliderDirection(IntPtr L, DynamicBoneCollider.Direction val) { PushAny(L, val); }
        public void PushGameEntryBaseAsynParserTextMrgEParserType(IntPtr L, GameEntry.Base.AsynParserTextMrg.EParserType val) { PushAny(L, val); }
        public void PushLogicOtherPatrolEPatrolLineType(IntPtr L, Logic.Other.Patrol.EPatrolLineType val) { PushAny(L, val); }
        public void PushLogicOtherPatrolEPatrolLoopType(IntPtr L, Logic.Other.Patrol.EPatrolLoopType val) { PushAny(L, val); }
        public void PushLogicOthersPathPathLookType(IntPtr L, Logic.Others.Path.PathLookType val) { PushAny(L, val); }
        public void PushLogicOthersPathPathLoopType(IntPtr L, Logic.Others.Path.PathLoopType val) { PushAny(L, val); }
        public void PushUIMUIMUIGraphicBaseUiColorType(IntPtr L, UI.MUI.MUIGraphicBase.UiColorType val) { PushAny(L, val); }
        public void PushAFT_BloomBlurType(IntPtr L, AFT_Bloom.BlurType val) { PushAny(L, val); }
        public void PushAFT_BloomResolution(IntPtr L, AFT_Bloom.Resolution val) { PushAny(L, val); }
        public void PushDynamicBoneColliderBound(IntPtr L, DynamicBoneCollider.Bound val) { PushAny(L, val); }
        public void PushESceneEventState(IntPtr L, ESceneEventState val) { PushAny(L, val); }
        public void PushUIMUIMListAxis(IntPtr L, UI.MUI.MList.Axis val) { PushAny(L, val); }
        public void PushUnityEngineAnimationCullingType(IntPtr L, UnityEngine.AnimationCullingType val) { PushAny(L, val); }

        // Structs are boxed object references; ref/out results are written back with Update.
        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 val) { PushAny(L, val); }
        /// <summary>
        /// xLua's generated struct pushers copy the fields into a struct userdata instead of
        /// pushing a boxed object reference.
        /// </summary>
        public void PushUnityEngineVector2(IntPtr L, UnityEngine.Vector2 val) { PushAny(L, val); }
        public void PushUnityEngineColor(IntPtr L, UnityEngine.Color val) { PushAny(L, val); }
        public void PushUnityEngineQuaternion(IntPtr L, UnityEngine.Quaternion val) { PushAny(L, val); }
        public void PushUnityEngineVector4(IntPtr L, UnityEngine.Vector4 val) { PushAny(L, val); }
        public void PushUnityEngineBounds(IntPtr L, UnityEngine.Bounds val) { PushAny(L, val); }
        public void UpdateUnityEngineVector3(IntPtr L, int index, UnityEngine.Vector3 val) { Update(L, index, val); }

        private partial class IniterAdderUnityEngineVector2
        {
            /// <summary>Routes Push/PushAny of the enums that have generated pushers to those pushers.</summary>
            static void Init(LuaEnv luaenv, ObjectTranslator translator)
            {
                translator.RegisterPushAndGetAndUpdate<UI.MUI.MMenu.Axis>(translator.PushUIMUIMMenuAxis, translator.Get, translator.UpdateUIMUIMMenuAxis);
                translator.RegisterPushAndGetAndUpdate<UI.MUI.MMenu.Direction>(translator.PushUIMUIMMenuDirection, translator.Get, translator.UpdateUIMUIMMenuDirection);
                translator.RegisterPushAndGetAndUpdate<UI.MUI.MSpritesDrawer.Anchor>(translator.PushUIMUIMSpritesDrawerAnchor, translator.Get, translator.UpdateUIMUIMSpritesDrawerAnchor);
                translator.RegisterPushAndGetAndUpdate<UI.UICtrl.FloatNum.FNProCfgType>(translator.PushUIUICtrlFloatNumFNProCfgType, translator.Get, translator.UpdateUIUICtrlFloatNumFNProCfgType);
                translator.RegisterPushAndGetAndUpdate<UI.UiEvent.DragEvtComp.EDragTargetType>(translator.PushUIUiEventDragEvtCompEDragTargetType, translator.Get, translator.UpdateUIUiEventDragEvtCompEDragTargetType);
                translator.RegisterPushAndGetAndUpdate<UI.UiEvent.DragEvtComp.EDragBorderType>(translator.PushUIUiEventDragEvtCompEDragBorderType, translator.Get, translator.UpdateUIUiEventDragEvtCompEDragBorderType);
                translator.RegisterPushAndGetAndUpdate<UI.UiEvent.DragEvtComp.EDragableAreaType>(translator.PushUIUiEventDragEvtCompEDragableAreaType, translator.Get, translator.UpdateUIUiEventDragEvtCompEDragableAreaType);
                translator.RegisterPushAndGetAndUpdate<UI.UiEvent.UiEvtEnum>(translator.PushUIUiEventUiEvtEnum, translator.Get, translator.UpdateUIUiEventUiEvtEnum);
                translator.RegisterPushAndGetAndUpdate<UI.UiTypeEnmu>(translator.PushUIUiTypeEnmu, translator.Get, translator.UpdateUIUiTypeEnmu);
                translator.RegisterPushAndGetAndUpdate<NetFrameWork.ENetConnectState>(translator.PushNetFrameWorkENetConnectState, translator.Get, translator.UpdateNetFrameWorkENetConnectState);
                translator.RegisterPushAndGetAndUpdate<Download.DownloadResVersion.EFileFlag>(translator.PushDownloadDownloadResVersionEFileFlag, translator.Get, translator.UpdateDownloadDownloadResVersionEFileFlag);
            }
        }
    }
}
