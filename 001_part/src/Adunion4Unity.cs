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
                mInstance.Init();
            }
            return mInstance;
        }
    }

    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    private readonly string AndroidPayClassName = "obey.quiet.PayApi";
    private readonly string AdndroidAdPackageName = "obey.quiet.ShowApi";
    private readonly string AdndroidGameApiPackageName = "com.page.biz.GameApi";
    internal bool isDebug = false;
    internal string debugPayStr = "";

    private bool isShowVideoIcon = false;


    public string curIconName = "";

    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaClass mAndroidPayClass;
    private AndroidJavaObject mActivity;
    private AndroidJavaObject mWindow;
    private AndroidJavaClass mAndroidGameApiClass;
    private void Init()
    {
    }

    private void SetHandleName(string name)
    {     
    }

    public void ShowBanner(string position)
    {
    }
    public void CloseBanner()
    {
    }

    public void FbShare()
    {
    }
    public void SetAdFree()
    {
        Debug.Log("+++ Ads is free now");
        PlayerPrefs.SetInt("IS_ADS_FREE", 1);
    }

    public void ShowFullScreenAd(string type)
    {
    }

    public void ShowVideoAd(string type)
    {
    }

    public void ExitGame()
    {
    }

    public void Pay(int payid)
    {
    }

    public void Pay(int payid, string payStr)
    {     
    }

    public void ShowToast(string s)
    {
    }

    public void Toast(string msg)
    {       
    }

    public void ShowVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
    {
    }
    public void HiddenVideoIcon()
    {
    }

    public bool CheckInVideoIconArea()
    {
        return false;
    }

    /// <summary>
    /// Is video ready to play(Used to video)
    /// </summary>
    public bool IsVideoReadyPlay()
        {
            return false;
        }

    /// <summary>
	/// Close the window.
    /// </summary>
    public void CloseWindow()
    {
        Debug.Log("+++ CloseWindow");
        if (null == mAndroidGameApiClass) mAndroidGameApiClass = new AndroidJavaClass(AdndroidGameApiPackageName);
        if (null != mAndroidGameApiClass) mAndroidGameApiClass.CallStatic("removePage");
    }

    public Adunion4Unity()
    {
    }
}
