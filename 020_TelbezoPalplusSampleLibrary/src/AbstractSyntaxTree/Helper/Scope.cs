using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    /// <summary>
    /// Nesting prefix of identifiers
    /// </summary>
    internal static class Scope
    {
        /// <summary>
        /// Initializes the <see cref="Scope" /> class.
        /// </summary>
        static Scope()
        {
            Prefix = "";
        }

        /// <summary>
        /// Gets the prefix containing the level name.
        /// </summary>
        /// <value>
        /// The prefix.
        /// </value>
        public static string Prefix { get; private set; }

        /// <summary>
        /// Clears this prefix.
        /// </summary>
        public static void Clear()
        {
            // The state is static and shared across all parses, so it must be cleared between
            // compilations.
            Prefix = "";
        }

        /// <summary>
        /// Gets the outer level prefix.
        /// </summary>
        /// <value>The outer level prefix.</value>
        public static string OuterLevelPrefix
        {
            get
            {
                // This returns the outermost level. For example, "m.p.q" gives "m", and a prefix
                // with no dot is returned unchanged.
                var dotIndex = Prefix.IndexOf('.');
                var length = Prefix.Length;
                if (dotIndex < 0)
                {
                    return Prefix;
                }

                return Prefix.Remove(dotIndex, length - dotIndex);
            }
        }

        /// <summary>
        /// Opens a new scope with the specified level.
        /// </summary>
        /// <param name="level">The level.</param>
        public static void Open(string level)
        {
            // The first level gets no leading dot. For example, Open("p") on "m" gives "m.p".
            if (string.IsNullOrEmpty(Prefix))
            {
                Prefix = level;
            }
            else
            {
                Prefix = Prefix + '.' + level;
            }
        }

        /// <summary>
        /// Closes the current scope.
        /// </summary>
        public static void Close()
        {
            // This drops the innermost level. For example, "m.p" becomes "m", and a single level
            // becomes "".
            var dotIndex = Prefix.LastIndexOf('.');
            var length = Prefix.Length;
            if (dotIndex >= 0)
            {
                Prefix = Prefix.Remove(dotIndex, length - dotIndex);
            }
            else
            {
                Prefix = "";
            }
        }

        /// <summary>
        /// Creates the qualified name of the specified identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>The qualified name.</returns>
        public static string CreateQualified(string identifier)
        {
            // With an empty prefix the result starts with a dot, for example ".x".
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Prefix, identifier);
        }

        /// <summary>
        /// Replaces the name of the current scope with the specified level name.
        /// </summary>
        /// <param name="level">The level.</param>
        public static void Set(string level)
        {
            // This keeps only the outermost level. For example, Set("r") on "m.p.q" gives "m.r".
            Prefix = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", OuterLevelPrefix, level);
        }
    }
}
