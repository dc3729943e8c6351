/*
 * A PropertyAttribute that carries two strings, prop and cond, for an inspector drawer to read;
 * both are null unless set.
 */
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200013D")]
  public class DisableAttribute : PropertyAttribute {
    [global::Il2CppDummyDll.Token(Token = "0x4000ABF")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string prop;

    [global::Il2CppDummyDll.Token(Token = "0x4000AC0")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public string cond;
  }
}
