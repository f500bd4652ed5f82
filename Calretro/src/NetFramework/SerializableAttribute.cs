/*
 * Empty marker attribute for classes, structs, enums and delegates; derived classes do not inherit
 * it.
 */
namespace Calretro.NetFramework
{
    using System;

    [AttributeUsage(
        AttributeTargets.Class
            | AttributeTargets.Struct
            | AttributeTargets.Enum
            | AttributeTargets.Delegate,
        Inherited = false)]
    public sealed class SerializableAttribute : Attribute
    {
    }
}
