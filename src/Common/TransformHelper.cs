/*
 * Extension method that finds a descendant by name. It tries a direct Find at each level, then
 * recurses into the children in order, depth first, and returns the first match or null.
 */
using UnityEngine;


namespace Common
{
    public static class TransformHelper
    {
        public static Transform FindChildByName(this Transform currentTF, string childName)
        {
            Transform ret = currentTF.Find(childName);
            if (ret != null)
                return ret;

            for(int i = 0; i < currentTF.childCount; ++i)
            {
                ret = FindChildByName(currentTF.GetChild(i), childName);
                if (ret != null)
                    return ret;
            }

            return null;
        }

    }
}
