// Stand-in for Unity's bridge to the Android device's Java classes (AndroidJavaClass, AndroidJavaObject); there is
// no device here. An object records each call made on it; startActivity logs the intent with all that was set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className) => this.className = className;

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<AndroidJavaObject>(methodName, args);
            if (methodName == "startActivity") Debug.Log("startActivity " + args[0]);
        }

        // a static field: the activity object, or the field's name for a string constant
        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(className + "." + fieldName);

        public override string ToString() => className + " " + string.Join(" ", calls);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
