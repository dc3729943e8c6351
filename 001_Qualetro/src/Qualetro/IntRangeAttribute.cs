/*
 * The integer counterpart of FloatRangeAttribute: a PropertyAttribute with int minLimit and
 * maxLimit for an inspector drawer, both 0 unless set.
 */
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000146")]
  public class IntRangeAttribute : PropertyAttribute {
    [global::Il2CppDummyDll.Token(Token = "0x4000ACD")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public int minLimit;

    [global::Il2CppDummyDll.Token(Token = "0x4000ACE")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x14")]
    public int maxLimit;
  }
}
