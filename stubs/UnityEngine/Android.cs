// Stand-in for the Unity engine's bridge to Android's Java classes: each object records the calls
// made on it as text, and a plain call (such as starting an activity) prints that text as one line.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        string text;

        public AndroidJavaObject(string className, params object[] args)
        {
            text = className;
        }

        public override string ToString()
        {
            return text;
        }

        static string Text(string method, object[] args)
        {
            return "." + method + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")";
        }

        static T As<T>(string text)
        {
            return typeof(T) == typeof(string) ? (T)(object)text : (T)(object)new AndroidJavaObject(text);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            text += Text(methodName, args);
            return typeof(T) == typeof(string) ? (T)(object)text : (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("android " + text + Text(methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            return As<T>(text + "." + fieldName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return As<T>(text + Text(methodName, args));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
