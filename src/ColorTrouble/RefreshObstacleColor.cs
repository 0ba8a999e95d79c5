using UnityEngine;

namespace ColorTrouble
{
    public static class RefreshObstacleColor
    {
        /// <summary>
        /// The names of Colors, as ObstacleSetting names obstacles after them.
        /// </summary>
        public enum NewColor
        {
            Blue, Green, Yellow, Red
        }

        public static Color GetNewColor(NewColor color)
        {
            switch (color)
            {
                case NewColor.Green:
                    return ColorValue.green;
                case NewColor.Yellow:
                    return ColorValue.yellow;
                case NewColor.Red:
                    return ColorValue.red;
                default:
                    return ColorValue.blue;
            }
        }
    }
}
