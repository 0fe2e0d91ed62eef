using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    /// <summary>
    /// Extension methods for strings.
    /// </summary>
    internal static class StringExtension
    {
        /// <summary>
        /// Returns the string with its first letter in lower case.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>The string with a lower case first letter, or an empty string.</returns>
        public static string ToLowerFirstLetter(this string source)
        {
            // Null becomes an empty string. The lowering uses the invariant culture, for example
            // "Abc" becomes "abc".
            if (string.IsNullOrEmpty(source))
            {
                return string.Empty;
            }

            var characters = source.ToCharArray();
            characters[0] = char.ToLower(characters[0], CultureInfo.InvariantCulture);
            return new string(characters);
        }
    }
}
