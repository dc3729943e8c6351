/*
 * Loads a Unity Object of type T by name, with an optional path given as a second string.
 */
using UnityEngine;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000118")]
  public interface IResourceAssetProviderImpl {
    [global::Il2CppDummyDll.Token(Token = "0x6000E86")]
    T Load<T>(string name) where T : Object;

    [global::Il2CppDummyDll.Token(Token = "0x6000E87")]
    T Load<T>(string name, string path) where T : Object;
  }
}
