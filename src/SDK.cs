/*
 * Sends ad requests to the Android activity by method name and routes video results back to Unity
 * listeners. GetInstence creates one SDK GameObject on demand, and Awake and Start point the
 * static sdk at the live component. ShowAD and ShowADVideo first refresh the activity through
 * GetSdk, then JavaCall calls the Java method named after the ADType value. ShowADVideo registers
 * reward and no-reward listeners, and ADCallBackCS fires one of them for "1" or "0", then clears
 * both.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SDK : MonoBehaviour
{
    static AndroidJavaClass unityClass;
    public static AndroidJavaObject currActivity;
    public static bool IsPause;
    public UnityEvent GetReward;
    public UnityEvent NoReward;
    public static SDK sdk;
    /// <summary>
    /// AddComponent runs Awake, which already sets sdk; the events are then replaced with fresh
    /// ones and the activity is looked up.
    /// </summary>
    public static SDK GetInstence()
    {
        if (sdk == null)
        {
            sdk = new GameObject("SDK").AddComponent<SDK>();
            sdk.GetReward = new UnityEvent();
            sdk.NoReward = new UnityEvent();
            GetSdk();
        }
        return sdk;
    }
    void Awake()
    {
        sdk = this;
    }


    // Use this for initialization
    void Start()
    {
        sdk = this;
    }

    /// <summary>
    /// Only Android looks up the activity; a failure is just logged, and currActivity keeps its
    /// earlier value, null on first use.
    /// </summary>
    public static void GetSdk()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                //获取实例化对像
                currActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }

               
        }
    }

    static void JavaCall(string name)
    {
        switch (Application.platform)
        {
            // In the Windows editor only a video request gets an answer, an immediate reward "1";
            // other ad types do nothing.
            case RuntimePlatform.WindowsEditor:
                  {
                if (name == ADType.AD_Video.ToString())
                {
                     GetInstence().ADCallBackCS("1");
                     break;
                }
                    }; break;

            case RuntimePlatform.Android:
                {
                    try

                    {
                        // Needs currActivity from GetSdk; a failed video request answers as no reward.
                        currActivity.Call(name, new object[] { });
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log(e);
                        if (name == ADType.AD_Video.ToString())
                        {
                            GetInstence().ADCallBackCS("0");
                        }
                    }
                }
                break;
        }
          }

    public static void ShowAD(ADType ad)
    {
        Debug.Log("广告名称：  " + ad.ToString());
        GetSdk();
        JavaCall(ad.ToString());
    }

    /// <summary>
    /// Listeners are added before JavaCall so that an immediate editor callback already finds them.
    /// </summary>
    public void ShowADVideo(UnityAction RewardAction, UnityAction NoRewardAction)
    {
        Debug.Log("广告名称：  " + "视频");
        GetSdk();
        try
        {
            GetReward.AddListener(RewardAction);
            NoReward.AddListener(NoRewardAction);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
            JavaCall(ADType.AD_Video.ToString());
    }

    /// <summary>
    /// 拿回SDK回调 1 奖励激励  0 游戏继续
    /// </summary>
    /// <param name="json"></param>
    public void ADCallBackCS(string json)
    {
            // Any string other than "1" or "0" invokes neither event, yet both lists are still
            // cleared.
            if (json.Equals("1"))
            {
                GetReward.Invoke();
            }
            else if (json.Equals("0"))
            {
                NoReward.Invoke();
                
            }
        // Clearing after each callback means one ShowADVideo pair fires at most once, and a
        // repeated callback finds no listeners.
        NoReward.RemoveAllListeners();
        GetReward.RemoveAllListeners();
    }

}
