/*
 * Fills an image named "bar" from 0 to 1 by 0.002 each frame, which takes 500 frames: about 8.3
 * seconds at 60 fps. When GameManager's b_load_scen flag is set, the first frame with fill between
 * 0.5 and 0.7 activates a random entry of intertial and clears both flags. setIntertial later
 * hides the entries and sets bLoader again. Once the bar is full with bLoader set, PlayerPrefs
 * "load" becomes 1, and Start resets it to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
    /// <summary>
    /// Random.Range(0, 6) on ints yields 0 to 5, and setIntertial loops over the same indices. The
    /// array therefore needs at least six entries.
    /// </summary>
    public GameObject[] intertial;


    // Use this for initialization
    void Start()
    {        
        GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
        PlayerPrefs.SetInt("load", 0);
        // This check only logs; the flag itself is acted on in Update.
        if(GameManager.Instance.b_load_scen)
        {
            Debug.Log("afedsf");
        }

    }

   
    // Update is called once per frame
    void Update()
    {
        // Image.fillAmount is clamped to 1, so the bar stops exactly at full.
        if (GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount < 1)
        {
            GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount += 0.002f;
        }
        // Starting from 0, the fill passes 0.5 after about 250 frames and enters this window.
        if ((GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount > 0.5f) && 
            ((GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount < 0.7f)) && 
            GameManager.Instance.b_load_scen)
        {
            int randNo = Random.Range(0, 6);
            intertial[randNo].SetActive(true);
            GameManager.Instance.bLoader = false;
            GameManager.Instance.b_load_scen = false;
            // Jumping to 0.71 moves the fill out of the window. Together with clearing
            // b_load_scen, this makes the interstitial fire once per load.
            GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount = 0.71f;
        }
        else if (GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount >= 1 && GameManager.Instance.bLoader)
        {
            PlayerPrefs.SetInt("load", 1);
            GameManager.Instance.bLoader = false;
        }
    }

    /// <summary>
    /// Setting bLoader first lets Update's completion branch fire once the bar reaches 1.
    /// </summary>
    public void setIntertial()
    {
        GameManager.Instance.bLoader = true;
        for (int forOBj= 0; forOBj< 6; forOBj++)
        {
            intertial[forOBj].SetActive(false);
        }
    }

    public void linkOfGames()
    {

    }

    public void linkOfGamesint(int link)
    {
        // Values 1 to 6 each open one link after logging; any other value does nothing.
        switch (link)
        {
            case 1:
                Debug.Log("rate");
                Application.OpenURL("https://apps.example/app/braided-hairstyles-salon/id0000000001");
                break;
            case 2:
                Debug.Log("rate");
                Application.OpenURL("https://apps.example/app/nail-art-games-for-girls/id0000000002");
                break;
            case 3:
                Debug.Log("rate");
                Application.OpenURL("https://apps.example/app/road-construction-in-city/id0000000003");
                break;
            case 4:
                Debug.Log("rate");
                Application.OpenURL("https://apps.example/app/princess-room-clean-fix-it/id0000000004");
                break;
            case 5:
                Debug.Log("rate");
                Application.OpenURL("https://apps.example/app/school-trip-frozen-party/id0000000005");
                break;
            case 6:
                Debug.Log("rate");
                Application.OpenURL("https://apps.example/app/village-farm-builder/id0000000006");
                break;
        }
    }
}
