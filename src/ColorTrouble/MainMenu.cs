/*
 * Entry menu that sends the player to one of the two game modes' level menus and starts ads,
 * attribution and analytics once per app run. Both button handlers follow the same steps. They
 * optionally mark levels complete in PlayerPrefs, optionally wipe PlayerPrefs, play the click
 * sound, then load that mode's menu scene. Start calls init only the first time any MainMenu
 * starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CommonCode;
using GameAnalyticsSDK;

namespace ColorTrouble
{
    public class MainMenu : MonoBehaviour
    {
        /// <summary>
        /// Static, so it survives scene loads and stops init from running again when this menu is
        /// reopened.
        /// </summary>
        public static bool GameInitialized = false;

        public bool clearData;
        public int showNumData;

        public void ColorButton()
        {
            // Marks levels 1 through showNumData as complete under the snake-mode key. For
            // example, 3 writes LevelComplete1 to LevelComplete3, which SnakeIndexCallback reads
            // to unlock cells.
            if (showNumData > 0)
            {
                for (int i = 1; i <= showNumData; i++)
                {
                    PlayerPrefs.SetInt("LevelComplete" + i, 1);
                }
            }


            // Runs after the marking above, so with both options set, the marks are wiped as well.
            if (clearData)
            {
                PlayerPrefs.DeleteAll();
            }
            //Soundcode
            if (SoundManager._soundManager)
            {
                SoundManager._soundManager.play("ui_button");
            }
            SceneManager.LoadScene("SnakeColorMenu");
        }

        public void TroubleButton()
        {
            if (showNumData > 0)
            {
                for (int i = 1; i <= showNumData; i++)
                {
                    PlayerPrefs.SetInt("COLORTROUBLE_COMPLETE" + i, 1);
                }
            }


            if (clearData)
            {
                PlayerPrefs.DeleteAll();
            }
            //Soundcode
            if (SoundManager._soundManager)
            {
                SoundManager._soundManager.play("ui_button");
            }
            SceneManager.LoadScene("ColorTroubleMenu");
        }

        private void Start()
        {
            if (!GameInitialized)
            {
                init();
                GameInitialized = true;
            }
            
        }

        void init()
        {
            // The app ID is registered before the banner, interstitial and rewarded IDs are added.
            CommonCode.AdsManager.instance.init(AdsID.AdmobAppID);
            CommonCode.AdsManager.instance.initBanner(AdsID.AdmobBannerID);
            CommonCode.AdsManager.instance.addInterstitialId(AdsID.AdmobInterstitialID);
            CommonCode.AdsManager.instance.addRewardedVideoId(AdsID.AdmobRewardVideoID);
            AppsFlyerInitialize.Init();
            GameAnalytics.Initialize();
        }

    }

}
