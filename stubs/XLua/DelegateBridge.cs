// Replacement for the xLua runtime written from its callers: the bridge that turns a Lua function into C# delegates of any signature.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace XLua
{
    /// <summary>Holds a registry ref to one Lua function and the delegates made from it, one per delegate type.
    /// Out and ref parameters are filled from the extra Lua results (after the return value, if any).</summary>
    public sealed class DelegateBridge
    {
        internal readonly int funcRef;
        internal readonly LuaEnv env;
        readonly Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();
        static readonly Dictionary<Type, Func<DelegateBridge, Delegate>> s_factories = new Dictionary<Type, Func<DelegateBridge, Delegate>>();
        static readonly ConditionalWeakTable<Delegate, DelegateBridge> s_owner = new ConditionalWeakTable<Delegate, DelegateBridge>();
        static readonly MethodInfo s_invoke = typeof(DelegateBridge).GetMethod("Invoke");

        internal DelegateBridge(int reference, LuaEnv luaEnv)
        {
            funcRef = reference;
            env = luaEnv;
        }

        ~DelegateBridge()
        {
            if (env.rawL != IntPtr.Zero) env.translator.EnqueueUnref(funcRef, true);
        }

        internal static bool TryGetBridge(Delegate d, out DelegateBridge b)
        {
            return s_owner.TryGetValue(d, out b);
        }

        internal Delegate GetDelegate(Type t)
        {
            Delegate d;
            if (!delegates.TryGetValue(t, out d))
            {
                // Any delegate type gets a delegate here, built from a compiled expression tree,
                // whereas xLua itself takes them from generated bridge code and throws
                // InvalidCastException for a type that must be added to CSharpCallLua.
                d = Factory(t)(this);
                delegates[t] = d;
                s_owner.Add(d, this);
            }
            return d;
        }

        public object[] Invoke(object[] args, Type[] retTypes)
        {
            return env.translator.CallFunction(funcRef, args, retTypes);
        }

        /// <summary>Compiles, once per delegate type, b => (params) => { r = b.Invoke(in-args, types); outs = r[..]; return r[0]; }.</summary>
        static Func<DelegateBridge, Delegate> Factory(Type dt)
        {
            lock (s_factories)
            {
                Func<DelegateBridge, Delegate> f;
                if (s_factories.TryGetValue(dt, out f)) return f;
                MethodInfo inv = dt.GetMethod("Invoke");
                ParameterInfo[] ps = inv.GetParameters();
                bool hasRet = inv.ReturnType != typeof(void);
                ParameterExpression b = Expression.Parameter(typeof(DelegateBridge), "b");
                ParameterExpression r = Expression.Variable(typeof(object[]), "r");
                var prms = new ParameterExpression[ps.Length];
                var ins = new List<Expression>();
                var retTypes = new List<Type>();
                var outs = new List<int>();
                if (hasRet) retTypes.Add(inv.ReturnType);
                for (int i = 0; i < ps.Length; i++)
                {
                    Type pt = ps[i].ParameterType;
                    prms[i] = Expression.Parameter(pt, ps[i].Name);
                    if (!(pt.IsByRef && ps[i].IsOut)) ins.Add(Expression.Convert(prms[i], typeof(object)));
                    if (pt.IsByRef) { outs.Add(i); retTypes.Add(pt.GetElementType()); }
                }
                var body = new List<Expression>();
                body.Add(Expression.Assign(r, Expression.Call(b, s_invoke, Expression.NewArrayInit(typeof(object), ins), Expression.Constant(retTypes.ToArray()))));
                int k = hasRet ? 1 : 0;
                foreach (int i in outs)
                    body.Add(Expression.Assign(prms[i], Expression.Convert(Expression.ArrayIndex(r, Expression.Constant(k++)), prms[i].Type)));
                body.Add(hasRet ? (Expression)Expression.Convert(Expression.ArrayIndex(r, Expression.Constant(0)), inv.ReturnType) : Expression.Empty());
                LambdaExpression inner = Expression.Lambda(dt, Expression.Block(inv.ReturnType, new[] { r }, body), prms);
                f = Expression.Lambda<Func<DelegateBridge, Delegate>>(inner, b).Compile();
                s_factories[dt] = f;
                return f;
            }
        }
    }
}
