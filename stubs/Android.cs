// Stand-ins for the device's Java classes that the scripts call, by their Java names: the native ad
// bridge, the ad SDK, billing (always unpaid) and GameApi. Each call logs a line.
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Native
{
    public static readonly List<string> Calls = new();

    public static void Log(string args = "", [CallerMemberName] string call = "")
    {
        Calls.Add((call + " " + args).Trim());
        Debug.Log("[native] " + Calls[^1]);
    }
}

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new();
        static readonly HashSet<int> loaded = new();

        public static bool requestAds(int type, string arg) { Native.Log(type + " " + arg); loaded.Add(type); return true; }
        public static bool isAdsAvailable(int type, string arg) { Native.Log(type + " " + arg); return loaded.Contains(type); }
        public static void hideAds(int type) => Native.Log(type + "");
        public static void onReturnButtonClicked() => Native.Log();

        public static void showAds(int type, string arg)
        {
            Native.Log(type + " " + arg);
            loaded.Remove(type);
            UnitySendMessage("MyAdsManager", "OnAdsCompleted", type + "");
        }

        public static void UnitySendMessage(string gameObject, string methodName, string message)
        {
            Native.Log(gameObject + " " + methodName + " " + message);
            // Delivers the message at once, before returning, whereas Unity's UnitySendMessage
            // queues it for the main thread; a name no object has throws here.
            GameObject.Find(gameObject).SendMessage(methodName, message);
        }
    }
}

namespace obey.quiet
{
    using com.unity3d.player;

    public class ShowApi
    {
        internal static string handleName;
        static Rectangle? icon;
        public static int touchX, touchY; // the last touch, set as the device would

        public static void setHandleName(string name) { Native.Log(name); handleName = name; }
        public static void showBanner(string position) => Native.Log(position);
        public static void closeBanner() => Native.Log();
        public static void showFullScreenAd(string type) => Native.Log(type);
        public static bool isVideoReady() { Native.Log(); return handleName != null; }
        public static void fbShare() => Native.Log();
        public static void showToast(string text) => Native.Log(text);
        public static void exitGame() => Native.Log();
        public static void hiddenVideoIcon() { Native.Log(); icon = null; }

        public static void showVideoAd(string type)
        {
            Native.Log(type);
            UnityPlayer.UnitySendMessage(handleName, "OnVideoCompleted", type);
        }

        public static void showVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
        {
            icon = new Rectangle(x, y, w, h);
            Native.Log(imgName + " " + position + " " + icon);
        }

        public static bool checkInVideoIconArea()
        {
            Native.Log(touchX + "," + touchY);
            return icon?.Contains(touchX, touchY) == true;
        }
    }

    public class PayApi
    {
        public static void pay(int payid, string payStr)
        {
            Native.Log(payid + " " + payStr);
            UnityPlayer.UnitySendMessage(ShowApi.handleName, "OnPayResult", "payid " + payid + " failed: not paid");
        }
    }
}

namespace com.page.biz
{
    public class GameApi
    {
        public static void removePage() => Native.Log();
    }
}
