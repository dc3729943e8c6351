// Stand-in for NGUI's UITexture (UI package not available outside Unity): a widget showing one texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    [HideInInspector]
    [SerializeField]
    private Texture mTexture;

    public Texture mainTexture
    {
        get => mTexture;
        set => mTexture = value;
    }
}
