/*
 * Ties a language to three font names, for headers, normal text and numbers, in a serializable
 * class; every field is a string, so fonts are named here, not held as asset references.
 */
using System;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001E1")]
  [Serializable]
  public class LanguageSetting {
    [global::Il2CppDummyDll.Token(Token = "0x4000C59")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string language;

    [global::Il2CppDummyDll.Token(Token = "0x4000C5A")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public string fontHeader;

    [global::Il2CppDummyDll.Token(Token = "0x4000C5B")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
    public string fontNormal;

    [global::Il2CppDummyDll.Token(Token = "0x4000C5C")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x28")]
    public string fontNumber;
  }
}
