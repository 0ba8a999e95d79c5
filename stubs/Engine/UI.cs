// Stand-in for the Unity engine, not Unity's code: the UI, event, event system and scene-loading
// members that the scripts use.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic { }

    public class Button : Component
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public UnityEvent onClick = new UnityEvent();
    }

    public class GridLayoutGroup : Component
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

        public Constraint constraint;
        public int constraintCount;
        public Vector2 cellSize;
    }

    public static class LayoutUtility
    {
        /// <summary>
        /// Gives the rect's sizeDelta height, while Unity's asks the object's layout components for
        /// their preferred height.
        /// </summary>
        public static float GetPreferredHeight(RectTransform rect) => rect.sizeDelta.y;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;
        public void RemoveAllListeners() => listeners = null;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Drops every object that DontDestroyOnLoad did not keep, then has the host build the scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // Switches scenes inside this call, while Unity's LoadScene completes the switch only
            // in the next frame.
            foreach (GameObject root in Object.scene.Where(g => g.transform.parent == null && !g.kept).ToList())
                Object.Destroy(root);
            Time.timeSinceLevelLoad = 0;
            Host.sceneName = sceneName;
            Host.buildScene(sceneName);
        }
    }
}
