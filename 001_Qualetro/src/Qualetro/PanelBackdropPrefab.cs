/*
 * Pairs a string key with a backdrop GameObject prefab in a serializable class, so keyed backdrops
 * can be listed in the inspector.
 */
using System;
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001EA")]
  [Serializable]
  public class PanelBackdropPrefab {
    [global::Il2CppDummyDll.Token(Token = "0x4000C74")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string key;

    [global::Il2CppDummyDll.Token(Token = "0x4000C75")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public GameObject value;
  }
}
