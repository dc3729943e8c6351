// Stand-in for NGUI's SpringPanel (UI package not available outside Unity): moves a panel's object toward a target position a
// little each frame, shifting the panel's clip offset the other way so the clip region stays in place, and calls onFinished there.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;

    public float strength = 10f;

    public OnFinished onFinished;

    private UIPanel panel;

    private void Awake()
    {
        panel = GetComponent<UIPanel>();
    }

    private void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = before + (target - before) * Mathf.Clamp01(strength * Time.unscaledDeltaTime);
        if ((after - target).sqrMagnitude < 0.01f)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        if (panel != null)
        {
            panel.clipOffset -= new Vector2(after.x - before.x, after.y - before.y);
        }
        if (!enabled && onFinished != null)
        {
            onFinished();
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
