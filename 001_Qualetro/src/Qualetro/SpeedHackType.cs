/*
 * Two modes, Tick as 1 and Time as 2; the default 0 matches neither.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200013B")]
  public enum SpeedHackType {
    [global::Il2CppDummyDll.Token(Token = "0x4000ABD")]
    Tick = 1,

    [global::Il2CppDummyDll.Token(Token = "0x4000ABE")]
    Time
  }
}
