/*
 * Five analytics services, numbered 0 to 4 in declared order, so Fabric is the default of an unset
 * field.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200010A")]
  public enum AnalyticServiceType {
    [global::Il2CppDummyDll.Token(Token = "0x4000A18")]
    Fabric,

    [global::Il2CppDummyDll.Token(Token = "0x4000A19")]
    Facebook,

    [global::Il2CppDummyDll.Token(Token = "0x4000A1A")]
    Google,

    [global::Il2CppDummyDll.Token(Token = "0x4000A1B")]
    Unity,

    [global::Il2CppDummyDll.Token(Token = "0x4000A1C")]
    Flurry
  }
}
