/*
 * Drives the drag-and-drop tools of a step-by-step hair routine: each GameObject carrying this
 * component follows the mouse while held, and its name picks which effects run. OnMouseDown
 * records the start position on the shared GameManager and starts the tool's sound, particles or
 * sprite swap. OnMouseDrag moves the object and, once it lies inside a fixed world rectangle,
 * advances that tool's step. OnMouseUp stops the effects and puts the object back at the recorded
 * start. A finished step destroys this component, plays the shared completion effects and enables
 * the next tk2dButton, so the tool can no longer be picked up.
 */
using System;
using UnityEngine;

/// <summary>
/// The OnMouse callbacks below need a collider under the pointer; this attribute makes Unity add a
/// BoxCollider when the component is added.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Optional hooks raised near the start of each matching handler, before any name-specific
    /// work; each is checked for null, so having no subscribers is allowed.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private Vector3 screenPoint;    //物体的屏幕坐标
    private Vector3 offset;  //鼠标坐标 转换成 物体坐标 的偏移量


    /// <summary>
    /// Runs once per press. The offset is measured first so the first OnMouseDrag keeps the grabbed
    /// point under the cursor instead of jumping the object's centre to it.
    /// </summary>
    private void OnMouseDown()
    {
        // screenPoint is never assigned in this class, so its z is 0; OnMouseDrag uses the same
        // depth, so the offset stays consistent between the two calls.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // Stored on the shared GameManager rather than in this instance, so it holds the position
        // of whichever object was pressed last; OnMouseUp of this object reads it back, which
        // relies on press and release pairing up on one object.
        GameManager.Instance.is_old_position = gameObject.transform.position;

        // The click sound plays for every tool before the per-name branches; those branches
        // compare the object's name, so renaming an object in the scene stops its behaviour
        // without any error.
        GameObject.Find("btnclick").GetComponent<AudioSource>().Play();
        // Each branch looks scene objects up by name every time; GameObject.Find returns null for
        // a missing or inactive object, and the chained call then throws. The object named hand is
        // moved to (1.7, 2.62) while a tool is held and back to x = 8 on release or when the tool
        // is used.
        if (gameObject.transform.name == "item1")
        {
            iTween.ScaleTo(GameObject.Find("item1"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
            GameObject.Find("hand").transform.position = new Vector2(1.7f, 2.62f);
        }
        if (gameObject.transform.name == "hand1")
        {
            iTween.ScaleTo(GameObject.Find("hand1"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
            GameObject.Find("hand").transform.position = new Vector2(1.7f,2.62f);
        }
        if (gameObject.transform.name == "item2")
        {
            // The isPlaying check keeps a shower sound that is still playing from restarting at
            // the next press.
            if (GameObject.Find("shower_s").GetComponent<AudioSource>().isPlaying == false)
                GameObject.Find("shower_s").GetComponent<AudioSource>().Play();
            GameObject.Find("shower_particl").GetComponent<ParticleSystem>().Play();
            GameObject.Find("hand").transform.position = new Vector2(1.7f, 2.62f);
        }
        if (gameObject.transform.name == "item3")
        {
            if (GameObject.Find("dryer").GetComponent<AudioSource>().isPlaying == false)
                GameObject.Find("dryer").GetComponent<AudioSource>().Play();
            GameObject.Find("Steam").GetComponent<ParticleSystem>().Play();
           
            iTween.ScaleTo(GameObject.Find("item3"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
            GameObject.Find("hand").transform.position = new Vector2(1.7f, 2.62f);
        }
        if (gameObject.transform.name == "item4")
        {
            if (GameObject.Find("scissor").GetComponent<AudioSource>().isPlaying == false)
                GameObject.Find("scissor").GetComponent<AudioSource>().Play();
            // The scissor Animator runs only while the tool is held; OnMouseUp and the finished
            // step disable it again.
            GameObject.Find("item4").GetComponent<Animator>().enabled = true;
            
            iTween.ScaleTo(GameObject.Find("item4"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
            // Turns the scissors to z = 0 while held; OnMouseUp turns them back to 54 degrees.
            iTween.RotateTo(GameObject.Find("item4"), iTween.Hash("z", 0f, "time",0.3f));
            GameObject.Find("hand").transform.position = new Vector2(1.7f,2.62f);
        }
        if (gameObject.transform.name == "item5")
        {
            if (GameObject.Find("strt_s").GetComponent<AudioSource>().isPlaying == false)
                GameObject.Find("strt_s").GetComponent<AudioSource>().Play();
            // The straightner object on spascript is shown in place of the item5 sprite while it
            // is held; OnMouseUp and the finished step swap them back.
            GameObject.Find("spaobj").GetComponent<spascript>().straightner.SetActive(true);
            GameObject.Find("item5").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("hand").transform.position = new Vector2(1.7f,2.62f);

        }
       

    }
    /// <summary>
    /// Called every frame while the button stays down after a press on this object, so every
    /// per-frame step below depends on frame rate.
    /// </summary>
    private void OnMouseDrag()
    {


        // Same zero depth as OnMouseDown; adding offset back keeps the grabbed point under the
        // cursor.
        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // The four nested checks are one open rectangle test on the world position: for item1 x
        // must lie in (-2.25, 3) and y in (-3.28, 3.39), so a point exactly on an edge does not
        // count.
        if (gameObject.transform.name == "item1")
        {
            if (gameObject.transform.position.x > -2.25f)
            {
                if (gameObject.transform.position.x < 3f)
                {
                    if (gameObject.transform.position.y > -3.28f)
                    {
                        if (gameObject.transform.position.y < 3.39f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
                            // Snaps item1 to its fixed spot; assigning a Vector2 to position sets
                            // z to 0.
                            GameObject.Find("item1").transform.position = new Vector2(-0.61f, 2.28f);
                            iTween.ScaleTo(GameObject.Find("item1"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
                            // Destroy takes effect at the end of the frame, so the rest of this
                            // call still runs; afterwards this component's OnMouseUp no longer
                            // runs, and item1 stays at the snapped spot instead of returning to
                            // is_old_position.
                            Destroy(GameObject.Find("item1").GetComponent<Drag>());
                            // Hands the next step to the spascript on spaobj.
                            GameObject.Find("spaobj").GetComponent<spascript>().call_fun_shampo();
                        }
                    }

                }
            }
        }
        // For item3, item4, item5 and item6 the rectangle is (-4, 4) on both axes, so (3.9, -3.9)
        // counts and (4, 0) does not.
        if (gameObject.transform.name == "item3")
        {
            if (gameObject.transform.position.x>-4f)
            {
                if(gameObject.transform.position.x<4f)
                {
                    if (gameObject.transform.position.y > -4f)
                    {
                        if (gameObject.transform.position.y < 4f)
                        {
                            
                            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
                            iTween.ScaleTo(GameObject.Find("item3"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
                            // Each frame inside the rectangle moves three alphas by 0.005: w_drop
                            // and wet-hair fade while dry-hair grows, so a full change between 0
                            // and 1 takes 200 held frames. Alpha is not clamped, which is why the
                            // checks below use <= 0 and >= 1.
                            GameObject.Find("w_drop").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("w_drop").GetComponent<SpriteRenderer>().color.a - 0.005f);
                            GameObject.Find("dry-hair").GetComponent<SpriteRenderer>().color =new Color(1,1,1, GameObject.Find("dry-hair").GetComponent<SpriteRenderer>().color.a + 0.005f);
                            GameObject.Find("wet-hair").GetComponent<SpriteRenderer>().color = new Color(1,1,1, GameObject.Find("wet-hair").GetComponent<SpriteRenderer>().color.a - 0.005f);
                            // The step ends only in a frame where all three alphas have reached
                            // their limits together.
                            if (GameObject.Find("w_drop").GetComponent<SpriteRenderer>().color.a <= 0)
                            {
                                if (GameObject.Find("dry-hair").GetComponent<SpriteRenderer>().color.a >= 1)
                                {
                                    if(GameObject.Find("wet-hair").GetComponent<SpriteRenderer>().color.a <= 0)
                                    {
                                        GameObject.Find("dryer").GetComponent<AudioSource>().Stop();
                                    Destroy(GameObject.Find("item3").GetComponent<Drag>());
                                    GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("cmplt 1").GetComponent<AudioSource>().Play();
                                    // The two MoveTo tweens run one after the other: the first
                                    // lasts 0.8 s and the second starts after a 1 s delay,
                                    // carrying the dryer from (0.09, -4.63) to x = 8.
                                    iTween.MoveTo(GameObject.Find("item3"), iTween.Hash("x", 0.09f, "y", -4.63f, "easetype", iTween.EaseType.linear, "time", 0.8f));
                                    iTween.MoveTo(GameObject.Find("item3"), iTween.Hash("x", 8.0f, "y", -4.63f, "easetype", iTween.EaseType.linear, "time", 0.8f, "delay", 1f));
                                    // Enabling the tk2dButton named 4 and pulsing its scale toward
                                    // 0.7 in a ping-pong loop unlocks the next step's button.
                                    GameObject.Find("4").GetComponent<tk2dButton>().enabled = true;
                                    iTween.ScaleTo(GameObject.Find("4"), iTween.Hash("scale", new Vector3(0.7f,0.7f,1f), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
                                    }
                                }
                            }                                        
                        }
                    }
                }
            }   
           
        }
        if (gameObject.transform.name == "item4")
        {
            if (gameObject.transform.position.x > -4f)
            {
                if (gameObject.transform.position.x < 4f)
                {
                    if (gameObject.transform.position.y > -4f)
                    {
                        if (gameObject.transform.position.y < 4f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
                            // Each held frame counts one cut, so the step ends after 200 held
                            // frames over the hair. spascript.Start resets the count.
                            GameManager.Instance.c_hair++;
                            if (GameManager.Instance.c_hair >= 200)
                            {
                                // Once the component is gone this object gets no more drag calls,
                                // so counting stops and c_hair keeps its value of 200 or more.
                                Destroy(GameObject.Find("item4").GetComponent<Drag>());
                                GameObject.Find("scissor").GetComponent<AudioSource>().Stop();
                                GameObject.Find("item4").GetComponent<Animator>().enabled = false;
                                GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("cmplt 1").GetComponent<AudioSource>().Play();
                                iTween.MoveTo(GameObject.Find("item4"), iTween.Hash("x", 8.0f, "y", -3.82f, "easetype", iTween.EaseType.linear, "time", 0.8f));
                                // Same unlock as the dryer step, here for button "5".
                                GameObject.Find("5").GetComponent<tk2dButton>().enabled = true;
                                iTween.ScaleTo(GameObject.Find("5"), iTween.Hash("scale", new Vector3(0.7f, 0.7f, 1f), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
                            }
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "item5")
        {
            if(gameObject.transform.position.x>-4f)
            {
                if (gameObject.transform.position.x < 4f)
                {
                    if(gameObject.transform.position.y>-4f)
                    {
                        if (gameObject.transform.position.y < 4f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
                            // straight-hair gains and dry-hair loses 0.005 alpha per frame, so
                            // going from dry at 1 and straight at 0 to the reverse takes 200 held
                            // frames.
                            GameObject.Find("straight-hair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("straight-hair").GetComponent<SpriteRenderer>().color.a + 0.005f);
                            GameObject.Find("dry-hair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("dry-hair").GetComponent<SpriteRenderer>().color.a - 0.005f);
                            if (GameObject.Find("straight-hair").GetComponent<SpriteRenderer>().color.a >= 1)
                            {
                                if(GameObject.Find("dry-hair").GetComponent<SpriteRenderer>().color.a <= 0)
                                {
                                    Destroy(GameObject.Find("item5").GetComponent<Drag>());
                                    GameObject.Find("strt_s").GetComponent<AudioSource>().Stop();
                                    GameObject.Find("spaobj").GetComponent<spascript>().straightner.SetActive(false);
                                    GameObject.Find("item5").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("cmplt 1").GetComponent<AudioSource>().Play();
                                    // The first tween runs from 1 s to 1.8 s and the second starts
                                    // at 1.8 s, so item5 moves to (-1.75, -2.71) and then to (8,
                                    // -4.63) without overlap.
                                    iTween.MoveTo(GameObject.Find("item5"), iTween.Hash("x", -1.75f, "y", -2.71f, "easetype", iTween.EaseType.linear, "time", 0.8f, "delay", 1f));
                                    iTween.MoveTo(GameObject.Find("item5"), iTween.Hash("x", 8.0f, "y", -4.63f, "easetype", iTween.EaseType.linear, "time", 1f, "delay", 1.8f));
                                    // Unlocks button 6 the same way as buttons 4 and 5.
                                    GameObject.Find("6").GetComponent<tk2dButton>().enabled = true;
                                    iTween.ScaleTo(GameObject.Find("6"), iTween.Hash("scale", new Vector3(0.7f, 0.7f, 1f), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
                                }
                            }

                        }
                    }
                }
            }
        }
        // item6 works like item1: the first frame inside the rectangle snaps it to (-0.61, 2.28),
        // removes this component and calls hair_call_fun on spascript.
        if (gameObject.transform.name == "item6")
        {
            if (gameObject.transform.position.x > -4f)
            {
                if (gameObject.transform.position.x < 4f)
                {
                    if (gameObject.transform.position.y > -4f)
                    {
                        if (gameObject.transform.position.y < 4f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8,2.62f);
                            GameObject.Find("item6").transform.position = new Vector2(-0.61f, 2.28f);
                            Destroy(GameObject.Find("item6").GetComponent<Drag>());
                            GameObject.Find("spaobj").GetComponent<spascript>().hair_call_fun();
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Runs on release: the event fires, then the object returns to the position stored by
    /// OnMouseDown. Tools whose step finished no longer have this component, so they are not moved
    /// back.
    /// </summary>
    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        gameObject.transform.position = GameManager.Instance.is_old_position;
        if (gameObject.transform.name == "item1")
        {
            // The ping-pong loop between the current scale and (1, 0.9, 1) makes a waiting tool
            // pulse; the next press tweens it to (1, 1, 1).
            iTween.ScaleTo(GameObject.Find("item1"), iTween.Hash("scale", new Vector3(1, 0.9f,1), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("hand").transform.position = new Vector2(8,2.62f);
        }
        if (gameObject.transform.name == "hand1")
        {
            iTween.ScaleTo(GameObject.Find("hand1"), iTween.Hash("scale", new Vector3(1.6f, 1.6f, 1), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
        }
        if (gameObject.transform.name == "item2")
        {
            // item2 has only press and release branches: the shower particles and sound run while
            // it is held, with no drag step.
            GameObject.Find("shower_particl").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("shower_s").GetComponent<AudioSource>().Stop();
            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
        }
        if (gameObject.transform.name == "item3")
        {
            GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("dryer").GetComponent<AudioSource>().Stop();
            iTween.ScaleTo(GameObject.Find("item3"), iTween.Hash("scale", new Vector3(1, 0.9f, 1), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
        }
        if (gameObject.transform.name == "item4")
        {
            GameObject.Find("scissor").GetComponent<AudioSource>().Stop();
            GameObject.Find("item4").GetComponent<Animator>().enabled = false;
          
            // Turns the scissors back to 54 degrees on z, undoing the upright rotation from
            // OnMouseDown.
            iTween.RotateTo(GameObject.Find("item4"), iTween.Hash("z", 54f, "time", 0.3f));
            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
        }
        if (gameObject.transform.name == "item5")
        {
            GameObject.Find("strt_s").GetComponent<AudioSource>().Stop();
            GameObject.Find("spaobj").GetComponent<spascript>().straightner.SetActive(false);
            GameObject.Find("item5").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hand").transform.position = new Vector2(8, 2.62f);
        }

    }
}
