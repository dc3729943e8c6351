/*
 * A PropertyAttribute that holds a System.Type, enforcedType, for an inspector drawer to check
 * against; it is null unless set.
 */
using System;
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000144")]
  public class InspectorTypeEnforcerAttribute : PropertyAttribute {
    [global::Il2CppDummyDll.Token(Token = "0x4000ACA")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public Type enforcedType;
  }
}
