namespace UnityEngine.UI
{
    // The number of each type is what goes to the native side and comes back as text.
    public enum eMyAdsTypes { BANNER, INTERSTITIAL, VIDEO }

    public partial class MyAdsManager
    {
        private static MyAdsManager instance;
        private System.Action<eMyAdsTypes, bool> callback;
    }
}
