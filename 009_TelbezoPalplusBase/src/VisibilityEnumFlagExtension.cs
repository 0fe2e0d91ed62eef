using System;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// This extension method needs to be available in .NET 3.5 Compact Framework
    /// Only works with Compact Framework .NET 4+, because the library was compiled with this version.
	/// See http://msdn.microsoft.com/en-us/library/system.enum.hasflag.aspx
	/// </summary>
    public static class VisibilityEnumFlagExtension
    {
        [PublicAPI]
        public static VisibilityComponents GetComponentsFlags(this VisibilityLevels variable)
        {
            // This cast is valid because every VisibilityLevels value is a combination of
            // VisibilityComponents bits.
            return (VisibilityComponents)variable;
        }

        [PublicAPI]
        public static bool HasComponent(this VisibilityLevels visibilityLevels, VisibilityComponents components)
        {
            ulong numericComponents = Convert.ToUInt64(components);
            // True only when all the requested component bits are set.
            return ((Convert.ToUInt64(visibilityLevels) & numericComponents) == numericComponents);
        }

        [PublicAPI]
        public static bool HasFlag(this Enum variable, Enum value)
        {
            // A null variable yields false rather than throwing.
            if (variable == null)
                return false;

            if (value == null)
                throw new ArgumentNullException("value");

            // Not as good as the .NET 4 version of this function, but should be good enough
            if (value.GetType() != variable.GetType())
            {
                throw new ArgumentException(string.Format(
                    "Enumeration type mismatch.  The flag is of type '{0}', was expecting '{1}'.",
                    value.GetType(), variable.GetType()));
            }

            ulong numericValue = Convert.ToUInt64(value);
            return ((Convert.ToUInt64(variable) & numericValue) == numericValue);
        }
    }
}
