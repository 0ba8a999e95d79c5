using UnityEngine;

namespace ColorTrouble
{
    /// <summary>
    /// One in GameScene. Joins the player to the level chosen in the list and records the progress
    /// that the trouble list reads.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;

        public bool LevelComplete;
        public bool gameOver;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            // Named after its colour, so the player passes obstacles of that colour.
            PlayerMovement player = FindObjectOfType<PlayerMovement>();
            player.gameObject.name = LevelParam.instance.playerColor.ToString();
            player.GetComponent<TroublePlayer>().ChangePlayerColor(LevelParam.instance.playerColor);
            player.LevelComplete = OnLevelComplete;
            player.LevelLose = OnLevelLose;
        }

        /// <summary>
        /// Marks the level complete and opens the next one, unless a later one is already open.
        /// </summary>
        void OnLevelComplete(GameObject finish)
        {
            LevelComplete = true;
            int level = LevelParam.instance.levelIndex;
            PlayerPrefs.SetInt("COLORTROUBLE_COMPLETE" + level, 1);
            if (PlayerPrefs.GetInt("COLORTROUBLE_NEWESTLEVEL", 1) <= level)
            {
                PlayerPrefs.SetInt("COLORTROUBLE_NEWESTLEVEL", level + 1);
            }
        }

        void OnLevelLose()
        {
            gameOver = true;
        }
    }
}
