/*
 * Shows an exit popup when Escape is pressed, slides the cont object left and then back, and
 * disables the Play, Rate and More buttons while the popup is up. exit_btns and ExitLinks handle
 * the popup's choices by number. Case 3 of exit_btns undoes the Escape path by hiding the popup
 * and enabling the same three buttons, so both places must name the same objects. The other cases
 * open a link or quit.
 */
using UnityEngine;

public class exit_script : MonoBehaviour {
    public GameObject popup, cont;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
       // GetKeyDown is true only on the frame the key goes down, so holding it adds these tweens
       // once.
       if(Input.GetKeyDown(KeyCode.Escape))
        {
            popup.SetActive(true);
            // The two tweens on cont run one after the other. The first reaches local x -14.19
            // after 2 seconds. The second waits 2.2 seconds, so it starts 0.2 seconds after the
            // first ends, then returns to local x 13.97 over 2 more seconds.
            iTween.MoveTo(cont, iTween.Hash("x", -14.19f, "time", 2,
                "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(cont, iTween.Hash("x", 13.97f, "time", 2,
                "delay", 2.2f, "islocal", true, "easetype", iTween.EaseType.linear));        
            // GameObject.Find only returns active objects, so each named button must exist and be
            // active here. Otherwise GetComponent is called on null and throws.
            GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("Rate").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("More").GetComponent<tk2dButton>().enabled = false;
        }
    }

    void exit_btns(int btn)
    {
        // A value outside 1 to 4 matches no case and does nothing.
        switch (btn)
        {
            case 1: Debug.Log("rate"); Application.OpenURL("https://store.example/apps/details?id=com.example.hairstylesalon"); break;
            // Application.Quit has no effect when running in the editor.
            case 2: Debug.Log("no"); Application.Quit(); break;
            case 3: Debug.Log("nthng");
                // Only the popup and buttons are restored; cont keeps the position its second
                // tween gave it.
                popup.SetActive(false);
                
                GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("Rate").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("More").GetComponent<tk2dButton>().enabled = true;
                break;
            case 4: Debug.Log("more"); Application.OpenURL("https://store.example/apps/developer?id=example-studio"); break;
        }
    }
    public void ExitLinks(int btn)
    {
        // Each value from 1 to 8 opens its own link, and any other value does nothing.
        switch (btn)
        {
            case 1: Application.OpenURL("https://apps.example/apps/example-studio/schooltripvillagegames"); break;
            case 2: Application.OpenURL("https://apps.example/apps/example-studio/first.crush.games.for.girls"); break;
            case 3: Application.OpenURL("https://apps.example/apps/example-studio/princess.tailor.boutique.games"); break;
            case 4: Application.OpenURL("https://apps.example/apps/example-studio/hotel.room.cleanup.games"); break;
            case 5: Application.OpenURL("https://apps.example/apps/example-studio/littlebabycare"); break;
            case 6: Application.OpenURL("https://apps.example/apps/example-studio/makeupsalonmakeupgames"); break;
            case 7: Application.OpenURL("https://apps.example/apps/example-studio/sweet.ice.lollipop.maker"); break;
            case 8: Application.OpenURL("https://apps.example/apps/example-studio/tailor.boutique.games.for.girls"); break;
        }
    }
}
