/*
 * A PropertyAttribute that carries an object array of choices for an inspector popup.
 */
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000148")]
  public class PopupAttribute : PropertyAttribute {
    [global::Il2CppDummyDll.Token(Token = "0x4000ACF")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public object[] list;
  }
}
