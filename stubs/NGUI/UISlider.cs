// Stand-in for NGUI's UISlider (UI package not available outside Unity): a progress bar the player can drag.
public class UISlider : UIProgressBar
{
}
