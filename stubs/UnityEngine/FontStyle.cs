// Stand-in for UnityEngine.FontStyle (engine not available outside Unity): the style a label asks its font for.
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }
}
