/*
 * Pairs a name with a UIPanel prefab in a serializable class, so panels can be listed by name in
 * the inspector.
 */
using System;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001ED")]
  [Serializable]
  public class PanelPrefab {
    [global::Il2CppDummyDll.Token(Token = "0x4000C7D")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string name;

    [global::Il2CppDummyDll.Token(Token = "0x4000C7E")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public UIPanel prefab;
  }
}
