/*
 * Oscillates the object around its local start position on each axis, using a sine of the time
 * since the level loaded, scaled per axis by Distance and MovementFrequency.
 */
using UnityEngine;

namespace ColorTrouble
{
    public class ObstacleMovement : MonoBehaviour
    {
        public Vector3 Distance;

        public Vector3 MovementFrequency;

        Vector3 Moveposition;

        Vector3 startPosition;

        public bool circular;

        void Start()
        {
            startPosition = transform.localPosition;
        }
        void Update()
        {
            // When circular is set, the x and y offsets are negated, which mirrors the swing; z is
            // not affected.
            if (circular)
            {
                Moveposition.x = startPosition.x - Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.x) * Distance.x;
                Moveposition.y = startPosition.y - Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.y) * Distance.y;
            }
            else
            {
                // E.g. Distance.x 2 and MovementFrequency.x 1 give x = start + 2 at about 1.57 s
                // and start - 2 at about 4.71 s.
                Moveposition.x = startPosition.x + Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.x) * Distance.x;
                Moveposition.y = startPosition.y + Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.y) * Distance.y;
            }
            Moveposition.z = startPosition.z + Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.z) * Distance.z;
            transform.localPosition = new Vector3(Moveposition.x, Moveposition.y, Moveposition.z);
        }
    }

}
