/*
 * Keeps the first child hidden until its height is no more than 12 units above the camera, then
 * shows it for good. A child at or below one unit under LevelParam's start position stays hidden,
 * because the component disables itself in Start.
 */
using UnityEngine;
using ColorTrouble;

namespace ColorTrouble
{
public class VisibleControl : MonoBehaviour
{
    private Transform child;
    // Use this for initialization
    void Start()
    {
        child = transform.GetChild(0);
        child.gameObject.SetActive(false);
        if (child.position.y <= (LevelParam.instance.startPos - 1))
        {
            this.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if ((child.position.y - Camera.main.transform.position.y) <= 12)
        {
            child.gameObject.SetActive(true);
        }
    }
}
}
