/*
 * A serializable struct of three floats, h, s and l, for a color held as hue, saturation and
 * lightness; no range is enforced on them here.
 */
using System;
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000151")]
  [Serializable]
  public struct ColorHSL {
    [global::Il2CppDummyDll.Token(Token = "0x4000AE3")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x0")]
    public float h;

    [global::Il2CppDummyDll.Token(Token = "0x4000AE4")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x4")]
    public float s;

    [global::Il2CppDummyDll.Token(Token = "0x4000AE5")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x8")]
    public float l;
  }
}
