// Stand-in for the Android side of the engine (AndroidJavaObject, AndroidJavaClass,
// AndroidJavaRunnable). The device is not rebuilt: the only Java class the game uses,
// com.syderix.SysMessageBox.SysMessageBox, shows its box as a log line and keeps it open until
// Host.Answer sends the reply to the game object it names, as UnitySendMessage does.
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        const string MessageBox = "com.syderix.SysMessageBox.SysMessageBox";
        static object[] openBox;
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread")
            {
                ((AndroidJavaRunnable)args[0])();
            }
            else if (className == MessageBox && methodName == "Show")
            {
                // classId, messageId, title, message, buttons as a JSON array
                openBox = args;
                Debug.Log(string.Format("[message box] {0} {1} {2}", args[2], args[3], args[4]));
            }
        }

        public void Dispose()
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        internal static bool Answer(string buttonId)
        {
            object[] box = openBox;
            openBox = null;
            if (box == null || buttonId == null) return false;
            GameObject receiver = GameObject.Find((string)box[0]);
            if (receiver != null)
                receiver.SendMessage("Response", "{\"messageId\":\"" + box[1] + "\",\"buttonId\":\"" + buttonId + "\"}");
            return true;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
