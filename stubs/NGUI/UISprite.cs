// Stand-in for NGUI's UISprite (UI package not available outside Unity): a widget showing one sprite of an atlas, kept by name.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    [HideInInspector]
    [SerializeField]
    private Object mAtlas;

    [HideInInspector]
    [SerializeField]
    private string mSpriteName = "";

    public INGUIAtlas atlas
    {
        get => mAtlas as INGUIAtlas;
        set => mAtlas = value as Object;
    }

    public string spriteName
    {
        get => mSpriteName;
        set => mSpriteName = value;
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sprite = atlas?.GetSprite(mSpriteName);
        if (sprite != null)
        {
            width = sprite.width + sprite.paddingLeft + sprite.paddingRight;
            height = sprite.height + sprite.paddingTop + sprite.paddingBottom;
        }
    }
}
