// Stand-in for NGUI's UIFont (UI package not available outside Unity): a bitmap font asset; no glyphs.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
