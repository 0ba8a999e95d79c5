/*
 * Unlocks level-select buttons from saved progress each time the list is enabled: a child button
 * is interactable, with its first child shown, if its level is marked complete or it is the newest
 * level reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInit : MonoBehaviour {

    // Use this for initialization
    void OnEnable () {
        Transform LevelList = this.transform;
        // Setting this flag means the first button is always unlocked.
        PlayerPrefs.SetInt("LevelComplete0",1);

        int maxlevel = PlayerPrefs.GetInt("NEWESTLEVEL", 1);

        Debug.Log("maxxx:"+ maxlevel);

		for (int i = 0; i < LevelList.childCount; i++)
        {
            if (PlayerPrefs.GetInt("LevelComplete" + i) > 0)
            {
                LevelList.GetChild(i).GetComponent<Button>().interactable = true;
                LevelList.GetChild(i).GetChild(0).gameObject.SetActive(true);
            }
            else if ((i+1) == maxlevel)
            {
                LevelList.GetChild(i).GetComponent<Button>().interactable = true;
                LevelList.GetChild(i).GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                LevelList.GetChild(i).GetComponent<Button>().interactable = false;
                LevelList.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
