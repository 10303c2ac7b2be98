/*
 * Shows popup panels according to the active scene's build index. On scene 0, Start shows the
 * privacy panel until a PlayerPrefs flag is set, and once it is set it jumps straight to scene 1.
 * Escape opens the exit panel in scene 2 and the rate panel in any scene above 2, and does nothing
 * in scenes 0 and 1. Button handlers play the click sound, then open a link, quit, or load a
 * scene. The shared Animator on this object is enabled to play a popup and disabled by
 * stop_animator or no_btn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopUpScript : MonoBehaviour
{
    public GameObject privacy_policy;

    public GameObject exit_game;

    public GameObject rate_game;

    public GameObject PrivacySprites;
    public GameObject ExitSprites;
    public GameObject RateusSprites;

    public string Android_Rate_us_link;
    public string IOS_Rate_us_link;
    public string Android_MoreGame_link;
    public string IOS_MoreGames_link;
    public string Android_Privacy_policy_link;
    public string IOS_privacy_policy_link;


    public string[] In_House_Game_links;

    public AudioSource anim_sound;
    public AudioSource click_sound;

    public ParticleSystem particles;


    void Start()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            // GetInt returns 0 for a missing key, so on first launch the panel shows until
            // accept_btn_fun stores 1.
            if (PlayerPrefs.GetInt("privacy_policy_scene") == 0)
            {
                privacy_policy.SetActive(true);
                PrivacySprites.SetActive(true);
                gameObject.GetComponent<Animator>().enabled = true;
                particles.Play();
            }
            else 
            {
                SceneManager.LoadScene(1, LoadSceneMode.Single);

            }
        }

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
           if(SceneManager.GetActiveScene().buildIndex!=0)
            {
                if (SceneManager.GetActiveScene().buildIndex == 2)
                {
                    anim_sound.Play();
                    exit_game.SetActive(true);
                    ExitSprites.SetActive(true);
                    // Rebind returns the Animator to its initial state, so each Escape press
                    // replays the popup animation from the start.
                    gameObject.GetComponent<Animator>().Rebind();
                    gameObject.GetComponent<Animator>().enabled = true;
                    particles.Play();
                }
                else if (SceneManager.GetActiveScene().buildIndex > 2)
                {

                    anim_sound.Play();
                    rate_game.SetActive(true);
                    RateusSprites.SetActive(true);
                    gameObject.GetComponent<Animator>().Rebind();
                    gameObject.GetComponent<Animator>().enabled = true;
                    particles.Play();
                }

            }
        }

        
    }

    // Animation Stop Function.....
    public void stop_animator()
    {
        // Freezes the popup at whatever pose the animation has reached.
        gameObject.GetComponent<Animator>().enabled = false;
    }

    // In House Game AD Work...
    public void In_House_Advertisement(int n)
    {
        click_sound.Play();
        // n is 1-based: n = 1 opens In_House_Game_links[0]; n of 0 or past the array length throws
        // IndexOutOfRangeException.
        Application.OpenURL(In_House_Game_links[n-1]);
    }


    // Rate Page Work Functionality......
    public void rate_btn_fun()
    {
        click_sound.Play();
        // iPhone gets the IOS link, every other platform the Android one.
        Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? IOS_Rate_us_link : Android_Rate_us_link);
    }

    public void more_btn_fun()
    {
        click_sound.Play();
        Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? IOS_MoreGames_link : Android_MoreGame_link);
    }

    public void privacy_btn_fun()
    {
        click_sound.Play();
        Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? IOS_privacy_policy_link : Android_Privacy_policy_link);
    }

    public void exit_game_btn_fun()
    {
        click_sound.Play();
        Application.Quit();
    }


    // Privacy Page Work Functionality....
    public void accept_btn_fun()
    {
        click_sound.Play();
        // With the flag at 1, the next launch of scene 0 skips the panel and loads scene 1.
        PlayerPrefs.SetInt("privacy_policy_scene", 1);
        SceneManager.LoadScene(1, LoadSceneMode.Single);

    }


    // Exit Page Work Functionality...
    public void no_btn()
    {
        click_sound.Play();
        gameObject.GetComponent<Animator>().enabled = false;
        gameObject.GetComponent<Animator>().Rebind();
        // Disabling the Animator leaves the root's scale unchanged, so zero scale is what keeps
        // the popup invisible until the Animator plays it again.
        gameObject.transform.localScale = new Vector3(0f, 0f,1);
        exit_game.SetActive(false);
        ExitSprites.SetActive(false);
    }

    public void later_btn_fun()
    {
        click_sound.Play();
        // Scene 2 is the scene where Escape opens the exit panel.
        SceneManager.LoadScene(2, LoadSceneMode.Single);
    }




}
