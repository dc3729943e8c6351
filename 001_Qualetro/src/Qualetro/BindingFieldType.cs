/*
 * Five value kinds numbered 0 to 4, one of which BindingInfo.type stores; Int is 0, so an unset
 * BindingInfo reads as an Int binding.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001BD")]
  public enum BindingFieldType {
    [global::Il2CppDummyDll.Token(Token = "0x4000BE0")]
    Int,

    [global::Il2CppDummyDll.Token(Token = "0x4000BE1")]
    Float,

    [global::Il2CppDummyDll.Token(Token = "0x4000BE2")]
    String,

    [global::Il2CppDummyDll.Token(Token = "0x4000BE3")]
    Bool,

    [global::Il2CppDummyDll.Token(Token = "0x4000BE4")]
    BigInteger
  }
}
