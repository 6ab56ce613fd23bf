/*
 * Bridges game code to Android ad functions through static calls on the Unity player Java class,
 * passing each ad type as its integer value plus a string argument. A lazily created singleton
 * survives scene loads and holds one registered callback. The failure paths of ShowAds and the
 * string-based completion and rejection notices all report through OnAdsResult to that callback.
 * On Start a coroutine shows an interstitial every five minutes, and Update shows one when Escape
 * is pressed before notifying native code.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class MyAdsManager : MonoBehaviour
    {
        public static MyAdsManager Instance
        {
            get
            {
                // Created on first access and kept across scene loads by DontDestroyOnLoad, so
                // later scenes reuse the same component and its callback.
                if (null == instance)
                {
                    var manager = new GameObject("MyAdsManager");
                    DontDestroyOnLoad(manager);
                    instance = manager.AddComponent<MyAdsManager>();
                }
                return instance;
            }
        }

        /// <summary>
        /// Replaces any earlier callback, since only one listener is held; passing null sends later
        /// results only to the log.
        /// </summary>
        public void SetCallback(System.Action<eMyAdsTypes, bool> val) { callback = val; }

        public void ShowAds(eMyAdsTypes adsType, string arg)
        {
            try
            {
                Debug.Log("####################ShowAds, adsType: " + adsType + ", " + arg);

                // When no ad is ready, a load is requested for a later try and the caller gets an
                // immediate false result instead of waiting.
                if (!IsAdsAvailable(adsType, arg)) {
                    RequestAds(adsType, arg);
                    OnAdsResult(adsType, false);
                    return;
                }

                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                    jc.CallStatic("showAds", (int)adsType, arg);
                }
            } catch(System.Exception ex) { Debug.Log("##: " + ex.Message + ", " + ex.StackTrace); OnAdsResult(adsType, false); }
        }

        public void HideAds(eMyAdsTypes adsType)
        {
            Debug.Log("####################HideAds, adsType: " + adsType);

            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                    jc.CallStatic("hideAds", (int)adsType);
                }
            } catch(System.Exception ex) { Debug.Log("##: " + ex.Message + ", " + ex.StackTrace); Debug.Log("#No hideAds"); }
        }

        public bool IsAdsAvailable(eMyAdsTypes adsType, string arg)
        {
            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                    // Any exception from the Java call is logged and read as unavailable, which
                    // also makes ShowAds request an ad and report false.
                    return jc.CallStatic<bool>("isAdsAvailable", (int)adsType, arg);
                }
            } catch(System.Exception ex) { Debug.Log("##: " + ex.Message + ", " + ex.StackTrace); return false; }
        }

        public bool RequestAds(eMyAdsTypes adsType, string arg)
        {
            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                    return jc.CallStatic<bool>("requestAds", (int)adsType, arg);
                }
            } catch(System.Exception ex) { Debug.Log("##: " + ex.Message + ", " + ex.StackTrace); return false; }
        }

        public void OnAdsCompleted(string adsType)
        {
            int type = -1;
            // The type arrives as a decimal string, so "3" becomes type 3; text that fails to
            // parse is dropped without any callback.
            if (!int.TryParse(adsType, out type))
                return;

            OnAdsResult((eMyAdsTypes)type, true);
        }

        public void OnAdsRejected(string adsType)
        {
            int type = -1;
            if (!int.TryParse(adsType, out type))
                return;

            OnAdsResult((eMyAdsTypes)type, false);
        }

        public void OnAdsResult(eMyAdsTypes adsType, bool result)
        {
            if (null != callback)
                callback(adsType, result);
            else
                Debug.Log("##RegisterCallback");
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("####################OnReturnButtonClicked");

                // This runs before the native return handler, so an unavailable ad's false result
                // reaches the callback first.
                ShowAds(eMyAdsTypes.INTERSTITIAL, "intervalexitgame");

                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                    jc.CallStatic("onReturnButtonClicked");
                }
            }
        }

        IEnumerator IntervalAds()
        {
            while (true)
            {
                // 60 * 5 is 300 seconds; the loop has no exit, so the timer keeps firing until
                // this object is destroyed.
                yield return new WaitForSeconds(60 * 5);
                ShowAds(eMyAdsTypes.INTERSTITIAL, "randomsplash");
            }

        }

        private void Start()
        {
            // The coroutine is started by name, so StopCoroutine with the same string can end it.
            StartCoroutine("IntervalAds");   
        }

        public void AndroidCallVideo()
        {
            ShowAds(eMyAdsTypes.VIDEO, "video");
        }
    }
}
