using UnityEngine;

namespace ColorTrouble
{
    /// <summary>
    /// Each axis scales by ±ScaleAmount around its start with period 2π/ScaleFrequency.
    /// </summary>
    public class TrignometricScale : MonoBehaviour
    {
        public Vector3 ScaleAmount;

        public Vector3 ScaleFrequency;

        Vector3 startScale;

        void Start()
        {
            startScale = transform.localScale;
        }

        void Update()
        {
            transform.localScale = new Vector3(
                startScale.x + Mathf.Sin(Time.timeSinceLevelLoad * ScaleFrequency.x) * ScaleAmount.x,
                startScale.y + Mathf.Sin(Time.timeSinceLevelLoad * ScaleFrequency.y) * ScaleAmount.y,
                startScale.z + Mathf.Sin(Time.timeSinceLevelLoad * ScaleFrequency.z) * ScaleAmount.z);
        }
    }
}
