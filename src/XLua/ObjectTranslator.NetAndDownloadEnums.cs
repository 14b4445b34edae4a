/*
 * Moves enum values between C# and the Lua stack, where each value lives in a userdata that
 * carries a per-type id and stores the enum's int in its first four bytes. Push methods resolve
 * the type id and a registry-held cache table on first use, then reuse one userdata per int value.
 * Get methods check the type id and read the int back, or hand other Lua types to a registered
 * caster. Update methods overwrite the int inside a userdata already on the stack. The static
 * fields at the end build helper objects while ObjectTranslator's statics initialize, so
 * registration code runs as a side effect.
 */
using System;
using AOT;
using XLua.LuaDLL;

namespace XLua
{
    public partial class ObjectTranslator
    {
        public void Get(System.IntPtr L, int index, out UI.UiTypeEnmu val)
        {
            // Userdata takes the fast path of reading raw bytes; any other Lua type goes through
            // the generic caster below.
            LuaTypes type = LuaDLL.Lua.lua_type(L, index);
            if (type == LuaTypes.LUA_TUSERDATA)
            {
                // The value is a userdata.
                if (LuaDLL.Lua.xlua_gettypeid(L, index) != UIUiTypeEnmu_TypeID)
                {
                    // The type of the non-null userdata is incorrect.
                    throw new Exception("invalid userdata for UI.UiTypeEnmu");
                }
                // The id check above guarantees the block was built for this enum, so reading an
                // int at offset 0 matches how the Push methods pack it.
                var p = LuaDLL.Lua.lua_touserdata(L, index);
                int v;
                if (!CopyByValue.UnPack(p, 0, out v))
                {
                    throw new Exception("unpack fail for UI.UiTypeEnmu");
                }
                val = (UI.UiTypeEnmu)v;
            }
            else
            {
                //The type of the value is not a userdata, try the slow way.
                val = (UI.UiTypeEnmu)(objectCasters.GetCaster(typeof(UI.UiTypeEnmu)))(L, index, null);
            }
        }

        /// <summary>
        /// Writes into the userdata at index in place rather than pushing a new value, so the stack
        /// is left unchanged.
        /// </summary>
        public void UpdateUIUiTypeEnmu(System.IntPtr L, int index, UI.UiTypeEnmu val)
        {
            if (LuaDLL.Lua.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
                // The value is a userdata.
                if (LuaDLL.Lua.xlua_gettypeid(L, index) != UIUiTypeEnmu_TypeID)
                {
                    // The type of the non-null userdata is incorrect.
                    throw new Exception("invalid userdata for UI.UiTypeEnmu");
                }
                var p = LuaDLL.Lua.lua_touserdata(L, index);
                if (!CopyByValue.Pack(p, 0, (int)val))
                {
                    throw new Exception("pack fail for UI.UiTypeEnmu" + " ,value=" + val);
                }
            }
            else
            {
                // Only a userdata has storage to overwrite; numbers or other Lua values have
                // nothing to update, so they are rejected with their Lua type in the message.
                throw new Exception("try to update a data with lua type:" + LuaDLL.Lua.lua_type(L, index));
            }
        }

