/*
 * Waits for the player to come near, then eases this object toward a fixed point at its starting
 * height.
 */
using UnityEngine;

namespace ColorTrouble
{
    public class LerpMovement : MonoBehaviour
    {
        Vector3 targetPos;
        Transform player;
        public float distance;

        bool startMove;
        public float speed;
        void Start()
        {
            targetPos = new Vector3(-0.1f, this.transform.position.y, 0f);
            player = FindObjectOfType<PlayerMovement>().transform;
            startMove = false;
        }

        // Update is called once per frame
        void Update()
        {
            // Starts once the player is less than distance below the target height, or anywhere
            // above it; the flag never resets.
            if (targetPos.y - player.position.y < distance && startMove == false)
            {
                startMove = true;
            }

            if (startMove == true)
            {
                // Each frame covers deltaTime*speed of the remaining gap, e.g. 0.02*5 = 10%, so
                // the object slows as it nears the target.
                this.transform.position = Vector3.Lerp(transform.position, targetPos, Time.deltaTime * speed);
            }
        }
    }
}
