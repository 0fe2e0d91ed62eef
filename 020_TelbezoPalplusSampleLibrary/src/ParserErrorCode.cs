namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides enumeration of the error codes raised by the parser.
	/// </summary>
	public enum ParserErrorCode
	{
		/// <summary>
		///    An internal error of the parser.
		/// </summary>
		InternalParserError,
		/// <summary>
		///    The grammar table could not be loaded.
		/// </summary>
		GrammarTableNotLoaded,
		/// <summary>
		///    A block comment is not closed.
		/// </summary>
		BlockCommentDelimiterMissing,
		/// <summary>
		///    A lexical error.
		/// </summary>
		LexicalError,
		/// <summary>
		///    A syntax error.
		/// </summary>
		SyntaxError,
	}
}
