/*
 * Three reward triggers numbered 0 to 2; None is 0 and is therefore the default.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001BC")]
  public enum PromotionReward {
    [global::Il2CppDummyDll.Token(Token = "0x4000BDC")]
    None,

    [global::Il2CppDummyDll.Token(Token = "0x4000BDD")]
    Click,

    [global::Il2CppDummyDll.Token(Token = "0x4000BDE")]
    Install
  }
}
