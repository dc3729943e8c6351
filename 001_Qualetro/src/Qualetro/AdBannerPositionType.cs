/*
 * Two banner positions; Bottom is 0, so it is the default.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000103")]
  public enum AdBannerPositionType {
    [global::Il2CppDummyDll.Token(Token = "0x40009E8")]
    Bottom,

    [global::Il2CppDummyDll.Token(Token = "0x40009E9")]
    Top
  }
}
