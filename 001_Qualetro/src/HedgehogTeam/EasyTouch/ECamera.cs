/*
 * Pairs a Unity Camera with a guiCamera flag in a serializable class, so both can be set together
 * in the inspector.
 */
using UnityEngine;

namespace HedgehogTeam.EasyTouch {
  [global::Il2CppDummyDll.Token(Token = "0x20002C9")]
  [global::System.Serializable]
  public class ECamera {
    [global::Il2CppDummyDll.Token(Token = "0x4001074")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public Camera camera;

    [global::Il2CppDummyDll.Token(Token = "0x4001075")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public bool guiCamera;
  }
}
