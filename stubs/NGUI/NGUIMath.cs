// Stand-in for NGUI's NGUIMath (UI package not available outside Unity): the bounds of the widgets under a transform, or of a box, in another transform's space.
using UnityEngine;

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform trans) => CalculateRelativeWidgetBounds(trans, trans);

    /// The bounds, in relativeTo's space, of the widgets under content (each a width x height rectangle centred on its object).
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        if (content == null || relativeTo == null)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        Matrix4x4 toLocal = relativeTo.worldToLocalMatrix;
        bool any = false;
        Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget widget in content.GetComponentsInChildren<UIWidget>())
        {
            Matrix4x4 toWorld = widget.cachedTransform.localToWorldMatrix;
            for (int i = 0; i < 4; i++)
            {
                Vector3 corner = new Vector3((i % 2 == 0 ? -0.5f : 0.5f) * widget.width, (i < 2 ? -0.5f : 0.5f) * widget.height, 0f);
                Vector3 point = toLocal.MultiplyPoint3x4(toWorld.MultiplyPoint3x4(corner));
                if (any)
                {
                    bounds.Encapsulate(point);
                }
                else
                {
                    bounds = new Bounds(point, Vector3.zero);
                    any = true;
                }
            }
        }
        return bounds;
    }

    /// The world-space box bounds as seen in relativeTo's space: the bounds of its eight corners there.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Bounds bounds)
    {
        Matrix4x4 toLocal = relativeTo.worldToLocalMatrix;
        Vector3 min = bounds.min;
        Vector3 max = bounds.max;
        Bounds result = new Bounds(toLocal.MultiplyPoint3x4(min), Vector3.zero);
        for (int i = 1; i < 8; i++)
        {
            result.Encapsulate(toLocal.MultiplyPoint3x4(new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z)));
        }
        return result;
    }
}
