/*
 * Values are grouped by tens: 1, then 11 to 12, then 21 to 24. None of them is 0, so an unset
 * field of this type equals no member.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000168")]
  public enum COORDINATE_SYSTEM {
    [global::Il2CppDummyDll.Token(Token = "0x4000B28")]
    normal = 1,

    [global::Il2CppDummyDll.Token(Token = "0x4000B29")]
    toQualetro = 11,

    [global::Il2CppDummyDll.Token(Token = "0x4000B2A")]
    toNormal = 12,

    // Rotations between spaces, used by QuaternionExtension.ToQuaternion.
    OBJECT2WORLD = 21,

    OBJECT2PLANE = 22,

    PLANE2CAMERA = 23,

    OBJECT2CAMERA = 24
  }
}
