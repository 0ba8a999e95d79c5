/*
 * Persistent holder for the level tables, which are loaded once from Resources text assets. Awake
 * keeps the first instance across scene loads and destroys any later copy at once. Start parses
 * the snake and trouble tables and exposes their dictionaries, so these are null until Start has
 * run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
    public class GameDataManager : MonoBehaviour
    {

        public static GameDataManager instance;

        public Dictionary<int, int> snakeLevelData;
        public Dictionary<int, string> troubleLevelColorData;
        /// <summary>
        /// Maps a list position to a level number, as built by ReadTroubleLevelTable.
        /// </summary>
        public Dictionary<int, int> troubleLevelOrderData;

        const string snakePath = "SnakeColor/colorleveldata";
        const string troublePath = "ColorTrouble/colorleveldata";

        void Awake()
        {
            if (instance)
                DestroyImmediate(gameObject);
            else
            {
                DontDestroyOnLoad(gameObject);
                instance = this;
            }
        }

        // Use this for initialization
        void Start()
        {
            ReadSnakeLevelTable snakeTable = new ReadSnakeLevelTable(snakePath);
            ReadTroubleLevelTable troubleTable = new ReadTroubleLevelTable(troublePath);
            snakeLevelData = snakeTable.orderedLevelID;
            troubleLevelColorData = troubleTable.troubleLevelColor;
            troubleLevelOrderData = troubleTable.troubleLevelOrder;
        }
    }
}
