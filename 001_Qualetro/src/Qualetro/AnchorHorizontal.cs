/*
 * Horizontal alignment from Left to Right as 0 to 2; ScreenShotOption.anchorX uses it.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200021C")]
  public enum AnchorHorizontal {
    [global::Il2CppDummyDll.Token(Token = "0x4000D7F")]
    Left,

    [global::Il2CppDummyDll.Token(Token = "0x4000D80")]
    Center,

    [global::Il2CppDummyDll.Token(Token = "0x4000D81")]
    Right
  }
}
