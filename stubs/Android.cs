// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject): no device here. It
// keeps an intent's action, type and extras, and prints the intent when the activity starts it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        string action, mimeType;
        readonly object value;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            value = args.FirstOrDefault();
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer") return (T)(object)new AndroidJavaObject("android.app.Activity");
            return (T)(object)(fieldName == "ACTION_SEND" ? "android.intent.action.SEND" : "android.intent.extra." + fieldName.Replace("EXTRA_", ""));
        }

        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject("android.net.Uri", args);

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "setAction") action = (string)args[0];
            else if (methodName == "setType") mimeType = (string)args[0];
            else if (methodName == "putExtra") extras[(string)args[0]] = args[1] is AndroidJavaObject o ? o.value : args[1];
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName != "startActivity" || !(args[0] is AndroidJavaObject intent)) return;
            Debug.Log("Share intent: action=" + intent.action + " type=" + intent.mimeType
                + string.Concat(intent.extras.Select(e => "\n  " + e.Key + "=" + e.Value)));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
