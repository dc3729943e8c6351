/*
 * Two repeat modes for the rating prompt, with Once as 0.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000219")]
  public enum RatePromptRepeatType {
    [global::Il2CppDummyDll.Token(Token = "0x4000D76")]
    Once,

    [global::Il2CppDummyDll.Token(Token = "0x4000D77")]
    Rated
  }
}
