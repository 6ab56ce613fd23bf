/*
 * Drives MyAdsManager and Adunion4Unity through their public calls and checks two things: what
 * reaches the native side, read back from the stub log Native.Calls, and what reaches the game's
 * callbacks. xUnit builds a new test-class object for every test, so each constructor clears the
 * log and sets the state that test starts from, while both managers are shared singletons. Time
 * passes only through Engine.Frame, and key presses come from Input.Press.
 */
using System.Collections.Generic;
using obey.quiet;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Singletons and stand-ins keep state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MyAdsManagerTests
{
    /// <summary>
    /// Each entry is the enum name and the bool from the callback.
    /// </summary>
    readonly List<string> results = new();
    readonly MyAdsManager ads = MyAdsManager.Instance;

    public MyAdsManagerTests()
    {
        // bool prints capitalised, so VIDEO shown gives "VIDEO True".
        ads.SetCallback((type, shown) => results.Add(type + " " + shown));
        Native.Calls.Clear();
    }

    [Fact]
    public void ShowAdsShowsALoadedAdElseRequestsOneAndReportsFalse()
    {
        Assert.True(ads.RequestAds(eMyAdsTypes.VIDEO, "a"));
        ads.ShowAds(eMyAdsTypes.VIDEO, "a");
        Assert.False(ads.IsAdsAvailable(eMyAdsTypes.VIDEO, "b"));
        // Nothing is loaded for "b" here, since the stub show at 261 removed VIDEO from its loaded
        // set; the expected "VIDEO False" and the later true availability mean ShowAds reports
        // false and requests one.
        ads.ShowAds(eMyAdsTypes.VIDEO, "b");
        Assert.True(ads.IsAdsAvailable(eMyAdsTypes.VIDEO, "b"));
        Assert.Equal(new[] { "VIDEO True", "VIDEO False" }, results);
    }

    [Fact]
    public void HideAds() { ads.HideAds(eMyAdsTypes.BANNER); Assert.Equal(new[] { "hideAds 0" }, Native.Calls); }

    [Fact]
    public void NativeResultsReachTheCallbackButNotANumberIsDropped()
    {
        // "1" is INTERSTITIAL and "2" is VIDEO by their place in the enum; completed gives true,
        // rejected false.
        ads.OnAdsCompleted("1");
        ads.OnAdsRejected("2");
        ads.OnAdsCompleted("one");
        Assert.Equal(new[] { "INTERSTITIAL True", "VIDEO False" }, results);
        ads.SetCallback(null);
        ads.OnAdsCompleted("1"); // only logged
    }

    [Fact]
    public void EscapeShowsTheExitAdThenTellsTheNativeSide()
    {
        // The press holds only for the next frame, which runs the manager's Update.
        Input.Press(KeyCode.Escape);
        Engine.Frame(1);
        Assert.Contains("isAdsAvailable 1 intervalexitgame", Native.Calls);
        Assert.Equal("onReturnButtonClicked", Native.Calls[^1]);
    }

    [Fact]
    public void IntervalAdEveryFiveMinutesNotAtLaunch()
    {
        // The engine clock is static and keeps running across tests, so timing is taken from this
        // first frame; 299 more seconds bring no result and the 300th brings the check.
        Engine.Frame(300);
        results.Clear();
        Engine.Frame(299);
        Assert.Empty(results);
        Engine.Frame(1);
        Assert.Contains("isAdsAvailable 1 randomsplash", Native.Calls);
    }

    [Fact]
    public void AndroidCallVideoShowsAVideo()
    {
        // The request marks VIDEO loaded in the stub, so the show succeeds.
        ads.RequestAds(eMyAdsTypes.VIDEO, "video");
        ads.AndroidCallVideo();
        Assert.Equal(new[] { "VIDEO True" }, results);
    }
}

public class Adunion4UnityTests
{
    readonly Adunion4Unity sdk = Adunion4Unity.Instance;

    public Adunion4UnityTests()
    {
        // PlayerPrefs lasts the whole run, and AdFreeShowsVideoAlone sets the flag.
        PlayerPrefs.SetInt("IS_ADS_FREE", 0);
        Native.Calls.Clear();
    }

    /// <summary>
    /// Compares the whole log, in order.
    /// </summary>
    void Sent(params string[] calls) => Assert.Equal(calls, Native.Calls);

    [Fact]
    public void Banner() { sdk.ShowBanner("top"); sdk.CloseBanner(); Sent("showBanner top", "closeBanner"); }

    [Fact]
    public void FullScreenAd() { sdk.ShowFullScreenAd("pause"); Sent("showFullScreenAd pause"); }

    [Fact]
    public void AdFreeShowsVideoAlone()
    {
        sdk.SetAdFree();
        sdk.ShowBanner("top");
        sdk.ShowFullScreenAd("pause");
        sdk.ShowVideoAd("coins");
        // Video comes first, so banner and full-screen made no native call.
        Assert.Equal("showVideoAd coins", Native.Calls[0]);
    }

    [Fact]
    public void CompletedVideoReachesTheCallback()
    {
        int rewards = 0;
        AdVedioCallBack.Instance.SetCallback(() => rewards++);
        // The stub answers ready once any handle name has been set.
        Assert.True(sdk.IsVideoReadyPlay());
        // The stub sends OnVideoCompleted back at once, so the reward counts before this returns.
        sdk.ShowVideoAd("coins");
        Assert.Equal(1, rewards);
    }

    [Fact]
    public void PayAnswersUnpaid()
    {
        var results = new List<string>();
        AdPayCallback.Instance.SetCallback(results.Add);
        sdk.Pay(7);
        sdk.Pay(8, "gems");
        // The stub pay always answers unpaid.
        Assert.Equal(new[] { "payid 7 failed: not paid", "payid 8 failed: not paid" }, results);
        Assert.Contains("pay 8 gems", Native.Calls);
    }

    [Fact]
    public void Share() { sdk.FbShare(); Sent("fbShare"); }

    [Fact]
    public void ToastUnderBothNames() { sdk.ShowToast("a"); sdk.Toast("b"); Sent("showToast a", "showToast b"); }

    [Fact]
    public void Exit() { sdk.ExitGame(); Sent("exitGame"); }

    [Fact]
    public void VideoIconAnswersTouchesWhileShown()
    {
        ShowApi.touchX = ShowApi.touchY = 15;
        // The icon spans x and y from 10 to 29; Rectangle.Contains leaves out x + width, so a
        // touch at x = 30 misses.
        sdk.ShowVideoIcon("gift", "left", 10, 10, 20, 20, false);
        Assert.True(sdk.CheckInVideoIconArea());
        ShowApi.touchX = 30;
        Assert.False(sdk.CheckInVideoIconArea());
        sdk.HiddenVideoIcon();
        Native.Calls.Clear();
        Assert.False(sdk.CheckInVideoIconArea());
        // The empty log shows the hidden answer came without a native call.
        Sent();
    }

    [Fact]
    public void CloseWindow() { sdk.CloseWindow(); Sent("removePage"); }
}
