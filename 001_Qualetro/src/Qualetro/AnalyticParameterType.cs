/*
 * Three analytic parameter types, numbered 0 to 2, with Any as the default.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000109")]
  public enum AnalyticParameterType {
    [global::Il2CppDummyDll.Token(Token = "0x4000A14")]
    Any,

    [global::Il2CppDummyDll.Token(Token = "0x4000A15")]
    StringString,

    [global::Il2CppDummyDll.Token(Token = "0x4000A16")]
    StringObject
  }
}
