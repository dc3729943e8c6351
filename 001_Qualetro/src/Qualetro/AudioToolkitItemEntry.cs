/*
 * Pairs a string key with an AudioToolkitItemInfo in a serializable class, a form Unity can store
 * in a list where it cannot store a dictionary.
 */
using System;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200011D")]
  [Serializable]
  public sealed class AudioToolkitItemEntry {
    [global::Il2CppDummyDll.Token(Token = "0x4000A34")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string key;

    [global::Il2CppDummyDll.Token(Token = "0x4000A35")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public AudioToolkitItemInfo value;
  }
}
