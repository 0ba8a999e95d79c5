using UnityEngine;

[ExecuteInEditMode]
public class ExecuteInEdit : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Each child after the first goes 10 units left of the previous one, with y and z set to
        // 0. For example, child 0 at x=5 puts child 2 at x=-15.
        for (int i = 1; i < transform.childCount; i++)
        {
            transform.GetChild(i).position = new Vector3(transform.GetChild(i - 1).position.x - 10, 0, 0);
            transform.GetChild(i).name = "Obstacle" + i.ToString();
        }
	}
}
