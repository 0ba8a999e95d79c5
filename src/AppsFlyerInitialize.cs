/*
 * Configures the AppsFlyer SDK in a static constructor, which runs once before the first Init call
 * or new instance.
 */
using UnityEngine;

public class AppsFlyerInitialize : MonoBehaviour
{
    static AppsFlyerInitialize()
    {
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
    }
    // Use this for initialization
    public static void Init ()
    {
    }
}
