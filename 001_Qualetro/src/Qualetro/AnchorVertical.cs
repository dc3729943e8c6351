/*
 * Vertical alignment from Top to Bottom as 0 to 2; ScreenShotOption.anchorY uses it.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200021D")]
  public enum AnchorVertical {
    [global::Il2CppDummyDll.Token(Token = "0x4000D83")]
    Top,

    [global::Il2CppDummyDll.Token(Token = "0x4000D84")]
    Middle,

    [global::Il2CppDummyDll.Token(Token = "0x4000D85")]
    Bottom
  }
}
