/*
 * A PropertyAttribute that holds a displayName string for the inspector drawer; it is null unless
 * set.
 */
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200013F")]
  public class EnumFlagAttribute : PropertyAttribute {
    [global::Il2CppDummyDll.Token(Token = "0x4000AC2")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string displayName;
  }
}
