/*
 * Something identified by a string Hash, its only read-only property.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001D3")]
  public interface ISignal {
    [global::Il2CppDummyDll.Token(Token = "0x170002B8")]
    string Hash { [global::Il2CppDummyDll.Token(Token = "0x60014A5")] get; }
  }
}
