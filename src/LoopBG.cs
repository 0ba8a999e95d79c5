/*
 * Leapfrogs two backgrounds as this object climbs: once it is 10 or more units above the lower
 * one, that one jumps up 20 and the other becomes the lower one.
 */
using UnityEngine;

public class LoopBG : MonoBehaviour {

    public GameObject BG1;
    public GameObject BG2;
    public GameObject downBG;
	// Use this for initialization
	void Start () {
        downBG = BG1;
	}
	
	// Update is called once per frame
	void Update () {
        if ((this.transform.position.y-downBG.transform.position.y)>=10)
        {
            downBG.transform.position += Vector3.up * 20;
            if (downBG == BG1)
            {
                downBG = BG2;
            }
            else
            {
                downBG = BG1;
            }
        }
	}
}
