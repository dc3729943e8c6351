// Stand-in for NGUI's UISpriteData (UI package not available outside Unity): the name, rectangle and padding of a sprite in an atlas.
[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
    public int paddingLeft;
    public int paddingRight;
    public int paddingTop;
    public int paddingBottom;
}
