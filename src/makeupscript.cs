/*
 * Drives an accessory screen. Awake shows one of two characters based on static flags in
 * selectionscript. Start clears the saved "load" int, hides the second child, zeroes GameManager's
 * c_lips and launches the text and blinking coroutines. Public grid methods set one accessory
 * renderer's sprite by index and play click, particle and completion feedback, while button_work
 * slides one of six grids into view and pushes the rest aside. final_butns_work ends the screen by
 * setting bLoader, setting LoadingScene.SceneNumber to 0 and loading "LoadingScene".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class makeupscript : MonoBehaviour {

	/// <summary>
	/// The grid methods index straight into these arrays, so a caller's index must lie within the
	/// matching array or the assignment throws.
	/// </summary>
	public Sprite[] lens, nckls, ering, crwn, hair;

	public GameObject[] l_btn;
	/// <summary>
	/// Each renderer pairs with one sprite array: lns with lens, nckles with nckls, e_ring with
	/// ering, crown with crwn, and ghair with hair.
	/// </summary>
	public GameObject lns, nckles, e_ring, crown, ghair;
	public GameObject chr1, chr2, txt, closed;
	public ParticleSystem final_p, b_prt1, b_prt2, cmplt;
	public AudioSource cmp, scmp, nclk, clk, t_sound;
	/// <summary>
	/// If both flags are set, ch2 wins because it is checked last; if neither is set, both
	/// characters keep their scene state.
	/// </summary>
	public void Awake () {

		if (selectionscript.ch1) {
			chr1.SetActive (true);
			chr2.SetActive (false);
		}
		if (selectionscript.ch2) {
			chr2.SetActive (true);
			chr1.SetActive (false);
		}
	}
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("load", 0);
		// This object needs at least two children, or GetChild(1) throws.
		gameObject.transform.GetChild (1).gameObject.SetActive (false);

		GameManager.Instance.c_lips = 0;
		// Both coroutines are started by name, run alongside each other, and can be stopped with
		// the same string.
		StartCoroutine ("text_work");
		StartCoroutine ("eyes_work");

	}

	void Update () {
		

	}

	public void lens_grid_work(int i)
	{
		clk.Play ();
		// Unlike the necklace, earring and crown methods, this does not activate its target, so
		// lns must already be active for the change to show; hair_grid_work treats ghair the same
		// way.
		lns.GetComponent<SpriteRenderer> ().sprite = lens [i];
		cmplt.Play ();
		cmp.Play ();

	}

	public void neckles_grid_work(int n)
	{
		clk.Play ();
		nckles.SetActive (true);
		nckles.GetComponent<SpriteRenderer> ().sprite = nckls [n];
		cmplt.Play ();
		cmp.Play ();

	}

	public void earring_grid_work(int n)
	{
		clk.Play ();

		e_ring.SetActive (true);
		e_ring.GetComponent<SpriteRenderer> ().sprite = ering [n];
		cmplt.Play ();
		cmp.Play ();
	}

	public void crown_grid_work(int c)
	{
		clk.Play ();
		crown.SetActive (true);
		crown.GetComponent<SpriteRenderer> ().sprite = crwn [c];
		cmplt.Play ();
		cmp.Play ();

	}
	public void hair_grid_work(int c)
	{
		clk.Play ();
		ghair.GetComponent<SpriteRenderer> ().sprite = hair [c];
		cmplt.Play ();
		cmp.Play ();

	}

	/// <summary>
	/// Slides the chosen grid to x 2.44 and the other five to x 8 over one second at y -0.56: 1 is
	/// l_grid, 2 lip_grid, 3 n_grid, 4 h_grid, 5 e_grid and 6 c_grid. Any other value moves nothing
	/// but still plays the feedback. GameObject.Find only sees active objects, so an inactive grid
	/// is not found.
	/// </summary>
	public void button_work(int bt)
	{
		clk.Play ();
		if (bt == 1) {
			iTween.MoveTo (	GameObject.Find ("l_grid"),	iTween.Hash ("x", 2.44f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("lip_grid"), iTween.Hash ("x", 8f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("n_grid"), iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("e_grid"), iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("h_grid"), iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("c_grid"), iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
        }
		if (bt == 2) {
			iTween.MoveTo (	GameObject.Find ("lip_grid"), iTween.Hash ("x", 2.44f, "y",-0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("l_grid"),	iTween.Hash ("x", 8f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("n_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("e_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("h_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("c_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
		}
		if (bt == 3) {
			iTween.MoveTo (	GameObject.Find ("n_grid"),	iTween.Hash ("x", 2.44f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("lip_grid"), iTween.Hash ("x", 8f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("l_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("e_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("h_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("c_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
		}
		if (bt == 4) {
			iTween.MoveTo (	GameObject.Find ("h_grid"),	iTween.Hash ("x", 2.44f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("lip_grid"), iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("n_grid"), iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("e_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("l_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("c_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
		}
		if (bt == 5) {
			iTween.MoveTo (	GameObject.Find ("e_grid"),	iTween.Hash ("x", 2.44f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("lip_grid"), iTween.Hash ("x", 8f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("n_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("l_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("h_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("c_grid"),	iTween.Hash ("x", 8f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
		}
		if (bt==6) {
			iTween.MoveTo (	GameObject.Find ("c_grid"), iTween.Hash ("x", 2.44f, "y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("lip_grid"), iTween.Hash ("x", 8f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("l_grid"),	iTween.Hash ("x", 8f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("e_grid"),	iTween.Hash ("x", 8f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("h_grid"),	iTween.Hash ("x", 8f,"y", -0.56f, "easetype", iTween.EaseType.linear,"time",1f));
			iTween.MoveTo (	GameObject.Find ("n_grid"),	iTween.Hash ("x", 8f, "y",-0.56f, "easetype", iTween.EaseType.linear,"time",1f));
		}
		cmplt.Play ();
		cmp.Play ();
	}

	/// <summary>
	/// The click and burst play first, the final particles and sound 0.3 s later, and the scene
	/// hand-off 2 s after that, 2.3 s in all.
	/// </summary>
	IEnumerator final_butns_work()
	{
		clk.Play ();
		b_prt1.Play ();
		yield return new WaitForSeconds (0.3f);
		final_p.Play ();
		scmp.Play ();
		yield return new WaitForSeconds (2f);
		GameManager.Instance.bLoader = true;
		LoadingScene.SceneNumber=0;
		SceneManager.LoadScene("LoadingScene");
	}

	/// <summary>
	/// The text grows to (1, 1.5, 1) from 0.1 s to 2.1 s and starts shrinking at 3.1 s, so it holds
	/// full size for about 1 s before collapsing to zero in 0.3 s.
	/// </summary>
	IEnumerator text_work()
	{
		t_sound.Play ();
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (	txt, iTween.Hash ("scale", new Vector3 (1, 1.5f, 1), "easetype", iTween.EaseType.linear,"time",2f));
		yield return new WaitForSeconds (3f);
		iTween.ScaleTo (	txt, iTween.Hash ("scale", new Vector3 (0, 0, 0) ,"time",0.3f));


    }

	/// <summary>
	/// Each pass keeps the eyes open 0.1 s, closed 0.5 s and open 0.5 s, then starts a fresh copy
	/// of itself, so the blink repeats every 1.1 s while this component runs.
	/// </summary>
	IEnumerator eyes_work()
	{

		yield return new WaitForSeconds (0.1f);
		closed.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		closed.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine ("eyes_work");
	}
	
}
