/*
 * Runs a salon scene for whichever character selectionscript marked. Start resets GameManager
 * counters and starts a caption intro and a blinking-eyes loop. Each tool button goes through
 * butns_fun_work, which disables and shrinks the button and tweens the matching item1 to item6
 * into place. On arrival, iTween calls a drag_ coroutine that adds a Drag component and enables
 * the item's collider. call_fun_shampo and hair_call_fun start the shampoo and curling sequences.
 * next_button sets the GameManager loading flags read by the loading script, then loads
 * "LoadingScene".
 */
using UnityEngine;
using System.Collections;

public class spascript : MonoBehaviour
{
    public GameObject chr1, chr2, drp1, drp2, straightner, curl_hair, strght_hair, nxt, txt, closed;

    /// <summary>
    /// butns_fun_work and text_work index this array from 1 to 6, so it needs at least seven
    /// entries; entry 0 is not used here.
    /// </summary>
    public GameObject[] g_butn;

    public ParticleSystem bt_prt,cmplt,final_p;

    public AudioSource scr_s, dryr, shwr, strtnr, scmp, clk, cmp, nclk, drop, t_sound;

    /// <summary>
    /// If both flags are true, the second block runs last and leaves only chr2 active. If neither
    /// is true, both characters keep their scene state.
    /// </summary>
    public void Awake()
    {
        if (selectionscript.ch1 == true)
        {
            chr1.SetActive(true);
            chr2.SetActive(false);
        }
        if (selectionscript.ch2 == true)
        {
            chr2.SetActive(true);
            chr1.SetActive(false);
        }
    }

    void Start()
    {
        PlayerPrefs.SetInt("load", 0);
        // GetChild(1) needs the object to have at least two children, or it throws.
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        // These GameManager soap, water, bubble and hair values are set back to false or 0 each
        // time the scene starts.
        GameManager.Instance.b_soapLayer = false;
        GameManager.Instance.bWater = false;
        GameManager.Instance.buble = 0;
        GameManager.Instance.i_waterLayer = 0;
        GameManager.Instance.wtr = 0;
        GameManager.Instance.c_hair = 0;
        // Coroutines started by name must match the method names exactly, so a rename needs these
        // strings changed too.
        StartCoroutine("text_work");
        StartCoroutine("eyes_work");
    }

    void Update()
    { }

