// Stand-in for the Il2CppDummyDll attribute the decompiler left on types and members; it carries no behaviour.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }
}
