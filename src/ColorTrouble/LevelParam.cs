namespace ColorTrouble
{
    /// <summary>
    /// The level chosen in a list, read by the scene that the list loads. A plain object, so it is
    /// there before any scene and kept across scene loads.
    /// </summary>
    public class LevelParam
    {
        public static LevelParam instance = new LevelParam();

        public enum PlayerType
        {
        }

        public int levelIndex;
        public string levelName;
        public PlayerType playerType;
        public float startPos;
        public bool isContinue;
        public Colors playerColor;
    }
}
