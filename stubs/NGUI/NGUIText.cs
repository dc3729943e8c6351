// Stand-in for NGUI's NGUIText (UI package not available outside Unity): the text alignment type; no text is laid out.
public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }
}
