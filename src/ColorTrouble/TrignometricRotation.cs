using UnityEngine;

namespace ColorTrouble
{
    /// <summary>
    /// Turns back and forth about z by ±RotationAmount degrees, with period 2π/RotationFrequency.
    /// </summary>
    public class TrignometricRotation : MonoBehaviour
    {
        public float RotationAmount;

        public float RotationFrequency;

        Vector3 startRotation;

        void Start()
        {
            startRotation = transform.localEulerAngles;
        }

        void Update()
        {
            transform.localEulerAngles = new Vector3(startRotation.x, startRotation.y, startRotation.z + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency) * RotationAmount);
        }
    }
}
