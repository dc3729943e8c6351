/*
 * One RateCondition with an int amount in a serializable struct; the default value is LaunchTime
 * with amount 0.
 */
using System;

namespace Qualetro {
  [global::Il2CppDummyDll.Token(Token = "0x200021A")]
  [Serializable]
  public struct RatePromptRule {
    [global::Il2CppDummyDll.Token(Token = "0x4000D78")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x0")]
    public RateCondition condition;

    [global::Il2CppDummyDll.Token(Token = "0x4000D79")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x4")]
    public int amount;
  }
}
