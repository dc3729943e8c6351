/*
 * A PropertyAttribute with one flag, embeded, which is false unless set where the attribute is
 * applied.
 */
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200013E")]
  public class EmbedInspectorAttribute : PropertyAttribute {
    [global::Il2CppDummyDll.Token(Token = "0x4000AC1")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public bool embeded;
  }
}
