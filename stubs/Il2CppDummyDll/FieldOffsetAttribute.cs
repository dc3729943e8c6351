// Stand-in for the Il2CppDummyDll attribute the decompiler left on fields; it carries no behaviour.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }
}
