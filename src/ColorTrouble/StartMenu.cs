/*
 * Title-screen handler that plays the click sound when a SoundManager exists and then loads
 * MainScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ColorTrouble
{
    public class StartMenu : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        public void GotoMainMenu()
        {
            //Soundcode
            if (SoundManager._soundManager)
            {
                SoundManager._soundManager.play("ui_button");
            }
            SceneManager.LoadScene("MainScene");
        }

    }
}