        public void PushNetFrameWorkENetConnectState(System.IntPtr L, NetFrameWork.ENetConnectState val)
        {
            // The type id and cache table are resolved lazily here, so these fields stay -1 until
            // the first push of this enum.
            if (NetFrameWorkENetConnectState_TypeID == -1)
            {
                bool is_first;
                NetFrameWorkENetConnectState_TypeID = getTypeId(L, typeof(NetFrameWork.ENetConnectState), out is_first, LOGLEVEL.WARN);
                // The cache table is only built once, even if the type id were reset to -1 later.
                if (NetFrameWorkENetConnectState_EnumRef == -1)
                {
                    // LoadCSTable leaves a table for this enum on the stack top, and luaL_ref pops
                    // it and keeps it in the registry under the returned reference.
                    Utils.LoadCSTable(L, typeof(NetFrameWork.ENetConnectState));
                    NetFrameWorkENetConnectState_EnumRef = LuaDLL.Lua.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
                }
            }
            // The cache table is keyed by the enum's int value; when a userdata is already cached
            // for that value, the call returns 1 and the method is done.
            if (LuaDLL.Lua.xlua_tryget_cachedud(L, (int)val, NetFrameWorkENetConnectState_EnumRef) == 1)
            {
                return;
            }

            // Allocates a 4-byte userdata tagged with the type id, matching the single int packed
            // at offset 0.
            var p = LuaDLL.Lua.xlua_pushstruct(L, 4, NetFrameWorkENetConnectState_TypeID);
            if (!CopyByValue.Pack(p, 0, (int)val))
            {
                throw new Exception("pack fail fail for NetFrameWork.ENetConnectState" + " ,value=" + val);
            }
            // Stores the new userdata in the cache under its int. For a value of 2, the stack goes
            // from [ud] to [ud, cache] to [ud, cache, ud]; rawseti pops the copy and sets cache[2]
            // = ud, and the pop removes cache, leaving ud on top as the pushed result.
            LuaDLL.Lua.lua_getref(L, NetFrameWorkENetConnectState_EnumRef);
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.xlua_rawseti(L, -2, (int)val);
            LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Mirrors the UI.UiTypeEnmu reader; a userdata must carry this enum's type id or an
        /// exception is thrown.
        /// </summary>
        public void Get(System.IntPtr L, int index, out NetFrameWork.ENetConnectState val)
        {
            LuaTypes type = LuaDLL.Lua.lua_type(L, index);
            if (type == LuaTypes.LUA_TUSERDATA)
            {
                // The value is a userdata.
                if (LuaDLL.Lua.xlua_gettypeid(L, index) != NetFrameWorkENetConnectState_TypeID)
                {
                    // The type of the non-null userdata is incorrect.
                    throw new Exception("invalid userdata for NetFrameWork.ENetConnectState");
                }
                var p = LuaDLL.Lua.lua_touserdata(L, index);
                int v;
                if (!CopyByValue.UnPack(p, 0, out v))
                {
                    throw new Exception("unpack fail for NetFrameWork.ENetConnectState");
                }
                val = (NetFrameWork.ENetConnectState)v;
            }
            else
            {
                //The type of the value is not a userdata, try the slow way.
                val = (NetFrameWork.ENetConnectState)(objectCasters.GetCaster(typeof(NetFrameWork.ENetConnectState)))(L, index, null);
            }
        }

        /// <summary>
        /// Same in-place overwrite as the other Update methods, checked against this enum's type
        /// id.
        /// </summary>
        public void UpdateNetFrameWorkENetConnectState(System.IntPtr L, int index, NetFrameWork.ENetConnectState val)
        {
            if (LuaDLL.Lua.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
                // The value is a userdata.
                if (LuaDLL.Lua.xlua_gettypeid(L, index) != NetFrameWorkENetConnectState_TypeID)
                {
                    // The type of the non-null userdata is incorrect.
                    throw new Exception("invalid userdata for NetFrameWork.ENetConnectState");
                }
                var p = LuaDLL.Lua.lua_touserdata(L, index);
                if (!CopyByValue.Pack(p, 0, (int)val))
                {
                    throw new Exception("pack fail for NetFrameWork.ENetConnectState" + " ,value=" + val);
                }
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaDLL.Lua.lua_type(L, index));
            }
        }

        /// <summary>
        /// Same lazy setup and per-value userdata cache as the network state push, using this
        /// enum's own type id and cache reference.
        /// </summary>
        public void PushDownloadDownloadResVersionEFileFlag(System.IntPtr L, Download.DownloadResVersion.EFileFlag val)
        {
            if (DownloadDownloadResVersionEFileFlag_TypeID == -1)
            {
                bool is_first;
                DownloadDownloadResVersionEFileFlag_TypeID = getTypeId(L, typeof(Download.DownloadResVersion.EFileFlag), out is_first, LOGLEVEL.WARN);
                if (DownloadDownloadResVersionEFileFlag_EnumRef == -1)
                {
                    Utils.LoadCSTable(L, typeof(Download.DownloadResVersion.EFileFlag));
                    DownloadDownloadResVersionEFileFlag_EnumRef = LuaDLL.Lua.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
                }
            }
            if (LuaDLL.Lua.xlua_tryget_cachedud(L, (int)val, DownloadDownloadResVersionEFileFlag_EnumRef) == 1)
            {
                return;
            }

            // Four bytes hold the int form of the flag; a combined value gets its own cache entry
            // keyed by the combined int.
            var p = LuaDLL.Lua.xlua_pushstruct(L, 4, DownloadDownloadResVersionEFileFlag_TypeID);
            if (!CopyByValue.Pack(p, 0, (int)val))
            {
                throw new Exception("pack fail fail for Download.DownloadResVersion.EFileFlag" + " ,value=" + val);
            }
            LuaDLL.Lua.lua_getref(L, DownloadDownloadResVersionEFileFlag_EnumRef);
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.xlua_rawseti(L, -2, (int)val);
            LuaDLL.Lua.lua_pop(L, 1);
        }

