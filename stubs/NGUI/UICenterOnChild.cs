// Stand-in for NGUI's UICenterOnChild (UI package not available outside Unity): springs its scroll view so that a given child sits
// at the centre of the clip region, and reports that child.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;

    public OnCenterCallback onCenter;

    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || target == null)
        {
            return;
        }
        UIScrollView scroll = panel.GetComponent<UIScrollView>();
        Vector3 local = panel.cachedTransform.worldToLocalMatrix.MultiplyPoint3x4(target.position);
        Vector3 offset = new Vector3(local.x - panel.clipRange.x, local.y - panel.clipRange.y, 0f);
        if (scroll != null && scroll.movement == UIScrollView.Movement.Horizontal)
        {
            offset.y = 0f;
        }
        else if (scroll != null && scroll.movement == UIScrollView.Movement.Vertical)
        {
            offset.x = 0f;
        }
        SpringPanel.Begin(panel.gameObject, panel.cachedTransform.localPosition - offset, springStrength);
        onCenter?.Invoke(target.gameObject);
    }
}
