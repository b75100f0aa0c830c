// Stand-in for Unity's JNI bridge (not the real engine, no phone here): every call is written to standard
// output as "[android] class.method(args)" and answers the default value, "" for a string, or a fresh
// AndroidJavaObject named after the method when one is asked for, so chained calls run.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Android
{
}

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Write(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Write(methodName, args);
            return Answer<T>(methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Write(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Write(methodName, args);
            return Answer<T>(methodName);
        }

        public T Get<T>(string fieldName)
        {
            Console.WriteLine("[android] " + m_ClassName + "." + fieldName);
            return Answer<T>(fieldName);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Get<T>(fieldName);
        }

        public override string ToString()
        {
            return m_ClassName;
        }

        // No Java reference is held here, so there is nothing to release.
        public void Dispose()
        {
        }

        private void Write(string methodName, object[] args)
        {
            string list = args == null ? "" : string.Join(", ", args.Select(FormatArg));
            Console.WriteLine("[android] " + m_ClassName + "." + methodName + "(" + list + ")");
        }

        private static string FormatArg(object arg)
        {
            if (arg == null) return "null";
            if (arg is string s) return "\"" + s + "\"";
            if (arg is bool b) return b ? "true" : "false";
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        private static T Answer<T>(string name)
        {
            if (typeof(T) == typeof(string)) return (T)(object)"";
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public class AndroidJavaProxy
    {
        private readonly string m_JavaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            m_JavaInterface = javaInterface;
        }

        public override string ToString()
        {
            return "proxy(" + m_JavaInterface + ")";
        }
    }
}
