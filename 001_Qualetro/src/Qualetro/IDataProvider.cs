/*
 * An untyped value holder: Value reads it, SetValue writes it, and listeners subscribe to
 * onValueChanged with a DataContext.ValueChangedDelegate.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001CC")]
  public interface IDataProvider {
    [global::Il2CppDummyDll.Token(Token = "0x14000008")]
    event DataContext.ValueChangedDelegate onValueChanged;

    [global::Il2CppDummyDll.Token(Token = "0x170002B4")]
    object Value { [global::Il2CppDummyDll.Token(Token = "0x600148A")] get; }

    [global::Il2CppDummyDll.Token(Token = "0x600148B")]
    void SetValue(object value);
  }
}
