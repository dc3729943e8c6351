/*
 * Describes how a screenshot is sized and placed: a target width and height, a horizontal and a
 * vertical anchor each with its own offset, and a crop mode and a scale mode. The float fields
 * carry Unity's Delayed attribute, so the inspector applies an edit only when editing ends. Both
 * anchors default to their 0 member, Left and Top, and both option enums default to Cover.
 */
using System;
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200021F")]
  [Serializable]
  public sealed class ScreenShotOption {
    [global::Il2CppDummyDll.Token(Token = "0x4000D8D")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    [global::Il2CppDummyDll.Attribute(Name = "DelayedAttribute", RVA = "0x7852D0", Offset = "0x7852D0")]
    public float width;

    [global::Il2CppDummyDll.Token(Token = "0x4000D8E")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x14")]
    [global::Il2CppDummyDll.Attribute(Name = "DelayedAttribute", RVA = "0x7852E0", Offset = "0x7852E0")]
    public float height;

    [global::Il2CppDummyDll.Token(Token = "0x4000D8F")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public AnchorHorizontal anchorX;

    [global::Il2CppDummyDll.Token(Token = "0x4000D90")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
    [global::Il2CppDummyDll.Attribute(Name = "DelayedAttribute", RVA = "0x7852F0", Offset = "0x7852F0")]
    public float offsetX;

    [global::Il2CppDummyDll.Token(Token = "0x4000D91")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
    public AnchorVertical anchorY;

    [global::Il2CppDummyDll.Token(Token = "0x4000D92")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x24")]
    [global::Il2CppDummyDll.Attribute(Name = "DelayedAttribute", RVA = "0x785300", Offset = "0x785300")]
    public float offsetY;

    public CropOption cropOption;

    public ScaleOption scaleOption;

    /// <summary>
    /// Cover scales the capture to cover width by height and crops it at anchorX.
    /// </summary>
    public enum CropOption {
      Cover,
      Stretch,
      PreserveSize
    }

    /// <summary>
    /// Shares the Cover and Stretch names with CropOption, but it is a separate type, so its values
    /// do not convert to CropOption without a cast.
    /// </summary>
    public enum ScaleOption {
      Cover,
      Stretch
    }
  }
}
