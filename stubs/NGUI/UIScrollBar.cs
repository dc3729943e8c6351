// Stand-in for NGUI's UIScrollBar (UI package not available outside Unity): a slider whose value is the scroll position.
public class UIScrollBar : UISlider
{
}
