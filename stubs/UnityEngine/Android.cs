// Stand-in for the Unity engine's Android bridge, not Unity: the Android side (ads, billing, share,
// rating, photo path) is not rebuilt. Every Call/CallStatic is recorded in Host.AndroidCalls with
// its arguments; Call<T> answers default(T), so every store switch is off and billing is unpaid;
// nothing is called back (a test or the host sends the Android side's answers with SendMessage).
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) => Host.RecordAndroid(methodName, args);
        public T Call<T>(string methodName, params object[] args) { Host.RecordAndroid(methodName, args); return default; }
        public void CallStatic(string methodName, params object[] args) => Host.RecordAndroid(methodName, args);
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static partial class Host
    {
        /// <summary>Every call made to the Android side, as "Method" or "Method(arg, ...)".</summary>
        public static readonly System.Collections.Generic.List<string> AndroidCalls = new System.Collections.Generic.List<string>();
        internal static void RecordAndroid(string method, object[] args)
        {
            var call = args.Length == 0 ? method : method + "(" + string.Join(", ", args.Select(a => a?.ToString())) + ")";
            AndroidCalls.Add(call);
            Log("[android] " + call);
        }
    }
}
