/*
 * Wraps static calls on Android Java classes for banners, full-screen and video ads, payment,
 * toasts and a video icon, and is created lazily on first use of Instance. Init gets the current
 * Unity activity, builds the ad and pay class handles, and creates a GameObject carrying both
 * callback components. It passes that object's name to the ad class so Android can send results
 * back to them. Banner and full-screen ads are skipped once the ads-free flag is stored in
 * PlayerPrefs.
 */
using UnityEngine;

public class Adunion4Unity
{
    private static Adunion4Unity mInstance;

    public static Adunion4Unity Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new Adunion4Unity();
                // Init runs before the instance is handed out, so later calls find the Java class
                // handles already set.
                mInstance.Init();
            }
            return mInstance;
        }
    }

    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    private readonly string AndroidPayClassName = "obey.quiet.PayApi";
    private readonly string AndroidAdClassName = "obey.quiet.ShowApi";
    private readonly string AndroidGameApiClassName = "com.page.biz.GameApi";
    /// <summary>
    /// When true, the callback components invoke their handlers immediately on SetCallback instead
    /// of waiting for Android.
    /// </summary>
    internal bool isDebug = false;
    internal string debugPayStr = "";

    /// <summary>
    /// Lets CheckInVideoIconArea return false without calling Java while no icon is shown.
    /// </summary>
    private bool isShowVideoIcon = false;


    public string curIconName = "";

    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaClass mAndroidPayClass;
    private AndroidJavaObject mActivity;
    private AndroidJavaObject mWindow;
    private AndroidJavaClass mAndroidGameApiClass;
    private void Init()
    {
        Debug.Log("+++ Init");
        mActivity = new AndroidJavaClass(UnityPlayerName).GetStatic<AndroidJavaObject>("currentActivity");
        mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);
        mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);
        // The GameObject name is the message target Android must use, and the callbacks' Awake
        // keeps it alive across scene loads.
        GameObject handler = new GameObject("Adunion4Unity");
        handler.AddComponent<AdPayCallback>();
        handler.AddComponent<AdVedioCallBack>();
        SetHandleName(handler.name);
    }

    private void SetHandleName(string name)
    {     
        mAndroidAdClass.CallStatic("setHandleName", name);
    }

    public void ShowBanner(string position)
    {
        // Only a stored value of exactly 1 suppresses the banner, and a missing key reads as 0.
        if (PlayerPrefs.GetInt("IS_ADS_FREE") == 1) return;
        mAndroidAdClass.CallStatic("showBanner", position);
    }
    public void CloseBanner()
    {
        mAndroidAdClass.CallStatic("closeBanner");
    }

    public void FbShare()
    {
        mAndroidAdClass.CallStatic("fbShare");
    }
    public void SetAdFree()
    {
        Debug.Log("+++ Ads is free now");
        // Persisted, so ShowBanner and ShowFullScreenAd stay off in later sessions, while video
        // ads are unaffected.
        PlayerPrefs.SetInt("IS_ADS_FREE", 1);
    }

    public void ShowFullScreenAd(string type)
    {
        if (PlayerPrefs.GetInt("IS_ADS_FREE") == 1) return;
        mAndroidAdClass.CallStatic("showFullScreenAd", type);
    }

    public void ShowVideoAd(string type)
    {
        mAndroidAdClass.CallStatic("showVideoAd", type);
    }

    public void ExitGame()
    {
        mAndroidAdClass.CallStatic("exitGame");
    }

    public void Pay(int payid)
    {
        Pay(payid, "");
    }

    public void Pay(int payid, string payStr)
    {     
        mAndroidPayClass.CallStatic("pay", payid, payStr);
    }

    public void ShowToast(string s)
    {
        mAndroidAdClass.CallStatic("showToast", s);
    }

    public void Toast(string msg)
    {       
        ShowToast(msg);
    }

    public void ShowVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
    {
        isShowVideoIcon = true;
        curIconName = imgName;
        mAndroidAdClass.CallStatic("showVideoIcon", imgName, position, x, y, w, h, animation);
    }
    public void HiddenVideoIcon()
    {
        isShowVideoIcon = false;
        curIconName = "";
        mAndroidAdClass.CallStatic("hiddenVideoIcon");
    }

    public bool CheckInVideoIconArea()
    {
        return isShowVideoIcon && mAndroidAdClass.CallStatic<bool>("checkInVideoIconArea");
    }

    /// <summary>
    /// Is video ready to play(Used to video)
    /// </summary>
    public bool IsVideoReadyPlay()
        {
            return mAndroidAdClass.CallStatic<bool>("isVideoReady");
        }

    /// <summary>
	/// Close the window.
    /// </summary>
    public void CloseWindow()
    {
        Debug.Log("+++ CloseWindow");
        // The game API class is loaded on first use here, not in Init.
        if (null == mAndroidGameApiClass) mAndroidGameApiClass = new AndroidJavaClass(AndroidGameApiClassName);
        if (null != mAndroidGameApiClass) mAndroidGameApiClass.CallStatic("removePage");
    }

    public Adunion4Unity()
    {
    }
}
