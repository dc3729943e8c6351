/*
 * Three prompt modes numbered 0 to 2; None is 0, so it is the default.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200021B")]
  public enum RatePromptType {
    [global::Il2CppDummyDll.Token(Token = "0x4000D7B")]
    None,

    [global::Il2CppDummyDll.Token(Token = "0x4000D7C")]
    Once,

    [global::Il2CppDummyDll.Token(Token = "0x4000D7D")]
    ConditionPassed
  }
}
