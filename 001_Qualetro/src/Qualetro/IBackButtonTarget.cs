/*
 * Declares a back action, GoBack, and a bool check, CanGoBack, that callers can test first.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001E6")]
  public interface IBackButtonTarget {
    [global::Il2CppDummyDll.Token(Token = "0x6001555")]
    void GoBack();

    [global::Il2CppDummyDll.Token(Token = "0x6001554")]
    bool CanGoBack();
  }
}
