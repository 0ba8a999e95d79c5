/*
 * Moves the player body each physics step and reports wins and losses through two events. While
 * the pointer is held (mouse in the editor, a moving first touch on a device), the body follows
 * the pointer at the offset captured when the drag began. Otherwise it drifts upward by the
 * camera's speed. A trigger whose name contains Finish raises LevelComplete, and a collision with
 * anything whose name contains neither the player's name nor GameEdge raises LevelLose.
 * GameManager's flags stop all movement once the level ends.
 */
using UnityEngine;

namespace ColorTrouble
{
    public class PlayerMovement : MonoBehaviour
    {
        Rigidbody2D rb;
        Vector2 mousePos;
        Vector2 offset;
        /// <summary>
        /// True during a drag; reset when input stops so the next drag captures a fresh offset.
        /// </summary>
        bool clicked = false;

        public System.Action<GameObject> LevelComplete;
        public System.Action LevelLose;

        private float distanceFromStart;

        void Start()
        {
            rb = GetComponent<Rigidbody2D>();
            offset = transform.position;
            this.distanceFromStart = 0;
        }

        void FixedUpdate()
        {
            if (GameManager.instance.LevelComplete||GameManager.instance.gameOver)
            {
                return;
            }
            this.distanceFromStart = this.distanceFromStart + Camera.main.GetComponent<CameraMovement>().cameraSpeed;
            // On a device, a touch held still is not in the Moved phase, so the player drifts
            // until the finger moves again.
            if (Application.isEditor && Input.GetMouseButton(0) || (!Application.isEditor && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved))
            {
                if (Application.isEditor)
                {
                    mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
                else
                {
                    mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                }
                if (!clicked)
                {
                    // The offset keeps the player's position relative to the pointer, plus one
                    // step of camera travel. For example, player (0,0), pointer (1,2) and speed
                    // 0.1 give offset (-1,-1.9), so a pointer at (2,2) targets (1,0.1).
                    offset = (Vector2)transform.position - mousePos + new Vector2(0, Camera.main.GetComponent<CameraMovement>().cameraSpeed);
                    clicked = true;
                }
                Vector2 finishPos = new Vector2(mousePos.x + offset.x, mousePos.y + offset.y);
                rb.MovePosition(finishPos);

            }
            else
            {
                // Drifts up with the camera so the player keeps pace while not steered.
                rb.MovePosition(transform.position + new Vector3(0, Camera.main.GetComponent<CameraMovement>().cameraSpeed, 0));
                clicked = false;
            }

            //temp win
            if (Input.GetKeyDown(KeyCode.W))
            {
                LevelComplete.Invoke(gameObject);
            }

            //temp lose
            if (Input.GetKeyDown(KeyCode.L))
            {
                LevelLose.Invoke();
            }
        }

        private void OnTriggerEnter2D(Collider2D incoming)
        {
            if (incoming.name.Contains("Finish"))
            {
                //Soundcode
                if (SoundManager._soundManager)
                {
                    SoundManager._soundManager.play("Win");
                }

                // Passes the finish object's first child to listeners, so a finish trigger needs
                // at least one child.
                LevelComplete(incoming.transform.GetChild(0).transform.gameObject);
            }
        }
        private void OnCollisionEnter2D(Collision2D incoming)
        {
            // Colliders whose names contain the player's name, and the level edge, are harmless;
            // every other collision loses the level.
            if (incoming.collider.transform.name.Contains(gameObject.name) || incoming.collider.transform.name.Contains("GameEdge"))
            {

            }
            else
            {
                LevelLose();
            }
        }
    }

}
