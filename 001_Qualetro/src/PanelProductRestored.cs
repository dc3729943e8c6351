/// <summary>
/// A dismissable notice panel that the close button, the back action and a touch falling through to
/// the screen each close.
/// </summary>
public sealed class PanelProductRestored : PanelBase
{
    // Fields
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x7829F8
    private UIButton btnClose; // 0xC8
    // Methods
    public override void GoBack()
    {
        // Back runs the close handler, so every way out ends in the same Close call.
        OnClick_Close();
    }
    protected override void OnStart()
    {
        EventDelegate.Set(btnClose.onClick, OnClick_Close);
        CatchFallThroughTouchEvent(OnClick_Screen);
    }
    private void OnClick_Close()
    {
        Close();
    }
    private void OnClick_Screen()
    {
        Close();
    }
    public PanelProductRestored() { }
}
