// Plain stand-in for Unity's AndroidJavaObject (UnityEngine), the Android bridge: billing answers unpaid.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // What "Pay" answers; only a test sets it (e.g. to "Success").
        public static string PayResult = "Fail";

        // "Pay"(payCode, objectName, method) answers by sending method to the named GameObject with PayResult;
        // other calls do nothing.
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "Pay")
            {
                GameObject.Find((string)args[1]).SendMessage((string)args[2], PayResult);
            }
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject();
        }
    }
}
