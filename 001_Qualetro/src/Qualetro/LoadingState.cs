/*
 * Four stages of an open and close cycle, numbered 0 to 3; Opening is 0, so it is the default.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001E9")]
  public enum LoadingState {
    [global::Il2CppDummyDll.Token(Token = "0x4000C70")]
    Opening,

    [global::Il2CppDummyDll.Token(Token = "0x4000C71")]
    Opened,

    [global::Il2CppDummyDll.Token(Token = "0x4000C72")]
    Closing,

    [global::Il2CppDummyDll.Token(Token = "0x4000C73")]
    Closed
  }
}
