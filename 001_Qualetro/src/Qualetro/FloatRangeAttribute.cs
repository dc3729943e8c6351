/*
 * A PropertyAttribute that gives float bounds, minLimit and maxLimit, for an inspector drawer;
 * both are 0 unless set where it is applied.
 */
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000143")]
  public class FloatRangeAttribute : PropertyAttribute {
    [global::Il2CppDummyDll.Token(Token = "0x4000AC8")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public float minLimit;

    [global::Il2CppDummyDll.Token(Token = "0x4000AC9")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x14")]
    public float maxLimit;
  }
}
