/*
 * Holds two lists of server name strings, one global and one for China, on a class derived from
 * SingletonSO<NTPServers>. The Space and Reorderable attributes on each list let it be spaced out
 * and reordered in the inspector, so the order of its entries is set by editing rather than in
 * code.
 */
using System.Collections.Generic;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000221")]
  public sealed class NTPServers : SingletonSO<NTPServers> {
    [global::Il2CppDummyDll.Token(Token = "0x4000D93")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    [global::Il2CppDummyDll.Attribute(Name = "SpaceAttribute", RVA = "0x785310", Offset = "0x785310")]
    [global::Il2CppDummyDll.Attribute(Name = "ReorderableAttribute", RVA = "0x785310", Offset = "0x785310")]
    public List<string> globalServers;

    [global::Il2CppDummyDll.Token(Token = "0x4000D94")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
    [global::Il2CppDummyDll.Attribute(Name = "SpaceAttribute", RVA = "0x78536C", Offset = "0x78536C")]
    [global::Il2CppDummyDll.Attribute(Name = "ReorderableAttribute", RVA = "0x78536C", Offset = "0x78536C")]
    public List<string> chinaServers;
  }
}
