/*
 * Reads and writes keyed data, with each call taking either an int or a string key; GetData
 * returns an IDataProvider, and SetData takes an untyped object.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001CB")]
  public interface IDataContext {
    [global::Il2CppDummyDll.Token(Token = "0x6001484")]
    IDataProvider GetData(int type);

    [global::Il2CppDummyDll.Token(Token = "0x6001485")]
    IDataProvider GetData(string type);

    [global::Il2CppDummyDll.Token(Token = "0x6001486")]
    void SetData(int type, object value);

    [global::Il2CppDummyDll.Token(Token = "0x6001487")]
    void SetData(string type, object value);
  }
}
