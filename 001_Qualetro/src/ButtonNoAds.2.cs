using Qualetro;
using UnityEngine;

/// <summary>
/// This class declares nothing, so all behaviour comes from BindGameObjectToggle.
/// </summary>
public class ButtonNoAds : BindGameObjectToggle
{
}
