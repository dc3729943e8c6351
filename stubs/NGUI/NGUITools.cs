// Stand-in for NGUI's NGUITools (UI package not available outside Unity): the object queries the game calls.
using UnityEngine;

public static class NGUITools
{
    public static bool GetActive(GameObject go) => go && go.activeInHierarchy;

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        T comp = go.GetComponent<T>();
        for (Transform t = go.transform.parent; t != null && comp == null; t = t.parent)
        {
            comp = t.gameObject.GetComponent<T>();
        }
        return comp;
    }

    public static T FindInParents<T>(Transform trans) where T : Component => trans == null ? null : FindInParents<T>(trans.gameObject);
}
