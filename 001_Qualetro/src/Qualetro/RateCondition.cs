/*
 * Three kinds of condition, numbered 0 to 2; RatePromptRule.condition pairs one of them with an
 * amount.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000217")]
  public enum RateCondition {
    [global::Il2CppDummyDll.Token(Token = "0x4000D6C")]
    LaunchTime,

    [global::Il2CppDummyDll.Token(Token = "0x4000D6D")]
    Count,

    [global::Il2CppDummyDll.Token(Token = "0x4000D6E")]
    Time
  }
}
