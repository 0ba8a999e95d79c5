using UnityEngine;
using UnityEngine.UI;

public class LevelShow : MonoBehaviour {

    public Text level;
	// Use this for initialization
	void OnEnable () {
        level = GetComponent<Text>();
        // Defaults to 1 when unset and is re-read on every enable.
        int currentlevel = PlayerPrefs.GetInt("CURRENTLEVEL", 1);
        level.text = "LEVEL " + currentlevel.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