        /// <summary>
        /// Reads the flag back as the int stored at offset 0 of the userdata, or defers to the
        /// caster for non-userdata values.
        /// </summary>
        public void Get(System.IntPtr L, int index, out Download.DownloadResVersion.EFileFlag val)
        {
            LuaTypes type = LuaDLL.Lua.lua_type(L, index);
            if (type == LuaTypes.LUA_TUSERDATA)
            {
                // The value is a userdata.
                if (LuaDLL.Lua.xlua_gettypeid(L, index) != DownloadDownloadResVersionEFileFlag_TypeID)
                {
                    // The type of the non-null userdata is incorrect.
                    throw new Exception("invalid userdata for Download.DownloadResVersion.EFileFlag");
                }
                var p = LuaDLL.Lua.lua_touserdata(L, index);
                int v;
                if (!CopyByValue.UnPack(p, 0, out v))
                {
                    throw new Exception("unpack fail for Download.DownloadResVersion.EFileFlag");
                }
                val = (Download.DownloadResVersion.EFileFlag)v;
            }
            else
            {
                //The type of the value is not a userdata, try the slow way.
                val = (Download.DownloadResVersion.EFileFlag)(objectCasters.GetCaster(typeof(Download.DownloadResVersion.EFileFlag)))(L, index, null);
            }
        }

        /// <summary>
        /// Rejects any Lua value that is not a userdata of this enum's type before packing the new
        /// int over the old one.
        /// </summary>
        public void UpdateDownloadDownloadResVersionEFileFlag(System.IntPtr L, int index, Download.DownloadResVersion.EFileFlag val)
        {
            if (LuaDLL.Lua.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
                // The value is a userdata.
                if (LuaDLL.Lua.xlua_gettypeid(L, index) != DownloadDownloadResVersionEFileFlag_TypeID)
                {
                    // The type of the non-null userdata is incorrect.
                    throw new Exception("invalid userdata for Download.DownloadResVersion.EFileFlag");
                }
                var p = LuaDLL.Lua.lua_touserdata(L, index);
                if (!CopyByValue.Pack(p, 0, (int)val))
                {
                    throw new Exception("pack fail for Download.DownloadResVersion.EFileFlag" + " ,value=" + val);
                }
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaDLL.Lua.lua_type(L, index));
            }
        }

        /// <summary>
        /// Creating this instance while static fields initialize forces the nested class's static
        /// constructor to run, which is what registers Init.
        /// </summary>
        private static IniterAdderUnityEngineVector2 s_IniterAdderUnityEngineVector2_dumb_obj = new IniterAdderUnityEngineVector2();// For loading this file when game start
        private partial class IniterAdderUnityEngineVector2
        {
            /// <summary>
            /// Held as a static field of the nested class; nothing in this part of the class reads
            /// or writes it.
            /// </summary>
            static Action<LuaEnv, ObjectTranslator> irl = null;

            /// <summary>
            /// Runs once per domain, before the first instance of the nested class is created, so
            /// Init is added to LuaEnv's initializer list exactly once.
            /// </summary>
            static IniterAdderUnityEngineVector2()
            {
                LuaEnv.AddIniter(Init);
            }
        }

        /// <summary>
        /// Created for its side effect of running the register class's type initialization
        /// alongside ObjectTranslator's statics.
        /// </summary>
        private static XLua.CSObjectWrap.XLua_Gen_Initer_Register__ s_gen_reg_dumb_obj = new XLua.CSObjectWrap.XLua_Gen_Initer_Register__();
        /// <summary>
        /// The getter returns the same instance every time and never creates a new one.
        /// </summary>
        private static XLua.CSObjectWrap.XLua_Gen_Initer_Register__ gen_reg_dumb_obj { get { return s_gen_reg_dumb_obj; } }
    }
}
