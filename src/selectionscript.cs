/*
 * Runs a character-selection screen. Start resets the "load" pref, makes the first character the
 * default pick and starts an intro text animation, which then hands off to an endlessly repeating
 * title wobble. The two character coroutines slide the chosen character to the centre, move the
 * other aside and set the static flags so only one is true. The next coroutine plays effects, then
 * sets up the loading scene with scene number 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class selectionscript : MonoBehaviour {

	public GameObject chr1, chr2, n_btn, b_btn, titl, txt;
	/// <summary>
	/// Static, so the choice outlives this object and any class can read it.
	/// </summary>
	public static bool ch1, ch2;
	public ParticleSystem final_p, btn1, btn2,c_prt;
	public AudioSource clk, scmp,nclk,t_sound;

	void Start()
	{
		PlayerPrefs.SetInt ("load", 0);
		// GetChild throws unless this object has at least two children.
		this.gameObject.transform.GetChild (1).gameObject.SetActive (false);
		StartCoroutine ("text_work");
		// The default pick lets the next button work before any character is tapped.
		ch1 = true;
		ch2 = false;

	}
	void Update()
	{

	}
	IEnumerator title_work()	// title animation.
	{
		yield return new WaitForSeconds(0.1f);
		iTween.RotateTo (titl, iTween.Hash ("z", 22.89f, "easetype", iTween.EaseType.easeInOutBounce,"time",0.3f));
		yield return new WaitForSeconds(0.6f);
		iTween.RotateTo (titl, iTween.Hash ("z", -11.95f, "easetype", iTween.EaseType.easeInOutBounce,"time",0.3f));
		yield return new WaitForSeconds(0.5f);
		// Restarts itself by name, so the wobble repeats every 1.2 s (0.1 + 0.6 + 0.5) for as long
		// as this object runs coroutines.
		StartCoroutine ("title_work");
	}

	IEnumerator chr1_btn()
	{
		clk.Play ();
		btn1.Play ();
		// Moves the other character aside before chr1 tweens to the centre.
		chr2.transform.position = new Vector2 (-6.26f, -0.49f);
		iTween.MoveTo (chr1, iTween.Hash ("x", 0.09f, "y", -0.55f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		nclk.Play ();
		c_prt.Play ();
		iTween.ScaleTo (chr1, iTween.Hash ("scale", new Vector3 (0.9f, 1.1f, 1), "looptype", iTween.LoopType.pingPong, "time", 0.3f));
		iTween.ScaleTo (chr1, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.3f));
		ch1 = true;
		ch2 = false;
		yield return new WaitForSeconds(0.1f);
	}
	IEnumerator chr2_btn()
	{
		clk.Play ();
		btn2.Play ();
		chr1.transform.position = new Vector2 (6f, -0.66f);
		iTween.MoveTo (chr2, iTween.Hash ("x", 0.09f, "y", -0.55f, "easetype", iTween.EaseType.easeInBounce, "time", 0.5f));
		nclk.Play ();
		c_prt.Play ();
		iTween.ScaleTo (chr2, iTween.Hash ("scale", new Vector3 (0.9f, 1.1f, 1), "looptype", iTween.LoopType.pingPong, "time", 0.3f));
		iTween.ScaleTo (chr2, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.3f));
		ch2 = true;
		ch1 = false;
		yield return new WaitForSeconds(0.1f);

	}
	IEnumerator next_buton_work()	//load game scene.
	{
		nclk.Play ();
		yield return new WaitForSeconds (0.3f);
		final_p.Play ();
		scmp.Play ();
		// The scene loads about 2.3 s after the click.
		yield return new WaitForSeconds(2f);
		// Both branches load the same scene; each character button clears the other flag, and the
		// spa and makeup scenes read them to show the picked character.
		if (ch1) {
			GameManager.Instance.bLoader = true;
			LoadingScene.SceneNumber = 3;
			SceneManager.LoadScene ("LoadingScene");
		} else if (ch2) {
			GameManager.Instance.bLoader = true;
			LoadingScene.SceneNumber = 3;
			SceneManager.LoadScene ("LoadingScene");
		}
	}
	IEnumerator text_work()		// text animaion.
	{
		t_sound.Play ();
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo (txt, iTween.Hash ("scale", new Vector3 (1.2f, 2, 1), "easetype", iTween.EaseType.linear, "time", 2f));
		// The 2 s grow plus this 3 s wait holds the text at full size for about 1 s.
		yield return new WaitForSeconds(3f);
		iTween.ScaleTo (txt, iTween.Hash ("scale", new Vector3 (0,0,0), "time", 0.3f));
		yield return new WaitForSeconds(0.5f);
		StartCoroutine ("title_work");
	}
}
