using UnityEngine;

public class splashscript : MonoBehaviour {


	// Use this for initialization
	void Start () {		
		PlayerPrefs.SetInt("load", 0);		
		// Shows the second child and sets bLoader for the loading bar.
		gameObject.transform.GetChild(1).gameObject.SetActive(true);
		GameManager.Instance.bLoader = true;
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
