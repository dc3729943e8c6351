// Stand-in for NGUI's UICamera (UI package not available outside Unity): the UI's event source. No screen is read: the host (the
// start and the tests) delivers a touch with Notify(target, "OnClick", null), which sends the message by name as NGUI does; a
// touch that hits no widget goes to fallThrough, and the host sets lastEventPosition to the touch's screen position.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static List<UICamera> list = new List<UICamera>();

    public static UICamera current;

    public static GameObject fallThrough;

    public static Vector2 lastEventPosition;

    private static int mNotifying;

    private void OnEnable()
    {
        list.Add(this);
    }

    private void OnDisable()
    {
        list.Remove(this);
    }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (mNotifying > 10 || !NGUITools.GetActive(go))
        {
            return;
        }
        mNotifying++;
        try
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
        finally
        {
            mNotifying--;
        }
    }
}
