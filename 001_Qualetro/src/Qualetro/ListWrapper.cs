/*
 * Wraps a List<T> as the single field, items, of a serializable class.
 */
using System;
using System.Collections.Generic;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000154")]
  [Serializable]
  public class ListWrapper<T> {
    [global::Il2CppDummyDll.Token(Token = "0x4000AF0")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x0")]
    public List<T> items;
  }
}
