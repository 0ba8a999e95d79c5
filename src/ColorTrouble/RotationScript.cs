using UnityEngine;

namespace ColorTrouble
{
    /// <summary>
    /// Turns round and round (360°) about z, RotationFrequency turns a second.
    /// </summary>
    public class RotationScript : MonoBehaviour
    {
        public float RotationFrequency;

        Vector3 startRotation;

        void Start()
        {
            startRotation = transform.localEulerAngles;
        }

        void Update()
        {
            transform.localEulerAngles = new Vector3(startRotation.x, startRotation.y, startRotation.z + 360f * RotationFrequency * Time.timeSinceLevelLoad);
        }
    }
}
