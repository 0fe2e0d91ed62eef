using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Formatting of message texts in the invariant culture.
    /// </summary>
    internal static class StringFormatExtension
    {
        /// <summary>
        /// Formats the string with the arguments in the invariant culture.
        /// </summary>
        public static string FormatInvariant(this string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }
    }
}
