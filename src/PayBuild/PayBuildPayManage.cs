/*
 * Connects in-app payments to the Android activity. A singleton is created on first use and kept
 * across scene loads. It gets the current activity through UnityPlayer, asks it to start a payment
 * and receives the outcome as a string in CallBack. Pay stores one pending handler and the pay
 * index, sends an analytics event, then calls the activity. CallBack later fires and clears that
 * handler, saves player data and sends success or failure events for the stored index. JustInit
 * must have run before Pay, because Pay calls through androidJO.
 */
using UnityEngine;
using System;

namespace PayBuild
{
    public class PayBuildPayManage : MonoBehaviour
    {

        private static PayBuildPayManage instance;

        AndroidJavaClass androidJC;
        AndroidJavaObject androidJO;

        public static PayBuildPayManage Instance
        {
            get
            {
                // An existing component in the loaded scenes is reused as is. A new object is
                // made, kept across loads and initialized only when none exists, so JustInit runs
                // only on that path.
                if (instance == null)
                {
                    instance = FindObjectOfType<PayBuildPayManage>();
                    if (instance == null)
                    {
                        GameObject obj = new GameObject("PayManage");
                        instance = obj.AddComponent<PayBuildPayManage>();
                        GameObject.DontDestroyOnLoad(obj);
                        instance.JustInit();
                    }
                }
                return instance;
            }
        }

        public void JustInit()
        {
            AndroidInit();
        }

        void AndroidInit()
        {
            androidJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            androidJO = androidJC.GetStatic<AndroidJavaObject>("currentActivity");
            androidJO.Call("JustInit");
        }

        /// <summary>
        /// Holds at most one pending handler. Pay and Restore assign it, replacing any earlier one,
        /// and CallBack clears it after one call.
        /// </summary>
        private event PayCallBack payCallBack;

        private int payIndex = 1;
        public delegate void PayCallBack(string result);

        public void Pay(int PayIndex, PayCallBack paycallback)
        {
            payCallBack = paycallback;
            payIndex = PayIndex;
            Debug.Log("Pay " + PayData.Instance.GetPayCode(PayIndex) + " " + PayData.Instance.GetDesc(PayIndex));
            string positionStr = GlobalConst.SceneName == SceneStyle.UIScene ? "关卡外" : "关卡内";
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Pay,
                new string[] { "位置情况",  positionStr + "_Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel(), "购买价格", PayData.Instance.GetCost(payIndex).ToString(), "扣费点名称", PayData.Instance.GetDesc(payIndex) });       
            // Passes this object's name and the method name CallBack so the native side can
            // address its reply to CallBack below.
            androidJO.Call("Pay", PayData.Instance.GetPayCode(PayIndex), gameObject.name, "CallBack");
        }

        public void Restore(int PayIndex, PayCallBack paycallback)
        {
            // Only the handler is replaced. payIndex keeps the value from the last Pay (1 if there
            // was none), and the events in CallBack report that index.
            payCallBack = paycallback;
        }

        void CallBack(string result)
        {
            if (payCallBack != null)
            {
                payCallBack(result);
                payCallBack = null;
            }
            SingletonBase<PlayerData>.Instance.SaveData();
            string positionStr = GlobalConst.SceneName == SceneStyle.UIScene ? "关卡外" : "关卡内";
            // Only a result equal to Success counts as a completed purchase. Any other string goes
            // to the failure event.
            if (result.CompareTo("Success") == 0)
            {
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Pay_Success,
                    new string[] { "位置情况",  positionStr + "_Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel(), "购买价格", PayData.Instance.GetCost(payIndex).ToString(), "扣费点名称", PayData.Instance.GetDesc(payIndex) });
                         
                CollectInfoEvent.PayEvent(PayData.Instance.GetCost(payIndex), 0f, 5);
                if (!SingletonBase<PlayerData>.Instance.GetPayUserState())
                {
                    SingletonBase<PlayerData>.Instance.SetPayUserState(true);
                }
            }
            else
            {
                CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Pay_Fail,
                    new string[] { "位置情况", positionStr + "_Level_" + SingletonBase<PlayerData>.Instance.GetSelectedLevel(), "购买价格", PayData.Instance.GetCost(payIndex).ToString(), "扣费点名称", PayData.Instance.GetDesc(payIndex) });
            }
        }
    }
}
