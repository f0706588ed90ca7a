// Stand-in for the Il2CppDummyDll attributes that mark code recovered from an IL2CPP build: they carry their values and do nothing.
using System;

namespace Il2CppDummyDll
{
    public sealed class TokenAttribute : Attribute
    {
        public string Token { get; set; }
    }

    public sealed class AddressAttribute : Attribute
    {
        public string RVA { get; set; }

        public string Offset { get; set; }

        public string VA { get; set; }

        public string Slot { get; set; }
    }

    public sealed class FieldOffsetAttribute : Attribute
    {
        public string Offset { get; set; }
    }

    public sealed class AttributeAttribute : Attribute
    {
        public string Name { get; set; }

        public string RVA { get; set; }

        public string Offset { get; set; }
    }
}
