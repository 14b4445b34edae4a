/*
 * Exposes the JumpAction type to Lua scripts by registering one C# callback per member, so Lua
 * code can construct jumps, call their nine methods, read ToPos and __Type, and read or write the
 * static m_g and JUMP_5_DEFALUT_TIME values. __Register must run against a Lua state before any of
 * these callbacks can be reached; it fills the instance tables and the class table that Lua then
 * uses to look members up. Every callback finds the translator bound to L, reads its arguments
 * from the Lua stack (slot 1 is the instance for instance members), calls the C# member, pushes
 * any result and returns how many values it pushed. Any C# exception is turned into a Lua error
 * carrying the exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap {
  public class ActionSubActionJumpActionWrap {

    public ActionSubActionJumpActionWrap() {
    }

    public static void __Register(System.IntPtr L) {
      ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
      System.Type type = typeof(Action.SubAction.JumpAction);
      // The counts match the entries registered below: no metamethods, nine methods and two
      // getters, all registered against the method table at -3 and the getter table at -2.
      Utils.BeginObjectRegister(type, L, translator, 0, 9, 2, 0, -1);
      Utils.RegisterFunc(L, -3, "Init", _m_Init);
      Utils.RegisterFunc(L, -3, "SetData", _m_SetData);
      Utils.RegisterFunc(L, -3, "SetEndCallBack", _m_SetEndCallBack);
      Utils.RegisterFunc(L, -3, "Begin", _m_Begin);
      Utils.RegisterFunc(L, -3, "Cancel", _m_Cancel);
      Utils.RegisterFunc(L, -3, "End", _m_End);
      Utils.RegisterFunc(L, -3, "Recover", _m_Recover);
      Utils.RegisterFunc(L, -3, "Release", _m_Release);
      Utils.RegisterFunc(L, -3, "Run", _m_Run);
      Utils.RegisterFunc(L, -2, "ToPos", _g_get_ToPos);
      Utils.RegisterFunc(L, -2, "__Type", _g_get___Type);
      Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
      // The class table gets the constructor callback plus two static getters at -2 and two static
      // setters at -1, one pair each for m_g and JUMP_5_DEFALUT_TIME.
      Utils.BeginClassRegister(type, L, __CreateInstance, 1, 2, 2);
      Utils.RegisterFunc(L, -2, "m_g", _g_get_m_g);
      Utils.RegisterFunc(L, -2, "JUMP_5_DEFALUT_TIME", _g_get_JUMP_5_DEFALUT_TIME);
      Utils.RegisterFunc(L, -1, "m_g", _s_set_m_g);
      Utils.RegisterFunc(L, -1, "JUMP_5_DEFALUT_TIME", _s_set_JUMP_5_DEFALUT_TIME);
      Utils.EndClassRegister(type, L, translator);
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int __CreateInstance(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        // Calling the class from Lua passes the class itself as the first argument, so exactly one
        // stack slot means a call with no arguments; any extra argument skips this branch and ends
        // in the error below.
        if (XLua.LuaDLL.Lua.lua_gettop(L) == 1) {
          Action.SubAction.JumpAction gen_ret = new Action.SubAction.JumpAction();
          translator.Push(L, gen_ret);
          return 1;
        }
      }
      catch (System.Exception gen_e) {
        // luaL_error raises the error inside Lua, so its return value only satisfies the int
        // signature.
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
      return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to Action.SubAction.JumpAction constructor!");
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_Init(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        // If slot 1 holds something other than a JumpAction the cast throws, and the catch turns
        // that into a Lua error rather than a crash.
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        CreatureObject creature = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
        gen_to_be_invoked.Init( creature );
        // Returning 0 tells Lua the call produced no values.
        return 0;
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_SetData(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        // The count includes the instance in slot 1, so a call with three arguments after the
        // instance gives 4.
        int gen_param_count = LuaAPI.lua_gettop(L);
        
        // For example jump:SetData(pos, 1.5, -20) has four slots, a Vector3-compatible value in
        // slot 2 and numbers in slots 3 and 4, so it takes this branch. Only real Lua numbers pass
        // the lua_type test; a numeric string does not match and falls through to the argument
        // error.
        if(gen_param_count == 4&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER) 
        {
          UnityEngine.Vector3 _toPos;translator.Get(L, 2, out _toPos);
          // The Lua number is a double and is narrowed to float here, so very precise values lose
          // digits.
          float _time = (float)LuaAPI.lua_tonumber(L, 3);
          float _g = (float)LuaAPI.lua_tonumber(L, 4);
          
          gen_to_be_invoked.SetData( _toPos, _time, _g );
          
          
          
          return 0;
        }
        // The shorter form supplies only the flight time from script; gravity is the default
        // -9.8 here.
        if(gen_param_count == 3&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
        {
          UnityEngine.Vector3 _toPos;translator.Get(L, 2, out _toPos);
          float _time = (float)LuaAPI.lua_tonumber(L, 3);
          
          gen_to_be_invoked.SetData( _toPos, _time, -9.8f );
          
          
          
          return 0;
        }
        
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
      // Reached when neither form matched, such as a call with only a position or with a
      // non-number time.
      return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to Action.SubAction.JumpAction.SetData!");
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_SetEndCallBack(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        // Slot 2 is converted into a JumpActionEndCallBack delegate and slot 3 is taken as any
        // object, both handed to SetEndCallBack together.
        Action.SubAction.JumpActionEndCallBack callBack = translator.GetDelegate<Action.SubAction.JumpActionEndCallBack>(L, 2);
        object param = (object)translator.GetObject(L, 3, typeof(object));
        gen_to_be_invoked.SetEndCallBack( callBack, param );
        return 0;
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_Begin(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        gen_to_be_invoked.Begin(  );
        return 0;
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_Cancel(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        Action.Base.IObjectAction objectAction = (Action.Base.IObjectAction)translator.GetObject(L, 2, typeof(Action.Base.IObjectAction));
        
          // The EActionCancelType result goes back through the translator, so Lua receives the
          // enum value rather than a plain number.
          Action.Base.EActionCancelType gen_ret = gen_to_be_invoked.Cancel( objectAction );
          translator.Push(L, gen_ret);
          return 1;
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_End(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        gen_to_be_invoked.End(  );
        return 0;
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_Recover(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        gen_to_be_invoked.Recover(  );
        return 0;
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_Release(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        gen_to_be_invoked.Release(  );
        return 0;
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _m_Run(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        
          bool gen_ret = gen_to_be_invoked.Run(  );
          // The bool from Run is pushed as a Lua boolean, and the single pushed value is reported
          // by returning 1.
          LuaAPI.lua_pushboolean(L, gen_ret);
        return 1;
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _g_get_ToPos(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        // The Vector3 goes through the translator's dedicated Vector3 push; the return of 1 after
        // the try block reports that one value.
        translator.PushUnityEngineVector3(L, gen_to_be_invoked.ToPos);
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _g_get___Type(System.IntPtr L) {
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        Action.SubAction.JumpAction gen_to_be_invoked = (Action.SubAction.JumpAction)translator.FastGetCSObj(L, 1);
        // The __Type string is pushed as a Lua string.
        LuaAPI.lua_pushstring(L, gen_to_be_invoked.__Type);
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _g_get_m_g(System.IntPtr L) {
      try {
        // Static getters read no instance, so nothing is taken from the stack before pushing the
        // value.
        LuaAPI.lua_pushnumber(L, Action.SubAction.JumpAction.m_g);
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _g_get_JUMP_5_DEFALUT_TIME(System.IntPtr L) {
      try {
        LuaAPI.lua_pushnumber(L, Action.SubAction.JumpAction.JUMP_5_DEFALUT_TIME);
      } catch (System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _s_set_m_g(System.IntPtr L) {
      try {
                // The new value is read from slot 1; lua_tonumber turns a numeric string into its
                // number and any non-convertible value into 0, so assigning such a value stores 0.
                Action.SubAction.JumpAction.m_g = (float)LuaAPI.lua_tonumber(L, 1);
            
      } catch(System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof (XLua.LuaDLL.lua_CSFunction))]
    private static int _s_set_JUMP_5_DEFALUT_TIME(System.IntPtr L) {
      try {
                // Because the field is static, a change made here from Lua applies to every
                // JumpAction at once.
                Action.SubAction.JumpAction.JUMP_5_DEFALUT_TIME = (float)LuaAPI.lua_tonumber(L, 1);
            
      } catch(System.Exception gen_e) {
        return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
      }
        return 0;
    }
  }
}
