/*
 * Makes the ELogicalMessageType enum usable from Lua through XLua. __Register builds an empty
 * object-side registration, then a class table that holds every enum member under its name, plus a
 * __CastFrom function. __CastFrom takes a Lua number or a member-name string and pushes the
 * matching enum value through the ObjectTranslator tied to the same Lua state. Both methods find
 * that translator from the raw state pointer L. The member list in __Register and the string
 * branches in __CastFrom have to stay in step.
 */
using System;
using xlua = XLua;
using XLua;
using Lua = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members and keeps no state of its own; everything it sets up lives in the
    /// Lua state passed in as L.
    /// </summary>
    public class ELogicalMessageTypeWrap 
    {
		
        /// <summary>
        /// Registers the enum on L in two halves: first an object side with no members, then a
        /// class side with one entry per member plus __CastFrom. Each Begin call must be paired
        /// with its End call, in this order. Every RegisterObject and RegisterFunc call must sit
        /// between BeginClassRegister and EndClassRegister, because they all address the same fixed
        /// stack slot that the class registration sets up.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // The same translator is passed to every registration call below, so the enum values
            // stored in the class table are handled by the translator bound to this state.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All four member counts are zero, so the object side registers nothing of its own for
			// ELogicalMessageType instances.
			Utils.BeginObjectRegister(typeof(ELogicalMessageType), L, translator, 0, 0, 0, 0, -1);
			// Every table argument is null, matching the zero counts just above. The object side
			// is finished here, before the class side begins.
			Utils.EndObjectRegister(typeof(ELogicalMessageType), L, translator, null, null, null, null, null);
			
			// The constructor argument is null, so Lua code cannot create the enum by calling the
			// class. Values come only from the named entries below or from __CastFrom.
			Utils.BeginClassRegister(typeof(ELogicalMessageType), L, null, 87, 0, 0);
			
			
			// Each call stores one enum value in the class table under a string key at stack slot
			// -4, counted from the top. A call between BeginClassRegister and EndClassRegister
			// that left an extra value on the stack would shift what -4 points at. The key is a
			// literal separate from the member, and Lua code sees the literal. Keep it identical
			// to the member name and to the matching string in __CastFrom, so that reading a
			// constant and casting its name give the same value.
			Utils.RegisterObject(L, translator, -4, "SYSTEM", ELogicalMessageType.SYSTEM);
			Utils.RegisterObject(L, translator, -4, "SceneLevelIDChange", ELogicalMessageType.SceneLevelIDChange);
			Utils.RegisterObject(L, translator, -4, "SceneLoadBegin", ELogicalMessageType.SceneLoadBegin);
			Utils.RegisterObject(L, translator, -4, "SceneLoadEnd", ELogicalMessageType.SceneLoadEnd);
			Utils.RegisterObject(L, translator, -4, "SceneSwitchEnd", ELogicalMessageType.SceneSwitchEnd);
			Utils.RegisterObject(L, translator, -4, "RequestSceneLoad", ELogicalMessageType.RequestSceneLoad);
			Utils.RegisterObject(L, translator, -4, "LoadEndSceneName", ELogicalMessageType.LoadEndSceneName);
			Utils.RegisterObject(L, translator, -4, "RequestEnterGame", ELogicalMessageType.RequestEnterGame);
			Utils.RegisterObject(L, translator, -4, "InitBaseUIEnd", ELogicalMessageType.InitBaseUIEnd);
			Utils.RegisterObject(L, translator, -4, "GameEntryEnd", ELogicalMessageType.GameEntryEnd);
			Utils.RegisterObject(L, translator, -4, "UiScreenSizeChange", ELogicalMessageType.UiScreenSizeChange);
			Utils.RegisterObject(L, translator, -4, "AutoMoveStartMove", ELogicalMessageType.AutoMoveStartMove);
			Utils.RegisterObject(L, translator, -4, "AutoMoveStop", ELogicalMessageType.AutoMoveStop);
			Utils.RegisterObject(L, translator, -4, "MapDrawStateChange", ELogicalMessageType.MapDrawStateChange);
			Utils.RegisterObject(L, translator, -4, "LockTarget", ELogicalMessageType.LockTarget);
			Utils.RegisterObject(L, translator, -4, "UnlockTarget", ELogicalMessageType.UnlockTarget);
			Utils.RegisterObject(L, translator, -4, "RemoveObject", ELogicalMessageType.RemoveObject);
			Utils.RegisterObject(L, translator, -4, "ReleaseObject", ELogicalMessageType.ReleaseObject);
			Utils.RegisterObject(L, translator, -4, "ObjectDie", ELogicalMessageType.ObjectDie);
			// Lua code must use this key exactly as written, StarCD. Lookup by string key matches
			// only identical strings, so a differently spelled key does not find this entry.
			Utils.RegisterObject(L, translator, -4, "StarCD", ELogicalMessageType.StarCD);
			Utils.RegisterObject(L, translator, -4, "RecvPing", ELogicalMessageType.RecvPing);
			Utils.RegisterObject(L, translator, -4, "SceneLeftMouseDown", ELogicalMessageType.SceneLeftMouseDown);
			Utils.RegisterObject(L, translator, -4, "SceneLeftMouseUp", ELogicalMessageType.SceneLeftMouseUp);
			Utils.RegisterObject(L, translator, -4, "MouseOverObject", ELogicalMessageType.MouseOverObject);
			Utils.RegisterObject(L, translator, -4, "ClickObject", ELogicalMessageType.ClickObject);
			Utils.RegisterObject(L, translator, -4, "DoubleClickFloor", ELogicalMessageType.DoubleClickFloor);
			Utils.RegisterObject(L, translator, -4, "Talk_ToNpc", ELogicalMessageType.Talk_ToNpc);
			Utils.RegisterObject(L, translator, -4, "Collect_Object", ELogicalMessageType.Collect_Object);
			Utils.RegisterObject(L, translator, -4, "Transport_Object", ELogicalMessageType.Transport_Object);
			Utils.RegisterObject(L, translator, -4, "CreateSceneObject", ELogicalMessageType.CreateSceneObject);
			Utils.RegisterObject(L, translator, -4, "CreateNPCOrMonster", ELogicalMessageType.CreateNPCOrMonster);
			Utils.RegisterObject(L, translator, -4, "Create_Item", ELogicalMessageType.Create_Item);
			Utils.RegisterObject(L, translator, -4, "CreatePlayer", ELogicalMessageType.CreatePlayer);
			// Order in this list only fixes the sequence of table writes. Lua readers see no
			// ordering, since the class table is keyed by name.
			Utils.RegisterObject(L, translator, -4, "StoryCreateEventTrriger", ELogicalMessageType.StoryCreateEventTrriger);
			Utils.RegisterObject(L, translator, -4, "StoryCompleteTaskTouch", ELogicalMessageType.StoryCompleteTaskTouch);
			Utils.RegisterObject(L, translator, -4, "StoryForceStop", ELogicalMessageType.StoryForceStop);
			Utils.RegisterObject(L, translator, -4, "StoryGetDialogue", ELogicalMessageType.StoryGetDialogue);
			Utils.RegisterObject(L, translator, -4, "StoryDialogueData", ELogicalMessageType.StoryDialogueData);
			Utils.RegisterObject(L, translator, -4, "StoryShowUI", ELogicalMessageType.StoryShowUI);
			Utils.RegisterObject(L, translator, -4, "StoryPlayerTransfer", ELogicalMessageType.StoryPlayerTransfer);
			Utils.RegisterObject(L, translator, -4, "StoryJumpCmd", ELogicalMessageType.StoryJumpCmd);
			Utils.RegisterObject(L, translator, -4, "StoryWaitEvent", ELogicalMessageType.StoryWaitEvent);
			Utils.RegisterObject(L, translator, -4, "StoryShield", ELogicalMessageType.StoryShield);
			Utils.RegisterObject(L, translator, -4, "StorySound", ELogicalMessageType.StorySound);
			Utils.RegisterObject(L, translator, -4, "StoryAutoTask", ELogicalMessageType.StoryAutoTask);
			Utils.RegisterObject(L, translator, -4, "StoryBubble", ELogicalMessageType.StoryBubble);
			Utils.RegisterObject(L, translator, -4, "StoryCmdExe", ELogicalMessageType.StoryCmdExe);
			Utils.RegisterObject(L, translator, -4, "StoryEffect", ELogicalMessageType.StoryEffect);
			Utils.RegisterObject(L, translator, -4, "StoryStart", ELogicalMessageType.StoryStart);
			Utils.RegisterObject(L, translator, -4, "StoryPause", ELogicalMessageType.StoryPause);
			Utils.RegisterObject(L, translator, -4, "StoryContinue", ELogicalMessageType.StoryContinue);
			Utils.RegisterObject(L, translator, -4, "StoryStop", ELogicalMessageType.StoryStop);
			Utils.RegisterObject(L, translator, -4, "MainCameraChange", ELogicalMessageType.MainCameraChange);
			Utils.RegisterObject(L, translator, -4, "StartSelfMove", ELogicalMessageType.StartSelfMove);
			Utils.RegisterObject(L, translator, -4, "StartHorseMove", ELogicalMessageType.StartHorseMove);
			Utils.RegisterObject(L, translator, -4, "StartSpriteMove", ELogicalMessageType.StartSpriteMove);
			Utils.RegisterObject(L, translator, -4, "StopSelfMove", ELogicalMessageType.StopSelfMove);
			Utils.RegisterObject(L, translator, -4, "SetSelfForward", ELogicalMessageType.SetSelfForward);
			Utils.RegisterObject(L, translator, -4, "SlipSelfTo", ELogicalMessageType.SlipSelfTo);
			Utils.RegisterObject(L, translator, -4, "StarMoveEvent", ELogicalMessageType.StarMoveEvent);
			Utils.RegisterObject(L, translator, -4, "TeleportHorseTo", ELogicalMessageType.TeleportHorseTo);
			Utils.RegisterObject(L, translator, -4, "TeleportSpriteTo", ELogicalMessageType.TeleportSpriteTo);
			// A member added to ELogicalMessageType needs its own line here and its own branch in
			// __CastFrom. Without the line, Lua cannot read the member by name. Without the
			// branch, casting its name raises the invalid-string error, although casting its
			// number still works.
			Utils.RegisterObject(L, translator, -4, "VoiceRecognizer", ELogicalMessageType.VoiceRecognizer);
			Utils.RegisterObject(L, translator, -4, "OnVoiceRecognizeBegin", ELogicalMessageType.OnVoiceRecognizeBegin);
			Utils.RegisterObject(L, translator, -4, "OnVoiceRecognizeEnd", ELogicalMessageType.OnVoiceRecognizeEnd);
			Utils.RegisterObject(L, translator, -4, "OnVoiceRecognizeRztEnd", ELogicalMessageType.OnVoiceRecognizeRztEnd);
			Utils.RegisterObject(L, translator, -4, "OnVoiceRecognizeError", ELogicalMessageType.OnVoiceRecognizeError);
			Utils.RegisterObject(L, translator, -4, "VoiceUploadSuccess", ELogicalMessageType.VoiceUploadSuccess);
			Utils.RegisterObject(L, translator, -4, "OnVoiceDownloadProgress", ELogicalMessageType.OnVoiceDownloadProgress);
			Utils.RegisterObject(L, translator, -4, "PhoneStateChange", ELogicalMessageType.PhoneStateChange);
			Utils.RegisterObject(L, translator, -4, "GameSDK", ELogicalMessageType.GameSDK);
			Utils.RegisterObject(L, translator, -4, "OnApplicationPause", ELogicalMessageType.OnApplicationPause);
			Utils.RegisterObject(L, translator, -4, "DownloadAPK", ELogicalMessageType.DownloadAPK);
			Utils.RegisterObject(L, translator, -4, "QuiteAccount", ELogicalMessageType.QuiteAccount);
			Utils.RegisterObject(L, translator, -4, "KeyboardEvent", ELogicalMessageType.KeyboardEvent);
			Utils.RegisterObject(L, translator, -4, "GameGC", ELogicalMessageType.GameGC);
			Utils.RegisterObject(L, translator, -4, "LowMemory", ELogicalMessageType.LowMemory);
			Utils.RegisterObject(L, translator, -4, "NormlMemory", ELogicalMessageType.NormlMemory);
			Utils.RegisterObject(L, translator, -4, "BlockDataReady", ELogicalMessageType.BlockDataReady);
			Utils.RegisterObject(L, translator, -4, "LoadingShow", ELogicalMessageType.LoadingShow);
			Utils.RegisterObject(L, translator, -4, "LoadingHide", ELogicalMessageType.LoadingHide);
			Utils.RegisterObject(L, translator, -4, "LoadingProgressText", ELogicalMessageType.LoadingProgressText);
			Utils.RegisterObject(L, translator, -4, "LoadingProgressValue", ELogicalMessageType.LoadingProgressValue);
			Utils.RegisterObject(L, translator, -4, "Profiler_Start", ELogicalMessageType.Profiler_Start);
			Utils.RegisterObject(L, translator, -4, "Profiler_Stop", ELogicalMessageType.Profiler_Stop);
			// Count is registered like every other member, so Lua code can read it by name just as
			// it reads the others.
			Utils.RegisterObject(L, translator, -4, "Count", ELogicalMessageType.Count);
			// Puts __CastFrom into the same class table, so Lua code can turn a number or a member
			// name into an enum value.
			Utils.RegisterFunc(L, -4, "__CastFrom",  __CastFrom);
			
			
			// Must come after the last RegisterObject and RegisterFunc call, because those calls
			// write through the stack slots that BeginClassRegister set up.
			Utils.EndClassRegister(typeof(ELogicalMessageType), L, translator);
        }
		
		
		/// <summary>
		/// Converts the argument at stack index 1 into ELogicalMessageType and pushes it as the
		/// single return value. A number is cast directly, a string is matched against the member
		/// names, and any other type raises a Lua error. For example, __CastFrom("LockTarget")
		/// pushes ELogicalMessageType.LockTarget, while __CastFrom(true) raises the invalid-type
		/// error. The attribute marks the method as a callback invoked from native Lua, which Unity
		/// needs for static methods handed to native code on AOT platforms.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(xlua.LuaDLL.lua_CSFunction))]
		
        static int __CastFrom(System.IntPtr L)
        {
            // Looked up again from L, because the callback receives only the raw state pointer.
            // The translator does the actual pushing of the enum value.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only argument 1 is read, and extra arguments are ignored. With no argument at all,
            // lua_type reports LUA_TNONE, which falls through to the invalid-type error at the
            // end.
            LuaTypes lua_type = xlua.LuaDLL.Lua.lua_type(L, 1);
            
            // A C# enum cast accepts any value of the underlying type, so a number is cast without
            // checking it against the defined members. A number that matches no member still
            // yields an ELogicalMessageType holding that value.
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // This branch handles only real Lua numbers. A string such as "5" is reported by
                // lua_type as LUA_TSTRING, so it goes through the name comparisons below and ends
                // in the invalid-string error.
                translator.PushELogicalMessageType(L, (ELogicalMessageType)xlua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are tested one after another with an exact string comparison, and the
                // first match wins. Every name appears once, so order matters only for cost. A
                // string equal to the last name, Count, is compared against all 86 names before it
                // matches. An unknown string is compared against all 86 before the error.
                if (Lua.xlua_is_eq_str(L, 1, "SYSTEM"))
                {
                    // Each branch pushes exactly one value, which the final return 1 relies on.
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SYSTEM);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "SceneLevelIDChange"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SceneLevelIDChange);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "SceneLoadBegin"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SceneLoadBegin);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "SceneLoadEnd"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SceneLoadEnd);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "SceneSwitchEnd"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SceneSwitchEnd);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "RequestSceneLoad"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.RequestSceneLoad);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "LoadEndSceneName"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.LoadEndSceneName);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "RequestEnterGame"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.RequestEnterGame);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "InitBaseUIEnd"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.InitBaseUIEnd);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "GameEntryEnd"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.GameEntryEnd);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "UiScreenSizeChange"))
                {
                    // Casting returns the same value a Lua reader gets from the class table under
                    // this name, so the two routes agree for each member listed in both places.
                    translator.PushELogicalMessageType(L, ELogicalMessageType.UiScreenSizeChange);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "AutoMoveStartMove"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.AutoMoveStartMove);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "AutoMoveStop"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.AutoMoveStop);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "MapDrawStateChange"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.MapDrawStateChange);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "LockTarget"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.LockTarget);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "UnlockTarget"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.UnlockTarget);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "RemoveObject"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.RemoveObject);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "ReleaseObject"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.ReleaseObject);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "ObjectDie"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.ObjectDie);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StarCD"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StarCD);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "RecvPing"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.RecvPing);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "SceneLeftMouseDown"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SceneLeftMouseDown);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "SceneLeftMouseUp"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SceneLeftMouseUp);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "MouseOverObject"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.MouseOverObject);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "ClickObject"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.ClickObject);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "DoubleClickFloor"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.DoubleClickFloor);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "Talk_ToNpc"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.Talk_ToNpc);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "Collect_Object"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.Collect_Object);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "Transport_Object"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.Transport_Object);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "CreateSceneObject"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.CreateSceneObject);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "CreateNPCOrMonster"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.CreateNPCOrMonster);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "Create_Item"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.Create_Item);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "CreatePlayer"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.CreatePlayer);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryCreateEventTrriger"))
                {
                    // The tested string must match the key registered in __Register for this
                    // member letter for letter. Otherwise a name taken from the class table will
                    // not cast back.
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryCreateEventTrriger);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryCompleteTaskTouch"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryCompleteTaskTouch);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryForceStop"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryForceStop);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryGetDialogue"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryGetDialogue);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryDialogueData"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryDialogueData);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryShowUI"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryShowUI);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryPlayerTransfer"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryPlayerTransfer);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryJumpCmd"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryJumpCmd);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryWaitEvent"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryWaitEvent);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryShield"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryShield);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StorySound"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StorySound);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryAutoTask"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryAutoTask);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryBubble"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryBubble);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryCmdExe"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryCmdExe);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryEffect"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryEffect);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryStart"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryStart);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryPause"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryPause);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryContinue"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryContinue);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StoryStop"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StoryStop);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "MainCameraChange"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.MainCameraChange);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StartSelfMove"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StartSelfMove);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StartHorseMove"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StartHorseMove);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StartSpriteMove"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StartSpriteMove);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StopSelfMove"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StopSelfMove);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "SetSelfForward"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SetSelfForward);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "SlipSelfTo"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.SlipSelfTo);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "StarMoveEvent"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.StarMoveEvent);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "TeleportHorseTo"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.TeleportHorseTo);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "TeleportSpriteTo"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.TeleportSpriteTo);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "VoiceRecognizer"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.VoiceRecognizer);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "OnVoiceRecognizeBegin"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.OnVoiceRecognizeBegin);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "OnVoiceRecognizeEnd"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.OnVoiceRecognizeEnd);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "OnVoiceRecognizeRztEnd"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.OnVoiceRecognizeRztEnd);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "OnVoiceRecognizeError"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.OnVoiceRecognizeError);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "VoiceUploadSuccess"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.VoiceUploadSuccess);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "OnVoiceDownloadProgress"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.OnVoiceDownloadProgress);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "PhoneStateChange"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.PhoneStateChange);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "GameSDK"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.GameSDK);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "OnApplicationPause"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.OnApplicationPause);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "DownloadAPK"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.DownloadAPK);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "QuiteAccount"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.QuiteAccount);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "KeyboardEvent"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.KeyboardEvent);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "GameGC"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.GameGC);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "LowMemory"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.LowMemory);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "NormlMemory"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.NormlMemory);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "BlockDataReady"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.BlockDataReady);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "LoadingShow"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.LoadingShow);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "LoadingHide"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.LoadingHide);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "LoadingProgressText"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.LoadingProgressText);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "LoadingProgressValue"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.LoadingProgressValue);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "Profiler_Start"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.Profiler_Start);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "Profiler_Stop"))
                {
                    translator.PushELogicalMessageType(L, ELogicalMessageType.Profiler_Stop);
                }
				else if (Lua.xlua_is_eq_str(L, 1, "Count"))
                {
                    // The string "Count" casts like any other name. It pushes whatever value
                    // ELogicalMessageType.Count holds, with no special handling here.
                    translator.PushELogicalMessageType(L, ELogicalMessageType.Count);
                }
                else
                {
                    // Reached when a string matches none of the names, such as a misspelled member
                    // or a number passed as a string. luaL_error raises a Lua error carrying the
                    // message, and returning its result ends the callback without pushing an enum
                    // value.
                    return xlua.LuaDLL.Lua.luaL_error(L, "invalid string for ELogicalMessageType!");
                }
            }
            else
            {
                // Reached for any argument that is neither a number nor a string, including nil,
                // booleans, tables and userdata, and for a call with no argument. The message
                // appends the LuaTypes value of the argument, so calling with nil reports
                // LUA_TNIL.
                return xlua.LuaDLL.Lua.luaL_error(L, "invalid lua type for ELogicalMessageType! Expect number or string, got + " + lua_type);
            }
            
            // Tells Lua that one result is on the stack: the enum value pushed by whichever branch
            // matched.
            return 1;
        }
		
		
	}
}
