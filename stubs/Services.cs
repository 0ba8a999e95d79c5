// Stand-ins for the ad (CommonCode.AdsManager), AppsFlyer and GameAnalytics SDKs: no network and no
// ad is shown; each keeps what it is given.
using System.Collections.Generic;

namespace CommonCode
{
    public class AdsManager
    {
        public static AdsManager instance = new AdsManager();

        public string appId, bannerId;
        public List<string> interstitialIds = new List<string>();
        public List<string> rewardedVideoIds = new List<string>();

        public void init(string appId) => this.appId = appId;
        public void initBanner(string bannerId) => this.bannerId = bannerId;
        public void addInterstitialId(string id) => interstitialIds.Add(id);
        public void addRewardedVideoId(string id) => rewardedVideoIds.Add(id);
    }

    public static class AdsID
    {
        public const string AdmobAppID = "YOUR_ADMOB_APP_ID";
        public const string AdmobBannerID = "YOUR_ADMOB_BANNER_ID";
        public const string AdmobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
        public const string AdmobRewardVideoID = "YOUR_ADMOB_REWARD_VIDEO_ID";
    }
}

public static class AppsFlyer
{
    public static string appsFlyerKey, appID, callbackObject;

    public static void setAppsFlyerKey(string key) => appsFlyerKey = key;
    public static void setAppID(string id) => appID = id;

    public static void init(string key, string callbackObjectName)
    {
        appsFlyerKey = key;
        callbackObject = callbackObjectName;
    }
}

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static int initializeCount;

        public static void Initialize() => initializeCount++;
    }
}
