// Stand-in for NGUI's UIBasicSprite (UI package not available outside Unity): the base of sprite and texture widgets.
public abstract class UIBasicSprite : UIWidget
{
}
