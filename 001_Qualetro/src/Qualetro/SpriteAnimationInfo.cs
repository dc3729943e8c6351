/*
 * One animation frame: a Sprite and the float duration it shows for, in a serializable class so
 * frames can be listed in the inspector.
 */
using System;
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000137")]
  [Serializable]
  public class SpriteAnimationInfo {
    [global::Il2CppDummyDll.Token(Token = "0x4000A92")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public Sprite frame;

    [global::Il2CppDummyDll.Token(Token = "0x4000A93")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public float duration;
  }
}
