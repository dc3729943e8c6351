// Stand-in for NGUI's UILabel (UI package not available outside Unity): a widget that keeps its text; no glyphs are laid out.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeHeight,
        ResizeFreely,
    }

    public enum Modifier
    {
        None,
        ToUppercase,
        ToLowercase,
        Custom = 255,
    }

    [HideInInspector]
    [SerializeField]
    protected string mText = "";

    public string text
    {
        get => mText;
        set => mText = value ?? "";
    }
}
