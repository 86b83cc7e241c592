// Stand-in for Unity's Android bridge (not Android or Unity code): the Java classes the game asks
// for, as plain objects. The share intent and chooser are printed when started; the licence
// service (NativeLVL) always refuses, answering GetLicenseFail to the object carrying UnityLVL.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        string action, type;
        AndroidJavaObject target;
        string title;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>
        /// Dispose does nothing in this stub; in Unity it releases the Java object reference.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// Only setAction, setType and putExtra are answered, and each returns the object itself.
        /// Any other name throws NotSupportedException, where Unity would call the Java method.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "setAction": action = (string)args[0]; break;
                case "setType": type = (string)args[0]; break;
                case "putExtra": extras[(string)args[0]] = args[1]; break;
                default: throw new NotSupportedException(className + "." + methodName);
            }
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (className != "android.app.Activity" || methodName != "startActivity")
                throw new NotSupportedException(className + "." + methodName);
            var chooser = (AndroidJavaObject)args[0];
            var intent = chooser.target;
            Engine.Print("android startActivity chooser \"" + chooser.title + "\": " + intent.action + " " + intent.type
                + " " + string.Join(" ", intent.extras.Select(e => e.Key + "=" + e.Value)));
        }

        internal static AndroidJavaObject Chooser(AndroidJavaObject intent, string title)
            => new AndroidJavaObject("android.content.Intent") { action = "android.intent.action.CHOOSER", target = intent, title = title };
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            object value = (className + "." + fieldName) switch
            {
                "android.content.Intent.ACTION_SEND" => "android.intent.action.SEND",
                "android.content.Intent.EXTRA_TEXT" => "android.intent.extra.TEXT",
                "com.unity3d.player.UnityPlayer.currentActivity" => new AndroidJavaObject("android.app.Activity"),
                _ => throw new NotSupportedException(className + "." + fieldName)
            };
            return (T)value;
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className == "android.content.Intent" && methodName == "createChooser")
                return (T)(object)Chooser((AndroidJavaObject)args[0], (string)args[1]);
            throw new NotSupportedException(className + "." + methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            if (className != "com.draritix.lvlunity.NativeLVL" || methodName != "doCheck")
                throw new NotSupportedException(className + "." + methodName);
            Engine.Print("android NativeLVL.doCheck: not licensed");
            // The licence service answers through UnitySendMessage to the object that carries UnityLVL.
            var receiver = Engine.Components.FirstOrDefault(c => c.GetType().Name == "UnityLVL");
            receiver?.gameObject.SendMessage("GetLicenseFail", "NOT_LICENSED");
        }
    }
}
