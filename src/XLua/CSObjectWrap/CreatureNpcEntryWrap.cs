/*
 * Exposes CreatureNpcEntry objects to Lua through xLua. __Register binds a Lua constructor, a
 * getter for each exposed member and a setter for each writable one, keyed by the member's name as
 * a string. Each callback finds the ObjectTranslator for its Lua state, reads the target object
 * from stack slot 1, and converts between the member's C# type and a Lua value. Getters push one
 * value and return 1, while setters read the new value from slot 2 and return 0. Every callback
 * catches any C# exception and reports it as a Lua error prefixed "c# exception:". No state is
 * kept here; per-state data lives in the translator found on each call.
 */
using System;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap
{
    using LuaDLL = XLua.LuaDLL.Lua;

    /// <summary>
    /// Declares no fields and only static members, so one copy serves every Lua state. The
    /// translator is looked up again on each call rather than cached.
    /// </summary>
    public class CreatureNpcEntryWrap 
    {
        /// <summary>
        /// Registers in two phases on the same state. The object phase, between BeginObjectRegister
        /// and EndObjectRegister, binds per-instance getters and setters by name. The class phase
        /// then binds the constructor. The Lua-visible name strings are independent of the C#
        /// member names, so renaming one does not change the other.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator is looked up from the pool by the state pointer, so each state uses
            // the translator it was created with. Every callback below repeats this lookup.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(CreatureNpcEntry);
			// The 33 and 32 equal the number of GETTER_IDX and SETTER_IDX registrations that
			// follow; EDatableType has a getter but no setter. The two zeros match the absence of
			// metamethods and instance methods. Adding or removing an accessor means changing
			// these counts to match.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 33, 32, -1);
			
			
			// EDatableType is registered only as a getter, so Lua can read it, but this wrapper
			// gives Lua no way to assign it.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "EDatableType", _g_get_EDatableType);
            // Each getter and its matching setter in the next block use the same string. That
            // shared name is what lets obj.id read, and obj.id = v write, the same member.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "id", _g_get_id);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShowName", _g_get_ShowName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "npcType", _g_get_npcType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Race", _g_get_Race);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Gender", _g_get_Gender);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BirthMap", _g_get_BirthMap);
            // BirthPosition is the only Vector3 member. Its getter and setter use the translator's
            // Vector3 calls instead of the scalar LuaDLL calls used for the other members.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BirthPosition", _g_get_BirthPosition);
            // BirthYaw, xPos, yPos, BodyHeight, MoveVelocity, RunVelocity, Volume and AuraSize are
            // the float members. They reach Lua through lua_pushnumber and come back through a
            // (float) cast, so a value written from Lua can lose precision.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BirthYaw", _g_get_BirthYaw);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "xPos", _g_get_xPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "yPos", _g_get_yPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Grade", _g_get_Grade);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResPathID", _g_get_ResPathID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeadIcoPath", _g_get_HeadIcoPath);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TargetInfoType", _g_get_TargetInfoType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BodyHeight", _g_get_BodyHeight);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MoveVelocity", _g_get_MoveVelocity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RunVelocity", _g_get_RunVelocity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HP", _g_get_HP);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MP", _g_get_MP);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RaceState", _g_get_RaceState);
            // HeadIcoPath and HeaderIconPath are two separate string members, each with its own
            // getter and setter. Writing one leaves the other unchanged in this wrapper.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeaderIconPath", _g_get_HeaderIconPath);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BodyIconPath", _g_get_BodyIconPath);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LinkID", _g_get_LinkID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Volume", _g_get_Volume);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Title", _g_get_Title);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Dialog", _g_get_Dialog);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NoSelect", _g_get_NoSelect);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CanCollect", _g_get_CanCollect);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShowAura", _g_get_ShowAura);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AuraSize", _g_get_AuraSize);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hurtPointType", _g_get_hurtPointType);
            // hurtPointIDs is carried as plain text in both directions; this wrapper does not
            // parse or check its contents.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hurtPointIDs", _g_get_hurtPointIDs);
            
			// The setter list mirrors the getter list minus EDatableType, which gives the 32
			// setters counted in BeginObjectRegister. Keep the two lists in step when a member is
			// added.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "id", _s_set_id);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShowName", _s_set_ShowName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "npcType", _s_set_npcType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Race", _s_set_Race);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Gender", _s_set_Gender);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BirthMap", _s_set_BirthMap);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BirthPosition", _s_set_BirthPosition);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BirthYaw", _s_set_BirthYaw);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "xPos", _s_set_xPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "yPos", _s_set_yPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Grade", _s_set_Grade);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ResPathID", _s_set_ResPathID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeadIcoPath", _s_set_HeadIcoPath);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TargetInfoType", _s_set_TargetInfoType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BodyHeight", _s_set_BodyHeight);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MoveVelocity", _s_set_MoveVelocity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RunVelocity", _s_set_RunVelocity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HP", _s_set_HP);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MP", _s_set_MP);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RaceState", _s_set_RaceState);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "HeaderIconPath", _s_set_HeaderIconPath);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BodyIconPath", _s_set_BodyIconPath);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LinkID", _s_set_LinkID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Volume", _s_set_Volume);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Title", _s_set_Title);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Dialog", _s_set_Dialog);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "NoSelect", _s_set_NoSelect);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CanCollect", _s_set_CanCollect);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShowAura", _s_set_ShowAura);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AuraSize", _s_set_AuraSize);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hurtPointType", _s_set_hurtPointType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hurtPointIDs", _s_set_hurtPointIDs);
            // Every optional argument is null, so no custom index or new-index handler or other
            // extra hook is supplied beyond the accessors bound above.
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // Makes __CreateInstance the function run when Lua calls the class, as in
            // CS.CreatureNpcEntry(). The two zero counts match the absence of static getters or
            // setters, and nothing is bound before EndClassRegister.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            // Closes the class phase. The object phase above was closed first, and each Begin is
            // paired with its End on the same state and translator.
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Constructor entry point for Lua. When the class table is called, Lua passes that table
        /// as the first argument, so a stack top of exactly 1 means the script passed no arguments.
        /// That is the only accepted shape, and it maps to the parameterless constructor.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
			try {
				// The lookup sits inside the try, so a failure here also becomes a Lua error
				// instead of escaping into native code.
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // For example, CS.CreatureNpcEntry() gives a top of 1 and builds an object.
                // CS.CreatureNpcEntry(5) gives a top of 2, skips this branch, leaves the try
                // without error and ends at the "invalid arguments" error below.
                if(LuaDLL.lua_gettop(L) == 1)
                {
                    
                    CreatureNpcEntry gen_ret = new CreatureNpcEntry();
                    // The translator hands the new object to Lua. Returning 1 says that exactly
                    // one value, the new instance, is the call's result.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } 
			catch(System.Exception gen_e) 
			{
				// An exception from the constructor or the push becomes a Lua error. Its text is
				// "c# exception:" followed by the exception's ToString(), so the C# message and
				// stack trace reach the Lua caller.
				return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the argument-count check fails. The message names the constructor,
            // so a wrong-arity call can be told apart from a C# exception.
            return LuaDLL.luaL_error(L, "invalid arguments to CreatureNpcEntry constructor!");
            
        }
        
		
		
		/// <summary>
		/// Getter for EDatableType. Like every getter here, it takes self from slot 1, pushes one
		/// value and returns 1. Unlike the others, it uses translator.Push instead of a LuaDLL
		/// push, leaving the conversion of this value to the translator.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_EDatableType(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // FastGetCSObj returns the C# object bound to slot 1. The cast throws if that slot
			    // holds another type, and a null object fails on the member access. Either case is
			    // caught below and reported as a Lua error.
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.EDatableType);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // This return is outside the try, so it runs only when no exception occurred; the 1 is
            // the count of pushed values.
            return 1;
        }
        
        /// <summary>
        /// Getter for id, pushed through xlua_pushinteger. The same integer push serves every int
        /// member: npcType, Race, Gender, BirthMap, Grade, ResPathID, TargetInfoType, HP, MP,
        /// LinkID, NoSelect, CanCollect, ShowAura and hurtPointType.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_id(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.id);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for ShowName. It is one of the string members, along with HeadIcoPath, RaceState,
        /// HeaderIconPath, BodyIconPath, Title, Dialog and hurtPointIDs, each handed to Lua through
        /// lua_pushstring.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ShowName(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushstring(L, gen_to_be_invoked.ShowName);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same shape as the id getter. The stored int is pushed unchanged, with no mapping to
        /// names, so Lua receives the raw number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_npcType(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.npcType);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Race is pushed as its raw int; any meaning of the number is left to the Lua side.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Race(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.Race);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Gender follows the same int path as Race, with no conversion or range check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Gender(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.Gender);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// BirthMap is an int, separate from the Vector3 BirthPosition and the float xPos and yPos;
        /// each has its own accessor.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BirthMap(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.BirthMap);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for BirthPosition. PushUnityEngineVector3 is the translator's Vector3-specific
        /// push, so Lua receives one Vector3 value rather than three separate numbers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BirthPosition(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.BirthPosition);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for BirthYaw. lua_pushnumber widens the float to double exactly, so precision is
        /// lost only in the setter's (float) cast. Example: assigning 0.1 from Lua stores the
        /// nearest float, which reads back here as 0.10000000149011612.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BirthYaw(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.BirthYaw);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// xPos, and yPos in the next getter, have float accessors of their own. The wrapper does
        /// not combine them with BirthPosition.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_xPos(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.xPos);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_yPos(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.yPos);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Grade is read as a plain int with no bounds applied.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Grade(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.Grade);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// ResPathID is handed to Lua as an int. This wrapper does not resolve it into a path.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ResPathID(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.ResPathID);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HeadIcoPath(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushstring(L, gen_to_be_invoked.HeadIcoPath);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// TargetInfoType is pushed as its raw int value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TargetInfoType(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.TargetInfoType);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for BodyHeight, a float widened to a Lua number like BirthYaw.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BodyHeight(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.BodyHeight);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MoveVelocity and RunVelocity, in the next getter, are read independently. No relation
        /// between them is checked here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MoveVelocity(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.MoveVelocity);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_RunVelocity(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.RunVelocity);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// HP and MP, in the next getter, are int members pushed unchanged. No clamping or range
        /// check is applied here or in their setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HP(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.HP);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MP(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.MP);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// RaceState is a string member, so it goes through lua_pushstring, not the integer push
        /// used for Race.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_RaceState(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushstring(L, gen_to_be_invoked.RaceState);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_HeaderIconPath(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushstring(L, gen_to_be_invoked.HeaderIconPath);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_BodyIconPath(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushstring(L, gen_to_be_invoked.BodyIconPath);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// LinkID is passed to Lua as a bare int. No lookup of the linked item happens here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LinkID(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.LinkID);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Volume is a float member and is pushed as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Volume(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.Volume);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Title(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushstring(L, gen_to_be_invoked.Title);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Dialog and Title, in the getter above, are pushed as strings exactly as stored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Dialog(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushstring(L, gen_to_be_invoked.Dialog);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// NoSelect, CanCollect and ShowAura are int members, not bool, so Lua gets numbers.
        /// Because only nil and false are falsy in Lua, `if npc.NoSelect then` succeeds even when
        /// the value is 0, so scripts need an explicit numeric comparison.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_NoSelect(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.NoSelect);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CanCollect(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.CanCollect);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ShowAura(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.ShowAura);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// AuraSize is a float, pushed as a Lua number like the other float members.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AuraSize(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.AuraSize);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// hurtPointType is an int member pushed unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_hurtPointType(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.xlua_pushinteger(L, gen_to_be_invoked.hurtPointType);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Last getter. hurtPointIDs goes to Lua as text, untouched.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_hurtPointIDs(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushstring(L, gen_to_be_invoked.hurtPointIDs);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
		
		
		
		
		
		
		/// <summary>
		/// Setter for id. Each setter receives self in slot 1 and the assigned value in slot 2. It
		/// converts slot 2 to the member's C# type, stores it and returns 0, since nothing is
		/// pushed back. Here the int from xlua_tointeger is assigned directly.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_id(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.id = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // An assignment produces no Lua results, so 0 is returned. This is reached only if the
            // conversion and the store did not throw.
            return 0;
        }
        
        /// <summary>
        /// Setter for ShowName. Under the Lua C API, lua_tostring converts a number in slot 2 to
        /// its text form, so assigning 42 from Lua stores "42".
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ShowName(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ShowName = LuaDLL.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for npcType. Any integer Lua supplies is stored, with no check against a set of
        /// allowed values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_npcType(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.npcType = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Race is overwritten with whatever int the conversion yields from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Race(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Race = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Gender(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Gender = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BirthMap(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BirthMap = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for BirthPosition. The member is replaced as a whole by the Vector3 read from
        /// slot 2; this path cannot change a single component.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BirthPosition(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                // The value is read into a local first because Get returns it through an out
                // parameter. Only after that is it written to the member.
                UnityEngine.Vector3 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.BirthPosition = gen_value;
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for BirthYaw. lua_tonumber returns a double and the cast narrows it to float:
        /// 90.5 is stored exactly, while 0.1 becomes the nearest float. Under the Lua C API, a slot
        /// holding neither a number nor a numeric string converts to 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BirthYaw(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BirthYaw = (float)LuaDLL.lua_tonumber(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same double-to-float narrowing as BirthYaw. xPos and yPos are each stored independently.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_xPos(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.xPos = (float)LuaDLL.lua_tonumber(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_yPos(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.yPos = (float)LuaDLL.lua_tonumber(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Grade is stored from xlua_tointeger, with no range check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Grade(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Grade = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ResPathID is stored as given. Whether it names anything valid is not checked here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ResPathID(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ResPathID = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Writes only HeadIcoPath. HeaderIconPath has its own setter further down, so assigning
        /// one leaves the other as it was.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_HeadIcoPath(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.HeadIcoPath = LuaDLL.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TargetInfoType(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TargetInfoType = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// BodyHeight is narrowed from the Lua double to float before storing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BodyHeight(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BodyHeight = (float)LuaDLL.lua_tonumber(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// MoveVelocity and RunVelocity, in the next setter, accept any number. No ordering between
        /// the two values is enforced.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MoveVelocity(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MoveVelocity = (float)LuaDLL.lua_tonumber(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_RunVelocity(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.RunVelocity = (float)LuaDLL.lua_tonumber(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// HP is stored directly from the integer conversion. This code applies no clamp, so a
        /// negative value from Lua is kept.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_HP(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.HP = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// MP follows the same unchecked int path as HP.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MP(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.MP = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// RaceState takes text from lua_tostring, so a numeric Lua value is stored as its string
        /// form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_RaceState(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.RaceState = LuaDLL.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_HeaderIconPath(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.HeaderIconPath = LuaDLL.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_BodyIconPath(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BodyIconPath = LuaDLL.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// LinkID takes the converted int from slot 2 without checking what it refers to.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LinkID(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LinkID = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Volume is narrowed from double to float, like the other float setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Volume(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Volume = (float)LuaDLL.lua_tonumber(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Title(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Title = LuaDLL.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Dialog(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Dialog = LuaDLL.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for NoSelect. Only the integer conversion is applied, so a Lua boolean is not
        /// mapped to 1 or 0 by this code.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_NoSelect(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.NoSelect = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CanCollect(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CanCollect = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// ShowAura is stored as an int in the same way as NoSelect and CanCollect.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ShowAura(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ShowAura = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// AuraSize is narrowed to float. A value like 1.5 is kept exactly, while 0.1 becomes the
        /// nearest float.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AuraSize(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AuraSize = (float)LuaDLL.lua_tonumber(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// hurtPointType is stored from the integer conversion, unchecked.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_hurtPointType(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.hurtPointType = LuaDLL.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Last setter. The string from lua_tostring is stored in hurtPointIDs without splitting or
        /// validation.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_hurtPointIDs(IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    CreatureNpcEntry gen_to_be_invoked = (CreatureNpcEntry)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.hurtPointIDs = LuaDLL.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // No results are returned to the Lua assignment.
            return 0;
        }
        
		
		
		
		
    }
}
