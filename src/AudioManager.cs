using UnityEngine;

/// <summary>
/// Holds only an Inspector reference, StarCol, and has no behaviour.
/// </summary>
public class AudioManager : MonoBehaviour {

    public AudioSource StarCol;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
