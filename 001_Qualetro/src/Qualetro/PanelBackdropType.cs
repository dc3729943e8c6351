/*
 * Backdrop styles numbered 0 to 3; None is 0, so an unset field reads as None.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001EC")]
  public enum PanelBackdropType {
    [global::Il2CppDummyDll.Token(Token = "0x4000C79")]
    None,

    [global::Il2CppDummyDll.Token(Token = "0x4000C7A")]
    Transparent,

    [global::Il2CppDummyDll.Token(Token = "0x4000C7B")]
    Gray,

    [global::Il2CppDummyDll.Token(Token = "0x4000C7C")]
    Black
  }
}
