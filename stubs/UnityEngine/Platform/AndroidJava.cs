// Stand-in for the Unity engine (a host that is not rebuilt): the Android Java bridge. There is no Java here: every call is recorded
// (EngineHost.androidCalls) and logged, and returns the default value unless the host or a test registered an answer
// (EngineHost.SetAndroidAnswer). Also Ping, which reaches no network.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public string className { get; protected set; }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            EngineHost.RecordAndroid(className, "<init>", args);
        }
        internal AndroidJavaObject(string className, bool isClass) { this.className = className; }

        public void Call(string methodName, params object[] args) { EngineHost.AskAndroid(this, methodName, args); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Convert<ReturnType>(EngineHost.AskAndroid(this, methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { EngineHost.AskAndroid(this, methodName, args); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Convert<ReturnType>(EngineHost.AskAndroid(this, methodName, args)); }
        public FieldType Get<FieldType>(string fieldName) { return Convert<FieldType>(EngineHost.AskAndroid(this, fieldName, new object[0])); }
        public void Set<FieldType>(string fieldName, FieldType val) { EngineHost.AskAndroid(this, fieldName + "=", new object[] { val }); }
        public FieldType GetStatic<FieldType>(string fieldName) { return Convert<FieldType>(EngineHost.AskAndroid(this, fieldName, new object[0])); }
        public void Dispose() { }

        static T Convert<T>(object answer)
        {
            if (answer == null) return default(T);
            if (answer is T t) return t;
            return (T)System.Convert.ChangeType(answer, typeof(T));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { EngineHost.RecordAndroid(className, "<class>", new object[0]); }
    }

    public sealed class Ping
    {
        /// <summary>-1: the stand-in sends no packets.</summary>
        public int time { get { return -1; } }
    }

    public static partial class EngineHost
    {
        static readonly Dictionary<string, Func<object[], object>> s_AndroidAnswers = new Dictionary<string, Func<object[], object>>();
        /// <summary>Every call made to the Java bridge, as "class.member(arg, ...)" (constructors as &lt;init&gt;, field sets as "field=").</summary>
        public static readonly List<string> androidCalls = new List<string>();

        /// <summary>What a Java member returns: answer(args) for className.member (a field name for Get/GetStatic).</summary>
        public static void SetAndroidAnswer(string className, string member, Func<object[], object> answer)
        {
            lock (s_AndroidAnswers) s_AndroidAnswers[className + "." + member] = answer;
        }
        internal static void RecordAndroid(string className, string member, object[] args)
        {
            string call = className + "." + member + "(" + string.Join(", ", args ?? new object[0]) + ")";
            lock (androidCalls) androidCalls.Add(call);
            Debug.Log("[Android stand-in] " + call);
        }
        internal static object AskAndroid(AndroidJavaObject target, string member, object[] args)
        {
            RecordAndroid(target.className, member, args);
            Func<object[], object> answer;
            lock (s_AndroidAnswers) s_AndroidAnswers.TryGetValue(target.className + "." + member, out answer);
            return answer?.Invoke(args);
        }
    }
}
