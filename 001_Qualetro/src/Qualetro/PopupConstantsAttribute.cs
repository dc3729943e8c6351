/*
 * A PropertyAttribute that names a System.Type; it can be applied with or without that type, and
 * the parameterless form leaves type null.
 */
using System;
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000149")]
  public class PopupConstantsAttribute : PropertyAttribute {
    [global::Il2CppDummyDll.Token(Token = "0x4000AD0")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public Type type;

    public PopupConstantsAttribute() {
    }

    // type holds the constants offered in the popup
    public PopupConstantsAttribute(Type type) {
      this.type = type;
    }
  }
}
