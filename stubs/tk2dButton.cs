// Stand-in for 2D Toolkit's tk2dButton: a button on an object with a collider. A click (press and
// release on it) sends its message, with its argument when it has one, to its target while the
// button is enabled.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject target;
    public string message;
    public object argument;

    void OnMouseUp()
    {
        if (enabled && target != null) target.SendMessage(message, argument);
    }
}
