// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject): answers as
// on a machine that is not Android, with empty values (an empty string, a new empty object).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject() { }
        public AndroidJavaObject(string className, params object[] args) { }
        static T Empty<T>() => typeof(T) == typeof(string) ? (T)(object)"" : typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default;
        public void Call(string method, params object[] args) { }
        public T Call<T>(string method, params object[] args) => Empty<T>();
        public void CallStatic(string method, params object[] args) { }
        public T CallStatic<T>(string method, params object[] args) => Empty<T>();
        public T GetStatic<T>(string field) => Empty<T>();
        public T Get<T>(string field) => Empty<T>();
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
