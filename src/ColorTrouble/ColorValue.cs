using UnityEngine;

namespace ColorTrouble
{
    /// <summary>
    /// The palette; SnakeIndexCallback keeps a local copy of the same values.
    /// </summary>
    public static class ColorValue
    {
        public static Color blue = new Color(0.2784314f, 0.5254902f, 1f);
        public static Color green = new Color(0.2784314f, 1f, 0.29803923f);
        public static Color yellow = new Color(1f, 0.98039216f, 0.278431386f);
        public static Color red = new Color(1f, 0.2784314f, 0.3137255f);
    }
}
