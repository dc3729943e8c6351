// Stand-in for NGUI's NGUITools (UI package not available outside Unity): the object and camera queries the game calls.
using System.Linq;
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

    /// The camera that draws layer: a UI camera whose culling mask holds it, else any enabled camera whose mask does.
    public static Camera FindCameraForLayer(int layer)
        => UICamera.list.Select(c => c.GetComponent<Camera>()).Concat(Camera.allCameras)
            .FirstOrDefault(c => c != null && c.enabled && (c.cullingMask & (1 << layer)) != 0);
}
