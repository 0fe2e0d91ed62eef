using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    /// <summary>
    /// Represents the position of a source code string that can be used for error messages.
    /// </summary>
    internal class SourcePosition
    {
        #region Properties ...

        public int Line { get; private set; }

        public int Column { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourcePosition"/> class.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="column">The column.</param>
        public SourcePosition(int line, int column)
        {
            Line = line;
            Column = column;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourcePosition"/> class.
        /// </summary>
        /// <param name="token">The token.</param>
        public SourcePosition(Token token)
        {
            // The position comes from the token's start, not its end.
            Line = token.StartLine;
            Column = token.StartColumn;
        }

        #endregion Properties

        #region Methods ...

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // The format is "line(column)", for example 3 and 7 give "3(7)".
            return string.Format(
                       CultureInfo.InvariantCulture,
                       "{0}({1})",
                       Line,
                       Column);
        }

        #endregion Methods
    }
}
