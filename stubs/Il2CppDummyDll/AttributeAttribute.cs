// Stand-in for the Il2CppDummyDll attribute the decompiler left to record an attribute it could not restore; it carries no behaviour.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class AttributeAttribute : Attribute
    {
        public string Name;
        public string RVA;
        public string Offset;
    }
}
