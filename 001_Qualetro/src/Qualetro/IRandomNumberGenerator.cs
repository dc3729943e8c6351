/*
 * A seedable float source: seed it with a uint or a string, then call Next for each value.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x2000190")]
  public interface IRandomNumberGenerator {
    [global::Il2CppDummyDll.Token(Token = "0x600128D")]
    void Seed(uint seed);

    [global::Il2CppDummyDll.Token(Token = "0x600128E")]
    void Seed(string seed);

    [global::Il2CppDummyDll.Token(Token = "0x600128F")]
    float Next();
  }
}
