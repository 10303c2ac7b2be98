/*
 * Handles particles from a "water"-tagged emitter hitting a "soap_mask" object. Each hit moves
 * hand to (8, 2.62), lowers the mask's alpha by 0.5 and raises w_drop's alpha by 0.5. A faded mask
 * is disabled and counted in GameManager.i_waterLayer, and at 73 the step finishes and enables a
 * pulsing button "3".
 */
using UnityEngine;

public class particlecolider : MonoBehaviour {

	void OnParticleCollision( GameObject col){

		if (transform.gameObject.tag == "water" && col.gameObject.tag == "soap_mask") {
			Debug.Log("working");
			GameObject.Find ("hand").transform.position = new Vector2 (8f, 2.62f);
			col.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, col.gameObject.GetComponent<SpriteRenderer>().color.a - 0.5f);
			GameObject.Find ("w_drop").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, GameObject.Find ("w_drop").GetComponent<SpriteRenderer> ().color.a + 0.5f);
			// Starting from alpha 1, two hits take the mask to 0 (1, then 0.5, then 0), but it
			// counts only once w_drop has also reached full alpha.
			if (col.gameObject.GetComponent<SpriteRenderer> ().color.a <= 0) {
				if (GameObject.Find ("w_drop").GetComponent<SpriteRenderer> ().color.a >= 1) {
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
					col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
					GameManager.Instance.i_waterLayer++;
					// bWater lets the finish run once even though the counter keeps rising past
					// 73.
					if (GameManager.Instance.i_waterLayer >= 73 && !GameManager.Instance.bWater) {
						GameManager.Instance.bWater = true;
						Debug.Log ("Done");
						Destroy (GameObject.Find ("item2").GetComponent<Drag>());
						GameObject.Find ("shower_s").GetComponent<AudioSource> ().Stop ();
						GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("cmplt 1").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("w_drop").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
						iTween.MoveTo (GameObject.Find ("item2"), iTween.Hash ("x", -0.02f, "y", -12.25f, "easetype", iTween.EaseType.linear, "time", 0.4f));
						GameObject.Find ("3").GetComponent<tk2dButton> ().enabled = true;
						iTween.ScaleTo (GameObject.Find ("3"), iTween.Hash ("scale", new Vector3 (0.7f, 0.7f, 1), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
					}
				}
			}
		}

	}
}
