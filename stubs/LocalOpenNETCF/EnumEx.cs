// Stand-in for LocalOpenNETCF.EnumEx (the Compact Framework's missing Enum.GetValues/GetName).
using System;

namespace LocalOpenNETCF
{
    /// <summary>
    /// Enum helpers.
    /// </summary>
    public static class EnumEx
    {
        public static Array GetValues(Type EnumType)
        {
            return Enum.GetValues(EnumType);
        }

        public static string GetName(Type EnumType, object Value)
        {
            return Enum.GetName(EnumType, Value);
        }
    }
}
