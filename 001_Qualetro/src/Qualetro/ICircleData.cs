/*
 * Exposes a circle as three read-write floats, a position x and y and a radius. Code that moves or
 * resizes circles can therefore work with any class that stores these values.
 */
namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x20001A2")]
  public interface ICircleData {
    [global::Il2CppDummyDll.Token(Token = "0x170002A1")]
    float x { [global::Il2CppDummyDll.Token(Token = "0x60012F5")] get; [global::Il2CppDummyDll.Token(Token = "0x60012F6")] set; }

    [global::Il2CppDummyDll.Token(Token = "0x170002A2")]
    float y { [global::Il2CppDummyDll.Token(Token = "0x60012F7")] get; [global::Il2CppDummyDll.Token(Token = "0x60012F8")] set; }

    [global::Il2CppDummyDll.Token(Token = "0x170002A3")]
    float radius { [global::Il2CppDummyDll.Token(Token = "0x60012F9")] get; [global::Il2CppDummyDll.Token(Token = "0x60012FA")] set; }
  }
}