    /// <summary>
    /// Each value from 1 to 6 follows the same pattern with its own item, target and finishing
    /// callback. Any other value only plays the click and waits 0.1 seconds.
    /// </summary>
    IEnumerator butns_fun_work(int bt)
    {
        clk.Play();
        yield return new WaitForSeconds(0.1f);
        // Timeline for button 1: at 0.1 s the button shrinks and item1 starts a 0.8 s move. At 0.3
        // s the particles and sound play. At 0.8 s the pulse starts, just before the move ends at
        // 0.9 s.
        if (bt == 1)
        {

            // Disabling the button also stops text_work from starting its hint pulse, since that
            // check reads this flag.
            g_butn[1].GetComponent<tk2dButton>().enabled = false;
            iTween.ScaleTo(g_butn[1],
                           iTween.Hash(
                               "scale", new Vector3(0.5f, 0.5f, 1),
                               "time", 0.5f));
            // When the move finishes, iTween calls drag_shampo by name on this object, so the
            // string must match the method.
            iTween.MoveTo(GameObject.Find("item1"),
                        iTween.Hash(
                            "x", -0.95f, "y", -3.34f,
                            "easetype", iTween.EaseType.linear,
                            "time", 0.8f,
                            "oncomplete", "drag_shampo",
                            "OnCompleteTarget", gameObject
                            ));
            yield return new WaitForSeconds(0.2f);
            bt_prt.Play();
            nclk.Play();
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("item1"),
                              iTween.Hash(
                                   "scale", new Vector3(0.9f, 1, 1),
                                  "time", 0.5f,
                                  "looptype", iTween.LoopType.pingPong
                              ));
        }
        // Unlike the other tools, the shower item gets no pulsing scale after it arrives.
        if (bt == 2)
        {
            g_butn[2].GetComponent<tk2dButton>().enabled = false;
            iTween.ScaleTo(g_butn[2],
                           iTween.Hash(
                               "scale", new Vector3(0.5f, 0.5f, 1),
                               "time", 0.5f));
            iTween.MoveTo(GameObject.Find("item2"),
                        iTween.Hash(
                            "x", -0.13f, "y", -8.71f,
                            "easetype", iTween.EaseType.linear,
                            "time", 0.8f,
                            "oncomplete", "drag_shower", 
                            "OnCompleteTarget", gameObject
                            ));
            yield return new WaitForSeconds(0.2f);
            bt_prt.Play();
            nclk.Play();
        }
        if (bt == 3)
        {
            g_butn[3].GetComponent<tk2dButton>().enabled = false;
            iTween.ScaleTo(g_butn[3],
                           iTween.Hash(
                               "scale", new Vector3(0.5f, 0.5f, 1),
                               "time", 0.5f));
            iTween.MoveTo(GameObject.Find("item3"),
                      iTween.Hash(
                          "x", 0.09f, "y", -4.63f,
                          "easetype", iTween.EaseType.linear,
                          "time", 0.8f,
                          "oncomplete", "drag_dryer", 
                          "OnCompleteTarget", gameObject
                          ));
            yield return new WaitForSeconds(0.2f);
            bt_prt.Play();
            nclk.Play();
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("item3"),
                              iTween.Hash(
                                   "scale", new Vector3(0.9f, 1.1f, 1),
                                  "time", 0.5f,
                                  "looptype", iTween.LoopType.pingPong
                              ));
        }
        if (bt == 4)
        {
            g_butn[4].GetComponent<tk2dButton>().enabled = false;
            iTween.ScaleTo(g_butn[4],
                           iTween.Hash(
                               "scale", new Vector3(0.5f, 0.5f, 1),
                               "time", 0.5f));
            iTween.MoveTo(GameObject.Find("item4"),
                        iTween.Hash(
                            "x", 0.68f, "y", -3.82f,
                            "easetype", iTween.EaseType.linear,
                            "time", 0.8f,
                            "oncomplete", "drag_scisor", 
                            "OnCompleteTarget", gameObject
                            ));
            yield return new WaitForSeconds(0.2f);
            bt_prt.Play();
            nclk.Play();
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("item4"),
                              iTween.Hash(
                                   "scale", new Vector3(1.2f, 1.1f, 1),
                                  "time", 0.5f,
                                  "looptype", iTween.LoopType.pingPong
                              ));
        }
        if (bt == 5)
        {
            g_butn[5].GetComponent<tk2dButton>().enabled = false;
            iTween.ScaleTo(g_butn[5],
                           iTween.Hash(
                               "scale", new Vector3(0.5f, 0.5f, 1),
                               "time", 0.5f));
            // Items 5 and 6 move to the same world point, (0.58, -4.13).
            iTween.MoveTo(GameObject.Find("item5"),
                        iTween.Hash(
                            "x", 0.58f, "y", -4.13f,
                            "easetype", iTween.EaseType.linear,
                            "time", 0.8f,
                            "oncomplete", "drag_straightner", 
                            "OnCompleteTarget", gameObject
                            ));
            yield return new WaitForSeconds(0.2f);
            bt_prt.Play();
            nclk.Play();
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("item5"),
                              iTween.Hash(
                                   "scale", new Vector3(1.2f, 1.1f, 1),
                                  "time", 0.5f,
                                  "looptype", iTween.LoopType.pingPong
                              ));
        }
        if (bt == 6)
        {
            g_butn[6].GetComponent<tk2dButton>().enabled = false;
            iTween.ScaleTo(g_butn[6],
                           iTween.Hash(
                               "scale", new Vector3(0.5f, 0.5f, 1),
                               "time", 0.5f));
            iTween.MoveTo(GameObject.Find("item6"),
                        iTween.Hash(
                            "x", 0.58f, "y", -4.13f,
                            "easetype", iTween.EaseType.linear,
                            "time", 0.8f,
                            "oncomplete", "drag_curlr", 
                            "OnCompleteTarget", gameObject
                            ));
            yield return new WaitForSeconds(0.2f);
            bt_prt.Play();
            nclk.Play();
            yield return new WaitForSeconds(0.5f);
            iTween.ScaleTo(GameObject.Find("item6"),
                              iTween.Hash(
                                   "scale", new Vector3(1.2f, 1.1f, 1),
                                  "time", 0.5f,
                                  "looptype", iTween.LoopType.pingPong
                              ));
        }

    }

    /// <summary>
    /// The item becomes draggable 0.1 s after arriving, and its BoxCollider is enabled 0.1 s after
    /// that. The item must already have a BoxCollider.
    /// </summary>
    IEnumerator drag_shampo()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item1").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item1").GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Timeline: at 0.1 s the bottle tilts to -21 degrees over 0.3 s. At 0.6 s the drops appear
    /// with their sound, and at 1.4 s they jump to fixed points. At 2.2 s the bottle turns back, at
    /// 2.7 s it moves aside as completion effects play, and at 3.4 s it slides off to x 7.23. At
    /// 4.4 s hand1 moves in, and at 4.6 s the particles and sound play.
    /// </summary>
    IEnumerator shampo_drops_work()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.RotateTo(GameObject.Find("item1"),
                  iTween.Hash(
                      "z", -21,
                      "easetype", iTween.EaseType.linear,
                      "time", 0.3f
                      ));
        yield return new WaitForSeconds(0.5f);
        drp1.SetActive(true);
        drp2.SetActive(true);
        // Setting transform.parent keeps the world position. The drops stay on bg instead of
        // following item1 when it tilts and leaves.
        drp1.gameObject.transform.parent = GameObject.Find("bg").transform;
        drp2.gameObject.transform.parent = GameObject.Find("bg").transform;
        drop.Play();
        yield return new WaitForSeconds(0.8f);
        // These are world positions; a Vector2 sets z to 0.
        drp1.gameObject.transform.position = new Vector2(1.16f, 2.2f);
        drp2.gameObject.transform.position = new Vector2(0.03f, 2.15f);
        yield return new WaitForSeconds(0.8f);
        iTween.RotateTo(GameObject.Find("item1"),
                 iTween.Hash(
                     "z", 0,
                     "easetype", iTween.EaseType.linear,
                     "time", 0.3f
                     ));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("item1"), iTween.Hash("x", 2.2f, "y", -3.03f,
            "easetype", iTween.EaseType.linear, "time", 0.3f));
        cmplt.Play();
        cmp.Play();
        yield return new WaitForSeconds(0.7f);
        iTween.MoveTo(GameObject.Find("item1"), iTween.Hash("x", 7.23f, "y", -3.03f,
            "easetype", iTween.EaseType.linear, "time", 0.5f));
        yield return new WaitForSeconds(1);
        // hand1's arrival triggers drag_hand, which makes the hand draggable.
        iTween.MoveTo(GameObject.Find("hand1"), iTween.Hash("x", 0.19f, "y", -3.84f,
            "easetype", iTween.EaseType.linear, "time", 0.8f, "oncomplete", "drag_hand",
            "OnCompleteTarget", this.gameObject));
        yield return new WaitForSeconds(0.2f);
        bt_prt.Play();
        nclk.Play();

    }
    public void call_fun_shampo()
    {
        // Public entry point that starts the shampoo sequence by name.
        StartCoroutine("shampo_drops_work");
    }

    IEnumerator drag_hand()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("hand1").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("hand1").GetComponent<BoxCollider>().enabled = true;
    }

    IEnumerator drag_shower()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item2").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item2").GetComponent<BoxCollider>().enabled = true;
    }

    IEnumerator drag_dryer()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item3").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item3").GetComponent<BoxCollider>().enabled = true;
    }

    IEnumerator drag_scisor()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item4").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item4").GetComponent<BoxCollider>().enabled = true;
    }

    IEnumerator drag_straightner()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item5").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item5").GetComponent<BoxCollider>().enabled = true;
    }

    IEnumerator drag_curlr()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item6").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("item6").GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Timeline: at 0.5 s the straight hair is swapped for curled hair. At 1.2 s item6 moves to
    /// local (0.25, -3.93), and at 2.2 s it leaves to local x 8. At 3.2 s the next button appears.
    /// These moves use local coordinates, unlike the world-space moves in butns_fun_work.
    /// </summary>
    IEnumerator hairs_work()
    {
        yield return new WaitForSeconds(0.5f);
        curl_hair.SetActive(true);
        strght_hair.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        iTween.MoveTo(GameObject.Find("item6"), iTween.Hash("x", 0.25f, "y", -3.93f,
            "easetype", iTween.EaseType.linear, "time", 0.4f, "islocal", true));
        yield return new WaitForSeconds(1);
        iTween.MoveTo(GameObject.Find("item6"), iTween.Hash("x", 8, "y", -3.93f,
            "easetype", iTween.EaseType.linear, "time", 0.4f, "islocal", true));
        yield return new WaitForSeconds(1);
        nxt.SetActive(true);
    }
    public void hair_call_fun()
    {
        // Public entry point that starts the curling sequence by name.
        StartCoroutine("hairs_work");
    }

    IEnumerator next_button()
    {
        // Waits 2.2 seconds in total from the click before switching scenes, so the final
        // particles and sound can play.
        nclk.Play();
        yield return new WaitForSeconds(0.2f);
        final_p.Play();
        scmp.Play();
        yield return new WaitForSeconds(2);
        // bLoader and b_load_scen are the flags loading.Update reads to show an interstitial when
        // its bar passes the 0.5 to 0.7 window.
        GameManager.Instance.bLoader = true;
        GameManager.Instance.b_load_scen = true;
        GameManager.Instance.b_load_scen1 = true;
        // This is a static field, so it is set before LoadScene is called.
        LoadingScene.SceneNumber = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// The caption grows to (1.2, 1.5) from 0.1 s to 2.1 s, then shrinks to zero at 3.1 s over 0.3
    /// s. The hint check runs at 3.6 s.
    /// </summary>
    IEnumerator text_work()
    {
        t_sound.Play();
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(txt, iTween.Hash("scale", new Vector3(1.2f, 1.5f,
            1), "easetype", iTween.EaseType.linear, "time", 2));
        yield return new WaitForSeconds(3);
        iTween.ScaleTo(txt, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f));
        yield return new WaitForSeconds(0.5f);
        // Only button 1 gets the hint pulse, and only while it has not been pressed. Pressing it
        // replaces this loop with the shrink tween.
        if (g_butn[1].GetComponent<tk2dButton>().enabled)
            iTween.ScaleTo(g_butn[1], iTween.Hash("scale", new Vector3(0.6f, 0.6f, 1), "looptype", iTween.LoopType.pingPong, "time", 0.5f));
    }

    /// <summary>
    /// The eyes close at 0.1 s and open at 0.6 s. At 1.1 s a fresh copy of this coroutine starts
    /// and the current one ends, so only one copy runs at a time. The blink repeats about every 1.1
    /// s until the object is disabled or destroyed.
    /// </summary>
    IEnumerator eyes_work()
    {
        yield return new WaitForSeconds(0.1f);
        closed.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        closed.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("eyes_work");
    }


}
