using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps the music object alive across scene loads, so playback continues through scene
		// changes.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
