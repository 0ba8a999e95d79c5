using UnityEngine;

namespace ColorTrouble
{
    /// <summary>
    /// On the main camera: rises by cameraSpeed each physics step until the level is complete or
    /// over. The player rises by the same step, so it keeps its place on screen.
    /// </summary>
    public class CameraMovement : MonoBehaviour
    {
        public float cameraSpeed;

        void FixedUpdate()
        {
            if (GameManager.instance.LevelComplete || GameManager.instance.gameOver)
            {
                return;
            }
            transform.position += new Vector3(0, cameraSpeed, 0);
        }
    }
}
