// Stand-in for the Unity engine, not Unity's code: the host's side, which the engine's player does
// and no script calls. It runs frames, builds scenes through a hook and plays a user's clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Called by SceneManager.LoadScene with the scene's name, to build its objects.
        /// </summary>
        public static Action<string> buildScene = name => { };
        public static string sceneName;

        /// <summary>
        /// One frame: Start for new scripts, FixedUpdate, 2D contacts, Update, LateUpdate. Outside
        /// play only ExecuteInEditMode scripts run.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            Send("Start");
            Send("FixedUpdate");
            Contacts();
            Send("Update");
            Send("LateUpdate");
            Input.keysDown.Clear();
        }

        /// <summary>
        /// A tap on a button: it is selected and its listeners run, unless it is not interactable.
        /// </summary>
        public static void Click(Button button)
        {
            if (!button.interactable)
                return;
            EventSystem.current.currentSelectedGameObject = button.gameObject;
            button.onClick.Invoke();
        }

        /// <summary>
        /// Drops every object and the saved ints, and sets input and flags back.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in Object.scene.ToList())
                Object.Destroy(gameObject);
            PlayerPrefs.DeleteAll();
            Input.keysDown.Clear();
            Input.touches = new Touch[0];
            Input.mouseButtons = new bool[3];
            Application.isEditor = false;
            Application.isPlaying = true;
            Time.timeSinceLevelLoad = 0;
            touching.Clear();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Object.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!behaviour.isActiveAndEnabled || (!Application.isPlaying && !behaviour.GetType().IsDefined(typeof(ExecuteInEditMode), true)))
                    continue;
                if (message == "Start" ? behaviour.started : !behaviour.started)
                    continue;
                behaviour.started = true;
                behaviour.Send(message);
            }
        }

        /// <summary>
        /// Two colliders whose boxes begin to overlap, one of them with a Rigidbody2D: both get
        /// OnTriggerEnter2D when either is a trigger, else OnCollisionEnter2D.
        /// </summary>
        static void Contacts()
        {
            List<Collider2D> colliders = Object.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!a || !b || a.gameObject == b.gameObject || !a.GetComponent<Rigidbody2D>() && !b.GetComponent<Rigidbody2D>() || !a.Overlaps(b))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
                    a.SendMessage(message, trigger ? b : new Collision2D { collider = b });
                    b.SendMessage(message, trigger ? a : new Collision2D { collider = a });
                }
            }
            touching = now;
        }
    }
}
