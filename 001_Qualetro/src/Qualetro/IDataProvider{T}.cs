/*
 * Adds a typed Value and SetValue that hide the object-typed ones of IDataProvider, so
 * implementers supply both forms.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001CD")]
  public interface IDataProvider<T> : IDataProvider {
    [global::Il2CppDummyDll.Token(Token = "0x170002B5")]
    T Value { [global::Il2CppDummyDll.Token(Token = "0x600148C")] get; }

    [global::Il2CppDummyDll.Token(Token = "0x600148D")]
    void SetValue(T value);
  }
}
