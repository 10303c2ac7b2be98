/*
 * Counts soaped patches. After a 0.1 s delay on each trigger contact between a "hand_tag" object
 * and a "soap_mask", it moves hand aside, raises the mask's alpha by 0.5, fades dirty_hair and two
 * drops, and plays a sound. A mask adds one to GameManager.buble, and its collider turns off, only
 * once it is opaque and drop1 and dirty_hair have faded out. At 60 the step completes once under
 * b_soapLayer: effects play, hand1 slides in and out, button "2" is enabled and pulsed, and 73
 * soap1 objects are reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class soapcollider : MonoBehaviour {
	void Start () {
		Debug.Log ("maskingggg");
	}

	/// <summary>
	/// Because this runs as a coroutine, the tag and alpha checks read the state as it is after the
	/// 0.1 s wait.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		yield return new WaitForSeconds (0.1f);
		if (transform.gameObject.tag == "hand_tag" && col.transform.gameObject.tag == "soap_mask") {
			GameObject.Find ("hand").transform.position = new Vector2 (8f, 2.62f);
			col.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, col.gameObject.GetComponent<SpriteRenderer> ().color.a + 0.5f);
			// From full alpha, dirty_hair needs about 200 contacts at 0.005 each and the drops
			// about 34 at 0.03, so masks start counting only after many touches.
			GameObject.Find ("dirty_hair").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, GameObject.Find ("dirty_hair").GetComponent<SpriteRenderer> ().color.a - 0.005f);
			GameObject.Find ("drop1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, GameObject.Find ("drop1").GetComponent<SpriteRenderer> ().color.a - 0.03f);
			GameObject.Find ("drop2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, GameObject.Find ("drop2").GetComponent<SpriteRenderer> ().color.a - 0.03f);
			GameObject.Find ("drop_s").GetComponent<AudioSource> ().Play ();
			if (col.gameObject.GetComponent<SpriteRenderer> ().color.a >= 1) {
				if (GameObject.Find ("drop1").GetComponent<SpriteRenderer> ().color.a <= 0) {
					if (GameObject.Find ("drop1").GetComponent<SpriteRenderer> ().color.a <= 0) {
						if (GameObject.Find ("dirty_hair").GetComponent<SpriteRenderer> ().color.a <= 0) {
							Debug.Log ("maskingggg11111");
							GameManager.Instance.buble++;
							col.gameObject.GetComponent<BoxCollider> ().enabled = false;
							// The == 60 test fires when the counter steps onto 60, and the flag
							// stops a second run.
							if (GameManager.Instance.buble == 60 && !GameManager.Instance.b_soapLayer) {
								gameObject.GetComponent<BoxCollider> ().enabled = false;
								GameManager.Instance.b_soapLayer = true;
								Debug.Log ("mak");
								Destroy (gameObject.GetComponent<Drag> ());
								GameObject.Find ("drop_s").GetComponent<AudioSource> ().Stop ();
								GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("cmplt 1").GetComponent<AudioSource> ().Play ();
								yield return new WaitForSeconds (1f);
								iTween.MoveTo (GameObject.Find ("hand1"), iTween.Hash ("x", 0.25f, "y", -3.93f, "easetype", iTween.EaseType.linear, "time", 0.4f,"islocal",true));
								yield return new WaitForSeconds (0.7f);
								iTween.MoveTo (GameObject.Find ("hand1"), iTween.Hash ("x", 8f, "y", -3.93f, "easetype", iTween.EaseType.linear, "time", 0.8f));
								yield return new WaitForSeconds (0.5f);
								GameObject.Find ("2").GetComponent<tk2dButton> ().enabled = true;
								iTween.ScaleTo (GameObject.Find ("2"), iTween.Hash ("scale", new Vector3 (0.7f, 0.7f, 1), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
								// Resets soap1 (1) through soap1 (73), the same count as the water
								// threshold, to opaque sprites with enabled non-trigger colliders.
								// Find only sees active objects, so each of them must be active.
								for (int r = 1; r <= 73; r++) {
									GameObject.Find ("soap1 (" + r + ")").GetComponent<BoxCollider> ().enabled = true;
									GameObject.Find ("soap1 (" + r + ")").GetComponent<BoxCollider> ().isTrigger = false;
									GameObject.Find ("soap1 (" + r + ")").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
								}
							}

						}
					}
				}

			}
		}

	}

	void Update () {

	}
}
