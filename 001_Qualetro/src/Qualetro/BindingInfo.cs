/*
 * Names one binding and its BindingFieldType; a newly constructed instance has a null name and
 * type Int, the enum's zero value.
 */
using System;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001BE")]
  [Serializable]
  public class BindingInfo {
    [global::Il2CppDummyDll.Token(Token = "0x4000BE5")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string name;

    [global::Il2CppDummyDll.Token(Token = "0x4000BE6")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public BindingFieldType type;
  }
}
