/*
 * Moves UI enum values between C# and a Lua state as small userdata, each holding the value cast
 * to Int32 in four bytes. Each Push method resolves its enum's type id and a registry reference to
 * a per-enum cache table on first use, treating -1 as not yet resolved. The cache is keyed by the
 * integer value, so pushing the same value again reuses one userdata. Get methods check a
 * userdata's type id against the one Push stored and read the integer back, handing any other Lua
 * value to the enum's registered caster. Update methods overwrite the four bytes of an existing
 * userdata in place.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using XLua;

namespace XLua
{
	public partial class ObjectTranslator
	{
        /// <summary>
        /// Writes val into the userdata already at index instead of pushing a new one, so every Lua
        /// reference to that userdata sees the new value. Only userdata tagged with
        /// UIMUIMListDirection_TypeID is accepted; any other Lua type throws, with the numeric lua
        /// type in the message. The stack is left as it was.
        /// </summary>
        public void UpdateUIMUIMListDirection(RealStatePtr L, int index, UI.MUI.MList.Direction val)
        {
            if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				// A userdata of another registered type is rejected here, before any of its bytes
				// are written.
				if (LuaAPI.xlua_gettypeid(L, index) != UIMUIMListDirection_TypeID)
                {
                    throw new Exception("invalid userdata for UI.MUI.MList.Direction");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                // The value is cast to Int32 and written at byte offset 0, the same layout Push
                // creates; a false return from Pack becomes an exception naming the value.
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.MUI.MList.Direction ,value=" + val);
				}
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Leaves one userdata for val on top of the Lua stack, reusing the cached one when this
        /// value was pushed before. Only the first call pays for the type lookup and the cache
        /// set-up; later calls go straight to the cache lookup.
        /// </summary>
        public void PushUIMUIMMenuAxis(RealStatePtr L, UI.MUI.MMenu.Axis val)
        {
			// -1 means the type id has not been looked up yet, so getTypeId runs only while the
			// field still holds -1.
			if (UIMUIMMenuAxis_TypeID == -1)
			{
				bool is_first;
                UIMUIMMenuAxis_TypeID = getTypeId(L, typeof(UI.MUI.MMenu.Axis), out is_first, LOGLEVEL.WARN);
				// The cache reference is created inside the type id block, so on a first call both
				// fields are filled before the lookup below uses them.
				if (UIMUIMMenuAxis_EnumRef == -1)
				{
					// LoadCSTable leaves a value for the enum type on the stack, and luaL_ref pops
					// it and returns an integer key into the registry, so the stack is back at its
					// earlier height and the value stays alive through the registry.
					Utils.LoadCSTable(L, typeof(UI.MUI.MMenu.Axis));
					UIMUIMMenuAxis_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// The cache is keyed by (int)val: for an Axis whose integer is 1 it looks at key 1 of
			// the referenced table, and a result of 1 ends the method with nothing new allocated.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIMUIMMenuAxis_EnumRef) == 1)
            {
                return;
            }

			// Allocates a 4-byte userdata, exactly the size of the Int32 packed below, tagged with
			// the type id that Get and Update later compare against.
			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIMUIMMenuAxis_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.MUI.MMenu.Axis ,value=" + val);
			}

			// The stack starts as [ud]; getref pushes the cache table giving [ud, tbl], pushvalue
			// copies the userdata giving [ud, tbl, ud], rawseti stores tbl[val] = ud and pops the
			// copy, and the final pop removes tbl, leaving only the new userdata as the pushed
			// result.
			LuaAPI.lua_getref(L, UIMUIMMenuAxis_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
		/// <summary>
		/// Reads an Axis from the value at index without popping it. A userdata must carry
		/// UIMUIMMenuAxis_TypeID and is decoded from its first four bytes; any other Lua value goes
		/// to the caster registered for the Axis type, and its object result is cast to the enum.
		/// </summary>
		public void Get(RealStatePtr L, int index, out UI.MUI.MMenu.Axis val)
		{
            LuaTypes lua_type = LuaAPI.lua_type(L, index);
            if (lua_type == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIMUIMMenuAxis_TypeID)
                {
                    throw new Exception("invalid userdata for UI.MUI.MMenu.Axis");
                }

                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
				Int32 integer;
				// UnPack reads back the Int32 that Push or Update wrote at offset 0; a false
				// return throws rather than leaving val with a default.
				if (!CopyByValue.UnPack(buff, 0, out integer))
				{
					throw new Exception("unpack fail for UI.MUI.MMenu.Axis");
				}
                // The cast does not check that the integer names a defined member, so whatever
                // Int32 sits in the buffer comes back as an Axis value.
                val = (UI.MUI.MMenu.Axis)integer;
            }
            else
            {
                // The caster is called with null as its third argument; its result must be
                // castable to Axis, or this line throws.
                val = (UI.MUI.MMenu.Axis)objectCasters.GetCaster(typeof(UI.MUI.MMenu.Axis))(L, index, null);
            }
        }
		
		/// <summary>
		/// In-place counterpart of PushUIMUIMMenuAxis: nothing is pushed or popped, only the four
		/// bytes behind the existing userdata at index change, after the Axis type id check.
		/// </summary>
		public void UpdateUIMUIMMenuAxis(RealStatePtr L, int index, UI.MUI.MMenu.Axis val)
		{
			if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIMUIMMenuAxis_TypeID)
                {
                    throw new Exception("invalid userdata for UI.MUI.MMenu.Axis");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.MUI.MMenu.Axis ,value=" + val);
				}
            }
            else
            {
                // Any non-userdata value, a number for example, is refused here, because there is
                // no buffer to write into.
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Same lazy set-up and caching as PushUIMUIMMenuAxis, but with its own pair of fields, so
        /// Axis and Direction values never share a cache table even when their integers match.
        /// </summary>
        public void PushUIMUIMMenuDirection(RealStatePtr L, UI.MUI.MMenu.Direction val)
        {
			if (UIMUIMMenuDirection_TypeID == -1)
			{
				bool is_first;
                UIMUIMMenuDirection_TypeID = getTypeId(L, typeof(UI.MUI.MMenu.Direction), out is_first, LOGLEVEL.WARN);
				if (UIMUIMMenuDirection_EnumRef == -1)
				{
					Utils.LoadCSTable(L, typeof(UI.MUI.MMenu.Direction));
					UIMUIMMenuDirection_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// Example: pushing the Direction whose integer is 0 twice; the first call misses,
			// builds a userdata and stores it at key 0, and the second call finds key 0 and
			// returns.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIMUIMMenuDirection_EnumRef) == 1)
            {
                return;
            }

			// Four bytes again, matching the Int32 that Pack writes at offset 0.
			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIMUIMMenuDirection_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.MUI.MMenu.Direction ,value=" + val);
			}

			// Stores the new userdata in the Direction cache under (int)val, then pops the table
			// so the userdata is the only thing this call leaves on the stack.
			LuaAPI.lua_getref(L, UIMUIMMenuDirection_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
		/// <summary>
		/// Mirrors the Axis reader: a userdata with a different type id throws even if its four
		/// bytes hold a valid integer, so an Axis userdata can't be read as a Direction.
		/// </summary>
		public void Get(RealStatePtr L, int index, out UI.MUI.MMenu.Direction val)
		{
            LuaTypes lua_type = LuaAPI.lua_type(L, index);
            if (lua_type == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIMUIMMenuDirection_TypeID)
                {
                    throw new Exception("invalid userdata for UI.MUI.MMenu.Direction");
                }

                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
				Int32 integer;
				// Offset 0 matches where PushUIMUIMMenuDirection and UpdateUIMUIMMenuDirection
				// write the value.
				if (!CopyByValue.UnPack(buff, 0, out integer))
				{
					throw new Exception("unpack fail for UI.MUI.MMenu.Direction");
				}
                val = (UI.MUI.MMenu.Direction)integer;
            }
            else
            {
                // Non-userdata values skip the type id check entirely and rely on the registered
                // caster for the Direction type.
                val = (UI.MUI.MMenu.Direction)objectCasters.GetCaster(typeof(UI.MUI.MMenu.Direction))(L, index, null);
            }
        }
		
		/// <summary>
		/// Overwrites the Int32 inside an existing Direction userdata; the type id check comes
		/// first, so a mismatched userdata is never written.
		/// </summary>
		public void UpdateUIMUIMMenuDirection(RealStatePtr L, int index, UI.MUI.MMenu.Direction val)
		{
			if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIMUIMMenuDirection_TypeID)
                {
                    throw new Exception("invalid userdata for UI.MUI.MMenu.Direction");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.MUI.MMenu.Direction ,value=" + val);
				}
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Pushes an Anchor by the same steps as the other Push methods, using the
        /// UIMUIMSpritesDrawerAnchor fields for both the type id and the cache table reference.
        /// </summary>
        public void PushUIMUIMSpritesDrawerAnchor(RealStatePtr L, UI.MUI.MSpritesDrawer.Anchor val)
        {
			if (UIMUIMSpritesDrawerAnchor_TypeID == -1)
			{
				bool is_first;
                // getTypeId receives the Type and LOGLEVEL.WARN and returns the id stored for the
                // later checks in Get and Update.
                UIMUIMSpritesDrawerAnchor_TypeID = getTypeId(L, typeof(UI.MUI.MSpritesDrawer.Anchor), out is_first, LOGLEVEL.WARN);
				if (UIMUIMSpritesDrawerAnchor_EnumRef == -1)
				{
					Utils.LoadCSTable(L, typeof(UI.MUI.MSpritesDrawer.Anchor));
					UIMUIMSpritesDrawerAnchor_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// A cache hit returns at once, so the pack-and-store steps below run at most once per
			// distinct Anchor integer for the same cache table.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIMUIMSpritesDrawerAnchor_EnumRef) == 1)
            {
                return;
            }

			// The type id passed here is the one resolved above, so the new userdata passes the id
			// check in the matching Get and Update.
			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIMUIMSpritesDrawerAnchor_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.MUI.MSpritesDrawer.Anchor ,value=" + val);
			}

			// The registry reference is pushed each time because only its integer key is kept in
			// the field, not the table itself.
			LuaAPI.lua_getref(L, UIMUIMSpritesDrawerAnchor_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
		/// <summary>
		/// Userdata is decoded from four bytes after the type id check; everything else is
		/// converted by the caster for the Anchor type.
		/// </summary>
		public void Get(RealStatePtr L, int index, out UI.MUI.MSpritesDrawer.Anchor val)
		{
            LuaTypes lua_type = LuaAPI.lua_type(L, index);
            if (lua_type == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIMUIMSpritesDrawerAnchor_TypeID)
                {
                    throw new Exception("invalid userdata for UI.MUI.MSpritesDrawer.Anchor");
                }

                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
				Int32 integer;
				// A failed unpack throws here, so val is assigned only on success or by the caster
				// branch.
				if (!CopyByValue.UnPack(buff, 0, out integer))
				{
					throw new Exception("unpack fail for UI.MUI.MSpritesDrawer.Anchor");
				}
                val = (UI.MUI.MSpritesDrawer.Anchor)integer;
            }
            else
            {
                val = (UI.MUI.MSpritesDrawer.Anchor)objectCasters.GetCaster(typeof(UI.MUI.MSpritesDrawer.Anchor))(L, index, null);
            }
        }
		
		/// <summary>
		/// Changes the stored integer of an existing Anchor userdata; it does not create a userdata
		/// or add a cache entry.
		/// </summary>
		public void UpdateUIMUIMSpritesDrawerAnchor(RealStatePtr L, int index, UI.MUI.MSpritesDrawer.Anchor val)
		{
			if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIMUIMSpritesDrawerAnchor_TypeID)
                {
                    throw new Exception("invalid userdata for UI.MUI.MSpritesDrawer.Anchor");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.MUI.MSpritesDrawer.Anchor ,value=" + val);
				}
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Pushes an FNProCfgType, caching one userdata per integer value in the table referenced
        /// by UIUICtrlFloatNumFNProCfgType_EnumRef.
        /// </summary>
        public void PushUIUICtrlFloatNumFNProCfgType(RealStatePtr L, UI.UICtrl.FloatNum.FNProCfgType val)
        {
			if (UIUICtrlFloatNumFNProCfgType_TypeID == -1)
			{
				bool is_first;
                // The returned id is kept for the life of this translator, since the block only
                // runs while the field is -1.
                UIUICtrlFloatNumFNProCfgType_TypeID = getTypeId(L, typeof(UI.UICtrl.FloatNum.FNProCfgType), out is_first, LOGLEVEL.WARN);
				if (UIUICtrlFloatNumFNProCfgType_EnumRef == -1)
				{
					Utils.LoadCSTable(L, typeof(UI.UICtrl.FloatNum.FNProCfgType));
					UIUICtrlFloatNumFNProCfgType_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// When the lookup does not report 1, the code below allocates, fills and caches a new
			// userdata for this value.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIUICtrlFloatNumFNProCfgType_EnumRef) == 1)
            {
                return;
            }

			// Size 4 is tied to the Int32 cast below; a wider cast would need a larger allocation.
			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIUICtrlFloatNumFNProCfgType_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.UICtrl.FloatNum.FNProCfgType ,value=" + val);
			}

			// Same four stack steps as the other Push methods: table pushed, userdata copied, copy
			// stored under (int)val, table popped.
			LuaAPI.lua_getref(L, UIUICtrlFloatNumFNProCfgType_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
		/// <summary>
		/// Reads an FNProCfgType either from a userdata tagged with this enum's id or, for any
		/// other Lua type, through the registered caster.
		/// </summary>
		public void Get(RealStatePtr L, int index, out UI.UICtrl.FloatNum.FNProCfgType val)
		{
            LuaTypes lua_type = LuaAPI.lua_type(L, index);
            if (lua_type == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUICtrlFloatNumFNProCfgType_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UICtrl.FloatNum.FNProCfgType");
                }

                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
				Int32 integer;
				// Reads exactly the four bytes at offset 0 that Pack wrote.
				if (!CopyByValue.UnPack(buff, 0, out integer))
				{
					throw new Exception("unpack fail for UI.UICtrl.FloatNum.FNProCfgType");
				}
                val = (UI.UICtrl.FloatNum.FNProCfgType)integer;
            }
            else
            {
                val = (UI.UICtrl.FloatNum.FNProCfgType)objectCasters.GetCaster(typeof(UI.UICtrl.FloatNum.FNProCfgType))(L, index, null);
            }
        }
		
		/// <summary>
		/// The userdata must already carry the FNProCfgType id; any other userdata, or a value of
		/// any other Lua type, throws.
		/// </summary>
		public void UpdateUIUICtrlFloatNumFNProCfgType(RealStatePtr L, int index, UI.UICtrl.FloatNum.FNProCfgType val)
		{
			if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUICtrlFloatNumFNProCfgType_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UICtrl.FloatNum.FNProCfgType");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.UICtrl.FloatNum.FNProCfgType ,value=" + val);
				}
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Pushes an EDragTargetType; the TypeID and EnumRef fields are filled on the first call
        /// and then reused by every later push of this enum.
        /// </summary>
        public void PushUIUiEventDragEvtCompEDragTargetType(RealStatePtr L, UI.UiEvent.DragEvtComp.EDragTargetType val)
        {
			if (UIUiEventDragEvtCompEDragTargetType_TypeID == -1)
			{
				bool is_first;
                UIUiEventDragEvtCompEDragTargetType_TypeID = getTypeId(L, typeof(UI.UiEvent.DragEvtComp.EDragTargetType), out is_first, LOGLEVEL.WARN);
				if (UIUiEventDragEvtCompEDragTargetType_EnumRef == -1)
				{
					// Loads the table for the enum type so luaL_ref can anchor it in the registry
					// as this enum's cache.
					Utils.LoadCSTable(L, typeof(UI.UiEvent.DragEvtComp.EDragTargetType));
					UIUiEventDragEvtCompEDragTargetType_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// Integer keys mean each distinct EDragTargetType value maps to one cached userdata
			// for this cache table.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIUiEventDragEvtCompEDragTargetType_EnumRef) == 1)
            {
                return;
            }

			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIUiEventDragEvtCompEDragTargetType_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.UiEvent.DragEvtComp.EDragTargetType ,value=" + val);
			}

			// After these steps the cache holds the new userdata at key (int)val and the stack
			// holds only that userdata.
			LuaAPI.lua_getref(L, UIUiEventDragEvtCompEDragTargetType_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
		/// <summary>
		/// Decodes an EDragTargetType from a tagged userdata, or hands any other Lua value to the
		/// caster for this type.
		/// </summary>
		public void Get(RealStatePtr L, int index, out UI.UiEvent.DragEvtComp.EDragTargetType val)
		{
            LuaTypes lua_type = LuaAPI.lua_type(L, index);
            if (lua_type == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUiEventDragEvtCompEDragTargetType_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UiEvent.DragEvtComp.EDragTargetType");
                }

                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
				Int32 integer;
				if (!CopyByValue.UnPack(buff, 0, out integer))
				{
					throw new Exception("unpack fail for UI.UiEvent.DragEvtComp.EDragTargetType");
				}
                val = (UI.UiEvent.DragEvtComp.EDragTargetType)integer;
            }
            else
            {
                // The caster's object result is cast to the enum; the third argument passed is
                // null.
                val = (UI.UiEvent.DragEvtComp.EDragTargetType)objectCasters.GetCaster(typeof(UI.UiEvent.DragEvtComp.EDragTargetType))(L, index, null);
            }
        }
		
		/// <summary>
		/// Writes the new integer at offset 0 of the existing EDragTargetType userdata after
		/// checking its type id.
		/// </summary>
		public void UpdateUIUiEventDragEvtCompEDragTargetType(RealStatePtr L, int index, UI.UiEvent.DragEvtComp.EDragTargetType val)
		{
			if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUiEventDragEvtCompEDragTargetType_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UiEvent.DragEvtComp.EDragTargetType");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.UiEvent.DragEvtComp.EDragTargetType ,value=" + val);
				}
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Pushes an EDragBorderType using its own type id and cache reference, kept separate from
        /// the other drag enums.
        /// </summary>
        public void PushUIUiEventDragEvtCompEDragBorderType(RealStatePtr L, UI.UiEvent.DragEvtComp.EDragBorderType val)
        {
			if (UIUiEventDragEvtCompEDragBorderType_TypeID == -1)
			{
				bool is_first;
                UIUiEventDragEvtCompEDragBorderType_TypeID = getTypeId(L, typeof(UI.UiEvent.DragEvtComp.EDragBorderType), out is_first, LOGLEVEL.WARN);
				if (UIUiEventDragEvtCompEDragBorderType_EnumRef == -1)
				{
					Utils.LoadCSTable(L, typeof(UI.UiEvent.DragEvtComp.EDragBorderType));
					UIUiEventDragEvtCompEDragBorderType_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// A value pushed earlier is found under its integer key, and the method returns
			// without allocating.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIUiEventDragEvtCompEDragBorderType_EnumRef) == 1)
            {
                return;
            }

			// New userdata for a cache miss, four bytes, tagged with the EDragBorderType id.
			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIUiEventDragEvtCompEDragBorderType_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.UiEvent.DragEvtComp.EDragBorderType ,value=" + val);
			}

			// Records the userdata in the cache before returning, so the next push of the same
			// integer takes the early return above.
			LuaAPI.lua_getref(L, UIUiEventDragEvtCompEDragBorderType_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
		/// <summary>
		/// A userdata with any other id throws; non-userdata values go to the registered caster.
		/// </summary>
		public void Get(RealStatePtr L, int index, out UI.UiEvent.DragEvtComp.EDragBorderType val)
		{
            LuaTypes lua_type = LuaAPI.lua_type(L, index);
            if (lua_type == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUiEventDragEvtCompEDragBorderType_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UiEvent.DragEvtComp.EDragBorderType");
                }

                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
				Int32 integer;
				// A false return from UnPack throws with the enum's name in the message.
				if (!CopyByValue.UnPack(buff, 0, out integer))
				{
					throw new Exception("unpack fail for UI.UiEvent.DragEvtComp.EDragBorderType");
				}
                val = (UI.UiEvent.DragEvtComp.EDragBorderType)integer;
            }
            else
            {
                val = (UI.UiEvent.DragEvtComp.EDragBorderType)objectCasters.GetCaster(typeof(UI.UiEvent.DragEvtComp.EDragBorderType))(L, index, null);
            }
        }
		
		/// <summary>
		/// In-place write; only userdata tagged with UIUiEventDragEvtCompEDragBorderType_TypeID is
		/// accepted.
		/// </summary>
		public void UpdateUIUiEventDragEvtCompEDragBorderType(RealStatePtr L, int index, UI.UiEvent.DragEvtComp.EDragBorderType val)
		{
			if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUiEventDragEvtCompEDragBorderType_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UiEvent.DragEvtComp.EDragBorderType");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.UiEvent.DragEvtComp.EDragBorderType ,value=" + val);
				}
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Pushes an EDragableAreaType by the shared pattern: lazy id and cache set-up, cache
        /// lookup, and on a miss allocate, pack and store.
        /// </summary>
        public void PushUIUiEventDragEvtCompEDragableAreaType(RealStatePtr L, UI.UiEvent.DragEvtComp.EDragableAreaType val)
        {
			if (UIUiEventDragEvtCompEDragableAreaType_TypeID == -1)
			{
				bool is_first;
                UIUiEventDragEvtCompEDragableAreaType_TypeID = getTypeId(L, typeof(UI.UiEvent.DragEvtComp.EDragableAreaType), out is_first, LOGLEVEL.WARN);
				if (UIUiEventDragEvtCompEDragableAreaType_EnumRef == -1)
				{
					Utils.LoadCSTable(L, typeof(UI.UiEvent.DragEvtComp.EDragableAreaType));
					UIUiEventDragEvtCompEDragableAreaType_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// The integer key is (int)val; the early return leaves nothing else for this method to
			// do.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIUiEventDragEvtCompEDragableAreaType_EnumRef) == 1)
            {
                return;
            }

			// Allocation happens only on a cache miss; the 4 bytes hold the Int32 packed below.
			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIUiEventDragEvtCompEDragableAreaType_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.UiEvent.DragEvtComp.EDragableAreaType ,value=" + val);
			}

			// Leaves the stack holding just the new userdata once it has been stored in the cache
			// table.
			LuaAPI.lua_getref(L, UIUiEventDragEvtCompEDragableAreaType_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
		/// <summary>
		/// Same two-branch read as the other Get methods, checked against the EDragableAreaType id.
		/// </summary>
		public void Get(RealStatePtr L, int index, out UI.UiEvent.DragEvtComp.EDragableAreaType val)
		{
            LuaTypes lua_type = LuaAPI.lua_type(L, index);
            if (lua_type == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUiEventDragEvtCompEDragableAreaType_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UiEvent.DragEvtComp.EDragableAreaType");
                }

                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
				Int32 integer;
				if (!CopyByValue.UnPack(buff, 0, out integer))
				{
					throw new Exception("unpack fail for UI.UiEvent.DragEvtComp.EDragableAreaType");
				}
                val = (UI.UiEvent.DragEvtComp.EDragableAreaType)integer;
            }
            else
            {
                // Values that are not userdata reach this caster, which is looked up by the enum's
                // Type on each call.
                val = (UI.UiEvent.DragEvtComp.EDragableAreaType)objectCasters.GetCaster(typeof(UI.UiEvent.DragEvtComp.EDragableAreaType))(L, index, null);
            }
        }
		
		/// <summary>
		/// Overwrites the stored Int32 of an existing EDragableAreaType userdata; any non-userdata
		/// value throws.
		/// </summary>
		public void UpdateUIUiEventDragEvtCompEDragableAreaType(RealStatePtr L, int index, UI.UiEvent.DragEvtComp.EDragableAreaType val)
		{
			if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUiEventDragEvtCompEDragableAreaType_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UiEvent.DragEvtComp.EDragableAreaType");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.UiEvent.DragEvtComp.EDragableAreaType ,value=" + val);
				}
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Pushes a UiEvtEnum; the first call fills UIUiEventUiEvtEnum_TypeID and
        /// UIUiEventUiEvtEnum_EnumRef, and later calls only consult the cache.
        /// </summary>
        public void PushUIUiEventUiEvtEnum(RealStatePtr L, UI.UiEvent.UiEvtEnum val)
        {
			if (UIUiEventUiEvtEnum_TypeID == -1)
			{
				bool is_first;
                UIUiEventUiEvtEnum_TypeID = getTypeId(L, typeof(UI.UiEvent.UiEvtEnum), out is_first, LOGLEVEL.WARN);
				if (UIUiEventUiEvtEnum_EnumRef == -1)
				{
					Utils.LoadCSTable(L, typeof(UI.UiEvent.UiEvtEnum));
					UIUiEventUiEvtEnum_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// Cache hits return here, so repeated pushes of the same event value reuse one
			// userdata.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIUiEventUiEvtEnum_EnumRef) == 1)
            {
                return;
            }

			// Four-byte userdata tagged with the UiEvtEnum id, filled by the Pack call below.
			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIUiEventUiEvtEnum_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.UiEvent.UiEvtEnum ,value=" + val);
			}

			// Stores the userdata under its integer in the UiEvtEnum cache, then pops the table.
			LuaAPI.lua_getref(L, UIUiEventUiEvtEnum_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
		/// <summary>
		/// Reads a UiEvtEnum from a tagged userdata's first four bytes, or from any other Lua value
		/// through the registered caster.
		/// </summary>
		public void Get(RealStatePtr L, int index, out UI.UiEvent.UiEvtEnum val)
		{
            LuaTypes lua_type = LuaAPI.lua_type(L, index);
            if (lua_type == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUiEventUiEvtEnum_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UiEvent.UiEvtEnum");
                }

                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
				Int32 integer;
				if (!CopyByValue.UnPack(buff, 0, out integer))
				{
					throw new Exception("unpack fail for UI.UiEvent.UiEvtEnum");
				}
                val = (UI.UiEvent.UiEvtEnum)integer;
            }
            else
            {
                val = (UI.UiEvent.UiEvtEnum)objectCasters.GetCaster(typeof(UI.UiEvent.UiEvtEnum))(L, index, null);
            }
        }
		
		/// <summary>
		/// Changes the integer inside an existing UiEvtEnum userdata in place after the type id
		/// check; the stack is not changed.
		/// </summary>
		public void UpdateUIUiEventUiEvtEnum(RealStatePtr L, int index, UI.UiEvent.UiEvtEnum val)
		{
			if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
				if (LuaAPI.xlua_gettypeid(L, index) != UIUiEventUiEvtEnum_TypeID)
                {
                    throw new Exception("invalid userdata for UI.UiEvent.UiEvtEnum");
                }
                RealStatePtr buff = LuaAPI.lua_touserdata(L, index);
                if (!CopyByValue.Pack(buff, 0, (Int32)val))
				{
					throw new Exception("pack fail for UI.UiEvent.UiEvtEnum ,value=" + val);
				}
            }
            else
            {
                throw new Exception("try to update a data with lua type:" + LuaAPI.lua_type(L, index));
            }
        }
        /// <summary>
        /// Pushes a UiTypeEnmu with the same lazy set-up and per-value userdata cache as the other
        /// Push methods.
        /// </summary>
        public void PushUIUiTypeEnmu(RealStatePtr L, UI.UiTypeEnmu val)
        {
			if (UIUiTypeEnmu_TypeID == -1)
			{
				bool is_first;
                UIUiTypeEnmu_TypeID = getTypeId(L, typeof(UI.UiTypeEnmu), out is_first, LOGLEVEL.WARN);
				if (UIUiTypeEnmu_EnumRef == -1)
				{
					Utils.LoadCSTable(L, typeof(UI.UiTypeEnmu));
					UIUiTypeEnmu_EnumRef = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
				}
			}

			// Keyed by (int)val in the UiTypeEnmu cache table; a hit returns without allocating.
			if (LuaAPI.xlua_tryget_cachedud(L, (int)val, UIUiTypeEnmu_EnumRef) == 1)
            {
                return;
            }

			// On a miss, allocates the four-byte userdata that the Pack call fills at offset 0.
			RealStatePtr pStruct = LuaAPI.xlua_pushstruct(L, 4, UIUiTypeEnmu_TypeID);
			if (!CopyByValue.Pack(pStruct, 0, (Int32)val))
			{
				throw new Exception("pack fail fail for UI.UiTypeEnmu ,value=" + val);
			}

			// Caches the new userdata under its integer and pops the table, so only the userdata
			// remains on the stack.
			LuaAPI.lua_getref(L, UIUiTypeEnmu_EnumRef);
            LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.xlua_rawseti(L, -2, (int)val);
			LuaAPI.lua_pop(L, 1);
		}
    }
}
