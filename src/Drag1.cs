/*
 * Lets the player drag one of four lipsticks onto the lips and slowly change the lip colour to the
 * one held. OnMouseDown records the start position on the shared GameManager and stores which
 * lipstick was pressed in GameManager.Instance.c_lips. OnMouseDrag moves it and, while it sits
 * inside the lip rectangle, fades the chosen lips sprite in and the other three out. OnMouseUp
 * always returns it to the recorded start. The applied flag freezes the lipstick once its colour
 * is full, and each new press clears it, so a lipstick can be used again.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private Vector3 screenPoint;    //物体的屏幕坐标
    private Vector3 offset;  //鼠标坐标 转换成 物体坐标 的偏移量
    /// <summary>
    /// Rest position used once the colour is full; it is public and not set in this class.
    /// Assigning this Vector2 to position sets z to 0.
    /// </summary>
    public Vector2 pos;
    /// <summary>
    /// Set once the held colour is full; the lipstick then rests at pos until it is let go.
    /// </summary>
    private bool applied;


    /// <summary>
    /// Each press starts a new application: applied is cleared so OnMouseDrag works again, and the
    /// offset keeps the grabbed point under the cursor.
    /// </summary>
    private void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        applied = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // Shared with Drag through GameManager, so it holds the position of whichever object was
        // pressed last; OnMouseUp reads it back.
        GameManager.Instance.is_old_position = gameObject.transform.position;
        // The name picks the colour number kept in the shared c_lips, which OnMouseDrag reads; a
        // press on an object with any other name keeps the previous value.
        if (gameObject.transform.name == "l1")
        {
            iTween.ScaleTo(GameObject.Find("l1"), iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1), "time", 0.3f));
            GameManager.Instance.c_lips = 1;
        }
        if (gameObject.transform.name == "l2")
        {
            iTween.ScaleTo(GameObject.Find("l2"), iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1), "time", 0.3f));
            GameManager.Instance.c_lips = 2;
        }
        if (gameObject.transform.name == "l3")
        {
            iTween.ScaleTo(GameObject.Find("l3"), iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1), "time", 0.3f));
            GameManager.Instance.c_lips = 3;
        }
        if (gameObject.transform.name == "l4")
        {
            iTween.ScaleTo(GameObject.Find("l4"), iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1), "time", 0.3f));
            GameManager.Instance.c_lips = 4;
        }
    }
    private void OnMouseDrag()
    {
        // Once the colour is full, the lipstick ignores the mouse until the next press.
        if (applied)
        {
            return;
        }
        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
        // Only objects tagged lips_tag paint, but the colour comes from c_lips rather than from
        // this object, so tag and name must both be set.
        if (gameObject.transform.tag == "lips_tag")
        {
            // The nested checks form an open rectangle over the lips: x in (-2.05, 0.92) and y in
            // (-2.25, -0.03); (0, -1) is inside, (0, 0) is not.
            if (gameObject.transform.position.x > -2.05f)
            {
                if (gameObject.transform.position.x < 0.92f)
                {
                    if (gameObject.transform.position.y > -2.25f)
                    {
                        if (gameObject.transform.position.y < -0.03f)
                        {
                            // One branch runs for each c_lips value from 1 to 4; any other value
                            // changes no sprite.
                            if (GameManager.Instance.c_lips == 1)
                            {
                                Debug.Log("asscfvf");
                                // The held colour gains 0.005 alpha per frame and the other three
                                // lose the same, so one colour replaces another, taking 200 frames
                                // from 0 to 1. Color does not clamp alpha, so Mathf.Max keeps the
                                // faded ones from dropping below 0.
                                GameObject.Find("lips1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("lips1").GetComponent<SpriteRenderer>().color.a + 0.005f);
                                GameObject.Find("lips2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips2").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips3").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips4").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                // When lips1 reaches full alpha, the lipstick snaps to pos,
                                // applied stops further dragging, and the shared completion
                                // particles and sound play.
                                if (GameObject.Find("lips1").GetComponent<SpriteRenderer>().color.a >= 1)
                                {
                                    gameObject.transform.position = pos;
                                    applied = true;
                                    iTween.ScaleTo(GameObject.Find("l1"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f));
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("cmplt 1").GetComponent<AudioSource>().Play();
                                }
                            }
                            else if (GameManager.Instance.c_lips == 2)
                            {
                                Debug.Log("asscfvf");
                                // Same as colour 1, with lips2 as the sprite that grows.
                                GameObject.Find("lips1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips1").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("lips2").GetComponent<SpriteRenderer>().color.a + 0.005f);
                                GameObject.Find("lips3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips3").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips4").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                if (GameObject.Find("lips2").GetComponent<SpriteRenderer>().color.a >= 1)
                                {
                                    gameObject.transform.position = pos;
                                    applied = true;
                                    iTween.ScaleTo(GameObject.Find("l2"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f));
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("cmplt 1").GetComponent<AudioSource>().Play();
                                }
                            }
                            else if (GameManager.Instance.c_lips == 3)
                            {
                                Debug.Log("asscfvf");
                                GameObject.Find("lips1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips1").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips2").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("lips3").GetComponent<SpriteRenderer>().color.a + 0.005f);
                                GameObject.Find("lips4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips4").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                if (GameObject.Find("lips3").GetComponent<SpriteRenderer>().color.a >= 1)
                                {
                                    gameObject.transform.position = pos;
                                    applied = true;
                                    iTween.ScaleTo(GameObject.Find("l3"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f));
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("cmplt 1").GetComponent<AudioSource>().Play();
                                }
                            }
                            else if (GameManager.Instance.c_lips == 4)
                            {
                                Debug.Log("asscfvf");
                                GameObject.Find("lips1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips1").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips2").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.Max(0, GameObject.Find("lips3").GetComponent<SpriteRenderer>().color.a - 0.005f));
                                GameObject.Find("lips4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("lips4").GetComponent<SpriteRenderer>().color.a + 0.005f);
                                if (GameObject.Find("lips4").GetComponent<SpriteRenderer>().color.a >= 1)
                                {
                                    gameObject.transform.position = pos;
                                    applied = true;
                                    iTween.ScaleTo(GameObject.Find("l4"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f));
                                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("cmplt 1").GetComponent<AudioSource>().Play();
                                }

                            }

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Release always returns the lipstick to the position stored on press, even after its colour
    /// was applied; applied stays set until the next OnMouseDown.
    /// </summary>
    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        gameObject.transform.position = GameManager.Instance.is_old_position;
    }
}
