using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using GoldParser;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Collects errors and warnings in insertion order. Most entries go through one validation path
	/// that checks the source bounds and requires a non-empty message; the parser path and the
	/// sample-level CDS methods build their entries directly.
	/// </summary>
	public class ErrorLogger : IDisposable
	{
		#region datamembers

		private bool isDisposed;
		private readonly IList<IssueLoggerEntry> entries = new List<IssueLoggerEntry>();

		#endregion


		#region constructor and destructor

		/// <summary>
		/// default constructor
		/// </summary>
		public ErrorLogger()
		{
		}

		/// <summary>
		/// constructor: for test only
		/// </summary>
		/// <param name="entries">list of entries</param>
		public ErrorLogger(IEnumerable<IssueLoggerEntry> entries)
		{
			// The entries are copied by reference in enumeration order; a null sequence throws
			// when enumerated.
			foreach (IssueLoggerEntry entry in entries)
			{
				this.entries.Add(entry);
			}
		}

		/// <summary>
		/// IDisposable implementation
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Repeated Dispose calls are harmless; only the first one clears the entries.
			if (this.isDisposed)
			{
				return;
			}

			// Clearing happens only on an explicit Dispose call, not from the finalizer path.
			if (disposing)
			{
				if (this.entries != null)
				{
					this.entries.Clear();
				}
			}

			this.isDisposed = true;
		}

		#endregion


		#region properties

		/// <summary>
		/// get number of entries with error type
		/// </summary>
		public int ErrorCount
		{
			get
			{
				// Each call scans the whole list, so the count always reflects the current
				// contents.
				return this.entries.Count(p => p.EntryType == IssueType.Error);
			}
		}

		/// <summary>
		/// get number of entries with warning type
		/// </summary>
		public int WarningCount
		{
			get
			{
				return this.entries.Count(p => p.EntryType == IssueType.Warning);
			}
		}

		/// <summary>
		/// get the text of the last error added
		/// </summary>
		public string LastErrorReason
		{
			get
			{
				// Throwing when no error is present is part of this property's contract, so
				// callers check ErrorCount first or handle InvalidOperationException. ErrorCount
				// and the loop below each walk the list once.
				if(this.ErrorCount == 0)
				{
					//To avoid breaking changes
					throw new InvalidOperationException("no error entries in list");
				}

				// The search runs backwards so the most recent error wins, skipping any warnings
				// that were added after it.
				for (int i = this.entries.Count - 1; i >= 0; i--)
				{
					if (this.entries[i].EntryType == IssueType.Error)
					{
						return this.entries[i].ErrorText;
					}
				}

				//To avoid breaking changes
				throw new InvalidOperationException("ErrorCount > 0, but no error entry type found: Programming Error!");
			}
		}

		/// <summary>
		/// gets/sets a reference to the GOLD parser object used for compiling samples
		/// </summary>
		public Parser Parser { get; set; }

		#endregion


		#region internal methods

		/// <summary>
		/// The index follows insertion order; an index outside 0..Count-1 throws from the
		/// underlying list.
		/// </summary>
		internal IssueLoggerEntry this[int index]
		{
			get
			{
				return this.entries[index];
			}
		}

		/// <summary>
		/// This returns a copy in insertion order; entries added or cleared later do not change an
		/// array that has already been returned.
		/// </summary>
		public IssueLoggerEntry[] ToArray()
		{
			IssueLoggerEntry[] array = new IssueLoggerEntry[this.entries.Count];
			int index = 0;
			foreach (IssueLoggerEntry entry in this.entries)
			{
				array[index] = entry;
				++index;
			}

			return array;
		}

		/// <summary>
		/// converts the content of the entries to a string
		/// </summary>
		/// <returns>errors and warnings of the entry list</returns>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			// All errors come first and then all warnings, each group in insertion order with one
			// entry per line. The output therefore does not follow the order in which entries were
			// added, and an empty log gives an empty string.
			foreach (IssueLoggerEntry entry in this.entries.Where((entry) => entry.EntryType == IssueType.Error))
			{
				builder.AppendLine(entry.ToString());
			}

			foreach (IssueLoggerEntry entry in this.entries.Where((entry) => entry.EntryType == IssueType.Warning))
			{
				builder.AppendLine(entry.ToString());
			}

			return builder.ToString();
		}

		#endregion


		#region error and warning handling methods

		#region private methods (helper)

		private static string ToHumanReadable(ParserErrorCode code)
		{
			StringBuilder builder = new StringBuilder();
			string codeAsString = code.ToString();

			// Starting from '\0', which is not lowercase, means the first character never gets a
			// leading space.
			char previousChar = '\0';
			foreach (char currentChar in codeAsString)
			{
				// A space is inserted only where a lowercase letter is followed by an uppercase
				// letter, and that uppercase letter is lowered. "BlockCommentDelimiterMissing"
				// becomes "Block comment delimiter missing". The first letter and runs of
				// consecutive capitals are kept as they are.
				if (char.IsLower(previousChar) && char.IsUpper(currentChar))
				{
					builder.Append(' ');
					builder.Append(char.ToLower(currentChar, CultureInfo.InvariantCulture));
				}
				else
				{
					builder.Append(currentChar);
				}

				previousChar = currentChar;
			}

			return builder.ToString();
		}

		private static string BuildTokenString(IEnumerable<Symbol> symbols)
		{
			StringBuilder tokenString = new StringBuilder();
			foreach (Symbol symbol in symbols)
			{
				// Each symbol is written with its own ToString and a trailing space, so two
				// symbols give "a b " including the final space.
				tokenString.Append(symbol + " ");
			}

			return tokenString.ToString();
		}

		/// <summary>
		/// private method to validate the entry data and add it as error to the entry list
		/// </summary>
		/// <param name="bounds">the currently validated node</param>
		/// <param name="message">error message</param>
		private void AddValidatingNodeError(ISourceBounds bounds, string message)
		{
			if (bounds == null)
			{
				throw new ArgumentNullException("bounds");
			}

			// A line of -1 is accepted as "no line"; any other negative line is rejected, while
			// columns may never be negative. These checks run before anything is added, so a
			// rejected call leaves the log unchanged.
			if (bounds.StartLine < 0 && bounds.StartLine != -1)
			{
				throw new ArgumentOutOfRangeException("StartLine");
			}

			if (bounds.StartColumn < 0)
			{
				throw new ArgumentOutOfRangeException("StartColumn");
			}

			if (bounds.EndLine < 0 && bounds.EndLine != -1)
			{
				throw new ArgumentOutOfRangeException("EndLine");
			}

			// With both lines at -1 this passes, but a real start line paired with an end line of
			// -1 is rejected, because -1 is smaller than any real line.
			if (bounds.EndLine < bounds.StartLine)
			{
				throw new ArgumentException("endLine < startLine", "EndLine");
			}

			if (bounds.EndColumn < 0)
			{
				throw new ArgumentOutOfRangeException("EndColumn");
			}

			// A span that starts and ends on the same real line must cover at least one column.
			// For example, start column 4 with end column 5 is accepted, and end column 4 throws.
			if (bounds.StartLine != -1
				&& bounds.StartLine == bounds.EndLine && bounds.EndColumn <= bounds.StartColumn)
			{
				throw new ArgumentException("endColumn before startColumn", "endColumn");
			}

			// This applies even when both lines are -1, so a span with no line still needs
			// EndColumn greater than StartColumn. Any bounds passed here, including
			// SourceBounds.ZeroBounds, must satisfy that rule or the call throws instead of
			// logging.
			if (bounds.StartLine == bounds.EndLine && bounds.EndColumn <= bounds.StartColumn)
			{
				throw new ArgumentException("endColumn before startColumn", "EndColumn");
			}

			if (string.IsNullOrEmpty(message))
			{
				throw new ArgumentException("is null or empty", "message");
			}

			this.entries.Add(
				new IssueLoggerEntry
				{
					EntryType = IssueType.Error,
					SelectionStartScriptLine = bounds.StartLine,
					SelectionStartScriptColumn = bounds.StartColumn,
					SelectionEndScriptLine = bounds.EndLine,
					SelectionEndScriptColumn = bounds.EndColumn,
					ErrorText = message
				});
		}

		#endregion


		/// <summary>
		/// methode to generate the error message for an parser error
		/// </summary>
		/// <param name="code">parser code</param>
		public void AddParserError(ParserErrorCode code)
		{
			StringBuilder message = new StringBuilder();
			// The code number is zero-padded to three digits and followed by the enum name split
			// into words. For example, a code with value 7 named SyntaxError gives "E007 Syntax
			// error".
			message.AppendFormat(CultureInfo.InvariantCulture, "E{0:000} {1}", (int)code, ToHumanReadable(code));
			switch (code)
			{
				case ParserErrorCode.BlockCommentDelimiterMissing:
					// Parser must be assigned before AddParserError is called, because every
					// branch here and the position fields below read its current token.
					message.AppendFormat(CultureInfo.InvariantCulture, " at line {0}", this.Parser.TokenLineNumber);
					break;

				case ParserErrorCode.LexicalError:
				case ParserErrorCode.SyntaxError:
					message.AppendFormat(CultureInfo.InvariantCulture, ": Invalid token '{0}'", this.Parser.TokenText);
					if (code == ParserErrorCode.SyntaxError)
					{
						message.AppendFormat(CultureInfo.InvariantCulture, ", expecting one of these tokens: {0}", BuildTokenString(this.Parser.GetExpectedTokens()));
					}
					break;

				case ParserErrorCode.InternalParserError:
				case ParserErrorCode.GrammarTableNotLoaded:
				default:
					break;
			}

			// This entry is built directly, not through AddValidatingNodeError, so the bounds
			// rules are not applied. The span covers the current token on one line: position 5
			// with length 3 gives columns 5 to 8, and a zero-length token gives equal start and
			// end columns.
			this.entries.Add(
				new IssueLoggerEntry
				{
					EntryType = IssueType.Error,
					ErrorText = message.ToString(),
					SelectionStartScriptLine = this.Parser.TokenLineNumber,
					SelectionStartScriptColumn = this.Parser.TokenLinePosition,
					SelectionEndScriptLine = this.Parser.TokenLineNumber,
					SelectionEndScriptColumn = this.Parser.TokenLinePosition + this.Parser.TokenLength
				});
		}

		/// <summary>
		/// logs an feature not implemented error
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="remarks">remarks</param>
		public void AddNotImplementedError(ISourceBounds bounds, string remarks)
		{
			// remarks must not be null because its Length is read. An empty string gives the
			// message without the "->" suffix.
			if (remarks.Length == 0)
			{
				this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Internal error: Not implemented"));
				return;
			}

			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Internal error: Not implemented -> {0}", remarks));
		}

		/// <summary>
		/// methode to add an internal error at all (for cases where the code cannot know the location)
		/// </summary>
		/// <param name="remarks">remark string</param>
		public void AddInternalError(string remarks)
		{
			// A location-free error is logged with SourceBounds.ZeroBounds, so it carries no
			// meaningful script position.
			this.AddValidatingNodeError(SourceBounds.ZeroBounds, string.Format(CultureInfo.InvariantCulture, "Internal error: {0}", remarks));
		}

		/// <summary>
		/// methode to add an error if sample exceeds size limit
		/// </summary>
		/// <param name="sampleId">current sample id</param>
		/// <param name="length">actual size/length</param>
		/// <param name="limit">max allowed size/length</param>
		public void AddSampleTooLargeError(string sampleId, int length, long limit)
		{
			if (string.IsNullOrEmpty(sampleId))
			{
				throw new ArgumentException("is null or empty", "sampleId");
			}

			if (length <= 0)
			{
				throw new ArgumentOutOfRangeException("length");
			}

			if (limit <= 0)
			{
				throw new ArgumentOutOfRangeException("limit");
			}

			// A length equal to the limit is accepted; only a length below the limit throws.
			if (length < limit)
			{
				throw new ArgumentException("length does not exceed limit");
			}

			// Sample-level errors have no script position; the sample id is what identifies the
			// entry.
			this.entries.Add(
				new IssueLoggerEntry
				{
					EntryType = IssueType.Error,
					SampleId = sampleId,
					ErrorText = string.Format(CultureInfo.InvariantCulture, "Script exceeds maximum limit of {0}kB by {1}kB.", limit / 1024, (length - limit) / 1024)
				});
		}

		/// <summary>
		/// methode to add an error if there was not enough memory to _complete_ an action
		/// </summary>
		/// <param name="sampleId">current sample id</param>
		/// <param name="action">name of the action</param>
		public void AddOutOfMemoryError(string sampleId, string action)
		{
			if (string.IsNullOrEmpty(sampleId))
			{
				throw new ArgumentException("is null or empty", "sampleId");
			}

			if (string.IsNullOrEmpty(action))
			{
				throw new ArgumentException("is null or empty", "action");
			}

			this.entries.Add(
				new IssueLoggerEntry
				{
					EntryType = IssueType.Error,
					SampleId = sampleId,
					ErrorText = string.Format(CultureInfo.InvariantCulture, "OutOfMemory while {0} sample.", action)
				});
		}

		/// <summary>
		/// logs a context error
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="message">message</param>
		public void AddContextError(ISourceBounds bounds, string message)
		{
			if (bounds != null)
			{
				this.AddValidatingNodeError(bounds, message);
			}
			else
			{
				this.AddValidatingNodeError(bounds, message);
			}
		}

		/// <summary>
		/// logs an error that value none is not allowed as value for a parameter
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="parameterName">parameterName</param>
		public void AddValueNoneNotAllowed(ISourceBounds bounds, string parameterName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Value 'none' not allowed for parameter '{0}'", parameterName));
		}

		/// <summary>
		/// logs an error that a value is out of the range speciefied
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="actualValue">actual value</param>
		/// <param name="minimumValue">minimum value</param>
		/// <param name="maximumValue">maximum value</param>
		public void AddOverflowError(ISourceBounds bounds, object actualValue, object minimumValue, object maximumValue)
		{
			// The values are formatted with the invariant culture, so numbers such as 1.5 always
			// use a dot whatever the machine's locale.
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "'{0}' is out of range ['{1}' .. '{2}']", actualValue, minimumValue, maximumValue));
		}

		/// <summary>
		/// logs an error that a symbol name cannot be resolved
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="symbol">symbol name</param>
		public void AddCannotResolveSymbolError(ISourceBounds bounds, string symbol)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Cannot resolve symbol '{0}'", symbol));
		}

		/// <summary>
		/// logs an error if an unassigned variable is used
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="symbol">symbol name</param>
		public void AddUseOfUnassignedVariableError(ISourceBounds bounds, string symbol)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Use of unassigned variable '{0}'", symbol));
		}

		/// <summary>
		/// logs an error if a mandatory return statement is missing
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddMandatoryReturnStatementMissingError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Return statement is missing; return type declared"));
		}

		/// <summary>
		/// logs an error if the last statement is not a return
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddLastStatementIsNotAReturnStatementError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Last statement is not a return statement"));
		}

		/// <summary>
		/// logs an error if a return statement is not allowed
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddReturnStatementNotAllowedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Return statement not allowed; no return type declared"));
		}

		/// <summary>
		/// logs an error if there is an excess return statement in our implementation of procedures with statements
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddExcessReturnStatementFoundError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Excess return statement found"));
		}

		/// <summary>
		/// logs a warning if the return value of a procedure call within an activity call is not used
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="callName">call name</param>
		public void AddReturnValueUnusedWarning(ISourceBounds bounds, string callName)
		{
			this.AddValidatingNodeWarning(bounds, string.Format(CultureInfo.InvariantCulture, "Return value of '{0}' is unused", callName));
		}

		/// <summary>
		/// logs an error if an argument is not a parameter <code>name</code> = <code>expression</code>
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddPositionalArgumentExpectedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Positional argument without name expected");
		}

		/// <summary>
		/// logs an error if a node of kind expression was expected at this place
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddExpressionExpectedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Expression expected");
		}

		/// <summary>
		/// logs an error if a node of kind identifier was expected at this place
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddIdentifierExpectedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Identifier expected");
		}

		/// <summary>
		/// logs an error if a node of kind type was expected at this place
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddTypeExpectedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Type expected");
		}

		/// <summary>
		/// logs an error if a preceding keyword was expected
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddPrecedingKeywordExpectedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Preceding keyword 'all' expected for a type");
		}

		public void AddStatementRequiredError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Only activity or procedure call can be used as a statement");
		}

		public void AddActivityAndProcedureExistError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "An activity and a procedure exist with the same name");
		}

		public void AddProgramNotCallableError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Program is not callable within a procedure");
		}

		/// <summary>
		/// methode to add an error that a functional activity replacement takes not return a value
		/// </summary>
		/// <param name="bounds">source text bounds</param>
		public void AddDoesNotReturnAValue(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Does not return a value");
		}

		/// <summary>
		/// methode to add an error that a target type cannot be assigned from a passed source type
		/// </summary>
		/// <param name="bounds">the currently validated node</param>
		/// <param name="targetType">target type</param>
		/// <param name="sourceType">source type</param>
		public void AddIncompatibleTypesError(ISourceBounds bounds, string targetType, string sourceType)
		{
			this.AddIncompatibleTypesError(bounds, new List<string> { targetType }, sourceType);
		}

		/// <summary>
		/// methode to add an error that a list of target types cannot be assigned from a passed source type
		/// </summary>
		/// <param name="bounds">the currently validated node</param>
		/// <param name="targetTypes">list of target types</param>
		/// <param name="sourceType">source type</param>
		public void AddIncompatibleTypesError(ISourceBounds bounds, IEnumerable<string> targetTypes, string sourceType)
		{
			if (bounds == null)
			{
				throw new ArgumentNullException("bounds");
			}

			if (targetTypes == null)
			{
				throw new ArgumentNullException("targetTypes");
			}
			
			// targetTypes is enumerated here, again below and once more in the loop, so a lazy
			// sequence is evaluated several times and must yield the same items each time.
			if(targetTypes.Count() == 0)
			{
				throw new ArgumentException("must have at least one entry", "targetTypes");
			}

			// An empty sourceType is reported as ArgumentNullException, the same as null.
			if(string.IsNullOrEmpty(sourceType))
			{
				throw new ArgumentNullException("sourceType");
			}

			StringBuilder typeList = new StringBuilder();
			typeList.Append("Cannot convert source type '");
			typeList.Append(sourceType);
			// One target gives "Cannot convert source type 'A' to target type 'B'"; two give "...
			// to target types 'B', 'C'" after the trailing ", " is cut.
			if (targetTypes.Count() == 1)
			{
				typeList.Append("' to target type ");
			}
			else
			{
				typeList.Append("' to target types ");
			}

			foreach (string targetType in targetTypes)
			{
				typeList.Append("'");
				typeList.Append(targetType);
				typeList.Append("'");
				typeList.Append(", ");
			}

			// remove the last comma
			typeList.Remove(typeList.Length - 2, 2);
			this.AddValidatingNodeError(bounds, typeList.ToString());
		}

		/// <summary>
		/// methode to add an error if an index expression is used and the extended type of the expression is not an array
		/// </summary>
		/// <param name="bounds">source text bounds</param>
		/// <param name="type">type (e.g. Boolean)</param>
		public string AddNotAnIndexableType(ISourceBounds bounds, string type)
		{            
            // The message is returned as well as logged so the caller can reuse the same text, for
            // example in its own exception or result.
            string message = string.Format(CultureInfo.InvariantCulture, "Cannot apply indexing to an expression of type '{0}'", type);
			this.AddValidatingNodeError(bounds, message); 
            return message;
		}

		/// <summary>
		/// logs an error if an unknown type was found
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="typeDenoter">typeDenoter</param>
		public void AddUnknownDataTypeError(ISourceBounds bounds, string typeDenoter)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Unknown type '{0}'", typeDenoter));
		}

		/// <summary>
		/// logs an error if an initializer is not constant
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddInitializerNotConstantError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Initializer not constant");
		}

		/// <summary>
		/// logs an error if a division by constant zero was located at validation time
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddDivisionByConstantZeroError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Division by constant zero");
		}

		/// <summary>
		/// logs an error if a constant operation is located to overflow at validation time
		/// </summary>
		/// <param name="bounds">source position</param>
		public void AddOperationOverflowsAtValidationTimeError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Operation overflows at validation time");
		}

		/// <summary>
		/// logs an error if a default value was found for a type where this is not allowed
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="type">type</param>
		public void AddDefaultValueError(ISourceBounds bounds, string type)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Default value not allowed for type '{0}'", type));
		}

		/// <summary>
		/// logs an illegal data type error for a constant data type (range or set)
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddIllegalDataTypeForConstant(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Illegal type for constant"));
		}

		/// <summary>
		/// logs an error if a node cannot be used as an assignment target
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="target">target</param>
		public void AddCannotBeUsedAsAnAssignmentTargetError(ISourceBounds bounds, string target)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "'{0}' cannot be used as an assignment target", target));
		}

		/// <summary>
		/// methode to add an error if the constant value of an index expression is located out of range at validation time
		/// </summary>
		/// <param name="bounds">source text bounds</param>
		/// <param name="invalidIndexValue">index</param>
		/// <param name="leftBoundValue">array left bound value</param>
		/// <param name="rightBoundValue">array right bound value</param>
		public string AddArrayIndexOutOfRangeError(ISourceBounds bounds, object invalidIndexValue, object leftBoundValue, object rightBoundValue)
		{
            // Returns the logged text for the caller's own use; the bounds are formatted with the
            // invariant culture.
            string message = string.Format(CultureInfo.InvariantCulture, "Index '{0}' is out of valid range ['{1}' .. '{2}']", invalidIndexValue, leftBoundValue, rightBoundValue);
			this.AddValidatingNodeError(bounds, message);
            return message;
		}

		/// <summary>
		/// logs an error if a default value is located out of range at validation time
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="invalidDefaultValue">invalidDefaultValue</param>
		/// <param name="leftBoundValue">left bound value</param>
		/// <param name="rightBoundValue">right bound value</param>
		public string AddDefaultValueOutOfRangeError(ISourceBounds bounds, object invalidDefaultValue, object leftBoundValue, object rightBoundValue)
		{
            string message = string.Format(CultureInfo.InvariantCulture, "Default value '{0}' is out of valid range ['{1}' .. '{2}']", invalidDefaultValue, leftBoundValue, rightBoundValue);
			this.AddValidatingNodeError(bounds, message); 
            return message;
		}

		/// <summary>
		/// logs an error if a value is not in a passed set at validation time
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="invalidDefaultValue">invalidDefaultValue</param>
		/// <param name="set">name of the set</param>
		public string AddValueNotInSetError(ISourceBounds bounds, object invalidDefaultValue, string set)
		{
            string message = string.Format(CultureInfo.InvariantCulture, "Value '{0}' is not in set {1}", invalidDefaultValue, set);
			this.AddValidatingNodeError(bounds, message);
            return message;
		}

		/// <summary>
		/// logs an error if the base type in a range type is invalid
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="dataTypeName">data type name of the invalid base type</param>
		public void AddInvalidRangeBaseType(ISourceBounds bounds, string dataTypeName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Range base type '{0}' is invalid", dataTypeName));
		}

		/// <summary>
		/// logs an error if a set type is used as set type
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="dataTypeName">data type name</param>
		public void AddInvalidSetBaseType(ISourceBounds bounds, string dataTypeName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Set base type '{0}' is invalid", dataTypeName));
		}

		/// <summary>
		/// logs an error if a data type is not valid as subtype
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="dataTypeName">data type name</param>
		public void AddInvalidSubtypeError(ISourceBounds bounds, string dataTypeName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Type '{0}' is invalid as subtype", dataTypeName));
		}

		/// <summary>
		/// logs an error if a duplicate set element was found (different identifier, same value
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddDuplicateSetElementError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Member with the same value is already declared"));
		}

		/// <summary>
		/// logs an error if a some, but not all set element members have identifiers
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddNoneOrAllSetMembersWithIdentifierError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Either none or all set members must have a unique identifier"));
		}

		/// <summary>
		/// logs an error if there are none types in the list
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddNoneWithoutTypeError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "At least one type expected"));
		}

		/// <summary>
		/// logs an error if the data types of the range bounds differ from each other
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="leftBoundTypeName">left bound type name</param>
		/// <param name="rightBoundTypeName">right bound type name</param>
		public void AddRangeBoundTypeError(ISourceBounds bounds, string leftBoundTypeName, string rightBoundTypeName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Lower type '{0}' is different to upper type '{1}'", leftBoundTypeName, rightBoundTypeName));
		}

		/// <summary>
		/// logs a warning, if the unit for a literal is not specified, but profiled
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="unit">name of unit</param>
		public void AddUnitUsedImplicitlyWarning(ISourceBounds bounds, string unit)
		{
			this.AddValidatingNodeWarning(bounds, string.Format(CultureInfo.InvariantCulture, "Implicit unit '{0}' used in argument", unit));
		}

		/// <summary>
		/// logs a syntax error if the Array type is used as an identifier instead of the .ArrayIndexSet()
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="typeName">type name</param>
		public void AddWrongIndexingType(ISourceBounds bounds, string typeName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Cannot apply indexing to an expression of type '{0}'", typeName));
		}

		/// <summary>
		/// logs a syntax error if left bound value is greater than the right bound value
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="leftBoundValue">left bound value</param>
		/// <param name="rightBoundValue">right bound value</param>
		public void AddInvalidRangeBoundsError(ISourceBounds bounds, object leftBoundValue, object rightBoundValue)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Lower value '{0}' is greater than upper value '{1}'", leftBoundValue, rightBoundValue));
		}

		/// <summary>
		/// logs a syntax error if an identifier of the wrong type is used on the right hand side of an assignment
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="currentType">current type</param>
		/// <param name="expectedTypes">expected type</param>
		public void AddWrongTypeError(ISourceBounds bounds,  string currentType, params string[] expectedTypes)
		{
			StringBuilder temp = new StringBuilder();
			// The separators build a readable list: three types give "'A', 'B', or 'C'", two give
			// "'A', or 'B'", and one gives "'A'".
			for (int i = 0; i < expectedTypes.Count(); i++)
			{
				temp.Append(string.Format(CultureInfo.InvariantCulture, "'{0}'", expectedTypes[i]));
				if (i < expectedTypes.Count() - 2)
				{
					temp.Append(", ");
				}
				else if (i < expectedTypes.Count() - 1)
				{
					temp.Append(", or ");
				}
			}

			// With no expected types the message is the literal "?", which still passes the
			// non-empty message check and is logged. A null array throws from Count before
			// anything is logged.
			string format = expectedTypes.Count() > 0 ? "Expecting type {0} instead of type '{1}'" : "?";
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, format, temp, currentType));
		}

		/// <summary>
		/// logs a syntax error if an identifier of the wrong type is used on the right hand side of an assignment
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="currentType">current type</param>
		/// <param name="expectedType">expected type</param>
		public void AddWrongTypeError(ISourceBounds bounds, string currentType, string expectedType)
		{
			// The single type is wrapped in a one-element array, so the message reads "Expecting
			// type 'X' instead of type 'Y'".
			this.AddWrongTypeError(bounds, currentType, new string[] { expectedType });
		}

		/// <summary>
		/// logs a syntax error if an operation cannot be applied to the given operands
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="operatorLiteral">operator</param>
		/// <param name="leftType">left type</param>
		/// <param name="rightType">right type</param>
		public void AddOperatorNotApplicableError(ISourceBounds bounds, string operatorLiteral, string leftType, string rightType)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Cannot apply operator '{0}' to operands of type '{1}' and '{2}'", operatorLiteral, leftType, rightType));
		}

		/// <summary>
		/// logs a syntax error if an operation cannot be applied to the given operands
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="operatorLiteral">operator</param>
		/// <param name="type">operand type</param>
		public void AddOperatorNotApplicableError(ISourceBounds bounds, string operatorLiteral, string type)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Cannot apply operator '{0}' to operand of type '{1}'", operatorLiteral, type));
		}

		/// <summary>
		/// logs a syntax error if an unknown activity is called within an
		/// activity call
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="activityName">activity name</param>
		public void AddUnknownActivityError(ISourceBounds bounds, string activityName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Activity '{0}' unknown", activityName));
		}

		/// <summary>
		/// logs a syntax error if an activity is called which is currently executed (recursion not allowed)
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddRecursionNotAllowedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Recursion not allowed"));
		}

		/// <summary>
		/// logs an error if a symbol is declared multiple times
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="name">symbol name</param>
		public void AddAlreadyDeclaredError(ISourceBounds bounds, string name)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "'{0}' already declared", name));
		}

		/// <summary>
		/// logs an error if a parameter name within a call is unknown
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="name">name of the callable (activity or procedure)</param>
		/// <param name="parameterName">name of the parameter</param>
		public void AddNoSuchParameterError(ISourceBounds bounds, string name, string parameterName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Parameter '{0}' unknown in '{1}'", parameterName, name));
		}

		/// <summary>
		/// logs an error if an argument is not a parameter, but an expression
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddNamedArgumentExpectedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Named argument expected");
		}

		/// <summary>
		/// logs an error if parameter name is used multiple times in a call
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="parameterName">name of the parameter</param>
		public void AddMultipleUsedParameterError(ISourceBounds bounds, string parameterName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Parameter '{0}' used multiple times", parameterName));
		}

		/// <summary>
		/// logs an syntax error if a machine object is not known within an
		/// activity call
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="machineObjectName">name of the machine object</param>
		public void AddNoSuchMachineObjectError(ISourceBounds bounds, string machineObjectName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Object '{0}' unknown", machineObjectName));
		}

		/// <summary>
		/// logs an error which says an object explicitly refered is missing, but profiling allows it
		/// </summary>
		/// <param name="bounds">source position</param>
		/// <param name="machineObjectName">name of the machine object</param>
		public void AddObjectNotFoundWarning(ISourceBounds bounds, string machineObjectName)
		{
			this.AddValidatingNodeWarning(bounds, string.Format(CultureInfo.InvariantCulture, "Object '{0}' is configuration dependent", machineObjectName));
		}

		/// <summary>
		/// logs an syntax error if more than one machine object exist in
		/// activity call with the same name
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="machineObjectName">name of the machine object</param>
		public void AddAmbiguousMachineObjectError(ISourceBounds bounds, string machineObjectName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Object '{0}': several machine objects with same name exist", machineObjectName));
		}

		/// <summary>
		/// logs an syntax error if an unknown machine object is used within an
		/// activity call
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="activityName">activity name</param>
		/// <param name="objectName">name of the machine object</param>
		public void AddIncompatibleObjectError(ISourceBounds bounds, string activityName, string objectName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Object '{0}' incompatible in '{1}'", objectName, activityName));
		}

		/// <summary>
		/// logs an semantic error if an actual subtype is passed which is not a subtype of the expected base type
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="baseType">name of the base type</param>
		/// <param name="subtypeCandidate">name of the disclosed type</param>
		public void AddTypeIncompatibleWithTypeError(ISourceBounds bounds, string baseType, string subtypeCandidate)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Type '{0}' is incompatible with type '{1}'", subtypeCandidate, baseType));
		}

		/// <summary>
		/// logs a semantic error if an actual set element is passed which is not a member of a scalar set
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="wrongSetElement">name of the wrong set element</param>
		public void AddNotInSetError(ISourceBounds bounds, string wrongSetElement)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "'{0}' not in set", wrongSetElement));
		}

		/// <summary>
		/// logs an error if no argument for a mandatory parameter was found
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="activityName">activity name</param>
		/// <param name="parameterName">parameter name</param>
		public void AddNoArgumentForMandatoryParameterError(ISourceBounds bounds, string activityName, string parameterName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "No argument provided for mandatory parameter '{0}' in '{1}'", parameterName, activityName));
		}

		/// <summary>
		/// logs an error if an named argument is used more than once
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddDuplicateNamedArgumentError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Duplicate argument found"));
		}

		/// <summary>
		/// logs an error if an actual value is out of a passed range
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="isActivity">false for procedures</param>
		/// <param name="activityOrProcedureName">the name of the activity or procedure</param>
		/// <param name="parameterName">parameter name</param>
		/// <param name="currentValue">value</param>
		/// <param name="minimumValue">minimum value</param>
		/// <param name="maximumValue">maximum value</param>
		public void AddArgumentOutOfRangeError(ISourceBounds bounds, bool isActivity, string activityOrProcedureName, string parameterName, object currentValue, object minimumValue, object maximumValue)
		{
			// For example, an activity named Mix with parameter speed = 12 and range 1..10 gives
			// "Activity 'Mix', parameter 'speed': Argument value '12' is out of range ['1' ..
			// '10']".
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "{0} '{1}', parameter '{2}': Argument value '{3}' is out of range ['{4}' .. '{5}']", isActivity ? "Activity" : "Procedure", activityOrProcedureName, parameterName, currentValue, minimumValue, maximumValue));
		}

		/// <summary>
		/// logs an error if a run type parameter has non-constant value
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddConstantValueExpectedError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Constant value expected");
		}

		/// <summary>
		/// logs an error if loop step value is zero
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddForLoopStepValueZeroError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "For loop step value must be a non-zero constant value");
		}

		/// <summary>
		/// logs an error if a for loop never executed
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="startValue">start value</param>
		/// <param name="endValue">end value</param>
		/// <param name="stepValue">step value</param>
		public void AddForLoopNonExecutionWarning(ISourceBounds bounds, int startValue, int endValue, int stepValue)
		{
			// All three values appear in the text as given; this warning does not check whether
			// the loop really never executes.
			this.AddValidatingNodeWarning(bounds, string.Format(CultureInfo.InvariantCulture, "For loop will never be executed: Start value '{0}' greater than end value '{1}', step value is '{2}'", startValue, endValue, stepValue));
		}

		/// <summary>
		/// logs an error if an activity has a failure in context but does not declare it (or vice versa)
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="activityName">activity name</param>
		/// <param name="message">error message</param>
		public void AddActivityContextError(ISourceBounds bounds, string activityName, string message)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Activity '{0}': {1}", activityName, message));
		}

		/// <summary>
		/// logs an error if an activity has a failure with parameters but does not declare it (or vice versa)
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="activityName">activity name</param>
		/// <param name="parameterName">parameter name</param>
		/// <param name="message">error message</param>
		public void AddActivityParameterContextError(ISourceBounds bounds, string activityName, string parameterName, string message)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Activity '{0}': AssignedVariable '{1}': {2}", activityName, parameterName, message));
		}

		/// <summary>
		/// logs an error which occurs when executing an activity call
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="activityName">activity name</param>
		/// <param name="message">error message</param>
		public void AddActivityExecutionError(ISourceBounds bounds, string activityName, string message)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Activity '{0}': {1}", activityName, message));
		}

		/// <summary>
		/// logs an error if WaitOverlap did not appear before the machine is used
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddOverlapMissingWaitOverlapError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "WaitOverlap() is missing before this call");
		}

		/// <summary>
		/// logs an error if releases are missing
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddOverlapMissingReleaseCall(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "number of Allocate() is larger than of Release()");
		}

		/// <summary>
		/// logs an error if SetBusy is missing
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddOverlapMissingSetBusyError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "SetBusy() is missing before this call");
		}

		/// <summary>
		/// logs an error if the resource could not be released because Allocate was not called
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddOverlapMissingAllocationError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Allocate() must be called before this call");
		}

		/// <summary>
		/// logs an error if the resource could not be released because Allocate was not called
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddOverlapMissingReleaseError(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "Allocate() must be called before this call");
		}

		/// <summary>
		/// logs an error if more than one SetBusy
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		public void AddOverlapTooManySetBusy(ISourceBounds bounds)
		{
			this.AddValidatingNodeError(bounds, "only one SetBusy() allowed");
		}

		/// <summary>
		/// logs an error if parameter is an expression
		/// </summary>
		/// <param name="bounds">source position bounds</param>
		/// <param name="callName">call name</param>
		public void AddOverlapParameterIsExpression(ISourceBounds bounds, string callName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "{0}: Argument may only be a variable or constant. Expressions are not allowed!", callName));
		}

		public void AddOverlapWrongIncubator(ISourceBounds bounds, string incubatorName)
		{
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "No position allocated on {0}", incubatorName));
		}

		/// <summary>
		/// logs a warning that indicates that first character of a name should be in lower case letters
		/// </summary>
		/// <param name="bounds">the currently validated node</param>
		/// <param name="parameterName">the affected name</param>
		public void AddCamelCaseWarning(ISourceBounds bounds, string parameterName)
		{
			this.AddValidatingNodeWarning(bounds, string.Format(CultureInfo.InvariantCulture, "First letter of '{0}' should be lowercase", parameterName));
		}

		/// <summary>
		/// logs a warning that indicates that first character of a name should be in upper case letters
		/// </summary>
		/// <param name="bounds">the currently validated node</param>
		/// <param name="parameterName">the affected name</param>
		public void AddPascalCaseWarning(ISourceBounds bounds, string parameterName)
		{
			this.AddValidatingNodeWarning(bounds, string.Format(CultureInfo.InvariantCulture, "First letter of '{0}' should be uppercase", parameterName));
		}

		/// <summary>
		/// adds an unexpected exception to the issue logger
		/// </summary>
		/// <param name="exceptionToLog">exception to log</param>
		/// <param name="action">current action during excpetion occured</param>
		public void AddErrorFromException(Exception exceptionToLog, string action)
		{
			if (exceptionToLog == null)
			{
				throw new ArgumentNullException("exceptionToLog");
			}

			if (string.IsNullOrEmpty(action))
			{
				throw new ArgumentException("is null or empty", "action");
			}

			// Only the exception's Message is kept; its type, stack trace and inner exceptions are
			// not logged. The entry has no source position.
			ISourceBounds bounds = SourceBounds.ZeroBounds;
			this.AddValidatingNodeError(bounds, string.Format(CultureInfo.InvariantCulture, "Unexpected exception while {0}: {1}", action, exceptionToLog.Message));
		}

		#region CDS error logging

		/// <summary>
		/// logs an error which states that a sample with the same id exists within a list of samples
		/// </summary>
		/// <param name="clientId">client id of duplicate sample</param>
		/// <param name="sampleId">sample id</param>
		/// <param name="withinPassedList">error occured between current and passed list of samples</param>
		public void AddDuplicateSampleIdError(string clientId, string sampleId, bool withinPassedList)
		{
			if (string.IsNullOrEmpty(clientId))
			{
				throw new ArgumentException("is null or empty", "clientId");
			}

			if (string.IsNullOrEmpty(sampleId))
			{
				throw new ArgumentException("is null or empty", "sampleId");
			}

			// withinPassedList picks which clash is reported: true means the sample clashes with
			// one already queued, and false means the duplicate is inside the same batch from one
			// client.
			string text;
			if (withinPassedList)
			{
				text = string.Format(CultureInfo.InvariantCulture, "Already a sample with Client ID \"{0}\" and Sample ID \"{1}\" queued", clientId, sampleId);
			}
			else
			{
				text = string.Format(CultureInfo.InvariantCulture, "Two or several samples with same Sample ID \"{0}\" passed by CDS \"{1}\"", sampleId, clientId);
			}

			// Entries from the CDS methods carry client and sample ids instead of a script
			// position, so their selection fields keep their defaults.
			this.entries.Add(
				new IssueLoggerEntry
				{
					EntryType = IssueType.Error,
					ClientId = clientId,
					SampleId = sampleId,
					ErrorText = text
				});
		}

		/// <summary>
		/// logs an error which states that a sample with the supplied id is invalid
		/// </summary>
		/// <param name="sampleId">sample id</param>
		/// <param name="message">error text</param>
		public void AddInvalidSampleIdError(string sampleId, string message)
		{
			if (string.IsNullOrEmpty(sampleId))
			{
				throw new ArgumentException("is null or empty", "sampleId");
			}

			if (string.IsNullOrEmpty(message))
			{
				throw new ArgumentException("is null or empty", "message");
			}

			this.entries.Add(
				new IssueLoggerEntry
				{
					EntryType = IssueType.Error,
					SampleId = sampleId,
					ErrorText = string.Format(CultureInfo.InvariantCulture, "SampleId \"{0}\" is invalid. Reason {1}", sampleId, message)
				});
		}

		/// <summary>
		/// logs an error if a parameter of a sample info message is invalid
		/// </summary>
		/// <param name="sampleIndex">index of erroneous sample (within message)</param>
		/// <param name="reason">reason why sample is invalid</param>
		public void AddInvalidSampleInfoError(int sampleIndex, string reason)
		{
			if (string.IsNullOrEmpty(reason))
			{
				throw new ArgumentException("is null or empty", "reason");
			}

			// The sample's index within the message is stored in the start-line field with no
			// range check, so any int, including a negative one, is accepted. The other position
			// fields keep their defaults.
			this.entries.Add(
				new IssueLoggerEntry
				{
					EntryType = IssueType.Error,
					SelectionStartScriptLine = sampleIndex,
					ErrorText = "INVALIDREASON: " + reason
				});
		}
        
        /// <summary>
        /// logs an error which states that a client called an utility activity.
        /// </summary>
        /// <param name="bounds">location of activity call</param>
        public void AddUtilityActivityError(ISourceBounds bounds)
        {
	        // The null check here throws the same ArgumentNullException the helper would, before
	        // any message is built.
	        if (bounds == null)
	        {
		        throw new ArgumentNullException("bounds");
	        }
	        AddValidatingNodeError(bounds, "Cannot call utility activity from script");
        }

		/// <summary>
		/// logs an error which states that a client cannot use an absolute path
		/// </summary>
		/// <param name="bounds">location of activity call</param>
		public void AddAbsolutePathForToolsNotAllowedError(ISourceBounds bounds)
		{
			if (bounds == null)
			{
				throw new ArgumentNullException("bounds");
			}
			AddValidatingNodeError(bounds, "Absolute path for tools not allowed");
		}

		/// <summary>
		/// logs a warning which states that a client called an activity which is not available
		/// </summary>
		/// <param name="bounds">location of activity call</param>
		/// <param name="activityName">name of activity called</param>
		public void AddActivityUnavailableWarning(ISourceBounds bounds, string activityName)
		{
			if (bounds == null)
			{
				throw new ArgumentNullException("bounds");
			}
			if (string.IsNullOrEmpty(activityName))
			{
				// An empty activityName is also reported as ArgumentNullException.
				throw new ArgumentNullException("activityName");
			}
			AddValidatingNodeWarning(bounds, string.Format(CultureInfo.InvariantCulture, "Activity '{0}' unavailable", activityName));
		}

		/// <summary>
		/// logs a warning, method used in validation clients (e.g. registration) 
		/// </summary>
		/// <param name="bounds">position within source</param>
		/// <param name="message">warning message</param>
		public void AddValidatingNodeWarning(ISourceBounds bounds, string message)
		{
			if (bounds == null)
			{
				throw new ArgumentNullException("bounds");
			}

			// Same bounds rules as the error path: -1 means "no line", columns must not be
			// negative, and a same-line span needs EndColumn greater than StartColumn. The only
			// difference is that the entry is stored as a warning.
			if (bounds.StartLine < 0 && bounds.StartLine != -1)
			{
				throw new ArgumentOutOfRangeException("StartLine");
			}

			if (bounds.StartColumn < 0)
			{
				throw new ArgumentOutOfRangeException("StartColumn");
			}

			if (bounds.EndLine < 0 && bounds.EndLine != -1)
			{
				throw new ArgumentOutOfRangeException("EndLine");
			}

			if (bounds.EndLine < bounds.StartLine)
			{
				throw new ArgumentException("endLine < startLine", "EndLine");
			}

			if (bounds.EndColumn < 0)
			{
				throw new ArgumentOutOfRangeException("EndColumn");
			}

			if (bounds.StartLine != -1
				&& bounds.StartLine == bounds.EndLine && bounds.EndColumn <= bounds.StartColumn)
			{
				throw new ArgumentException("endColumn before startColumn", "endColumn");
			}

			// As in the error path, this also rejects a -1/-1 span whose end column does not
			// exceed its start column.
			if (bounds.StartLine == bounds.EndLine && bounds.EndColumn <= bounds.StartColumn)
			{
				throw new ArgumentException("endColumn before startColumn", "EndColumn");
			}

			if (string.IsNullOrEmpty(message))
			{
				throw new ArgumentException("is null or empty", "message");
			}

			this.entries.Add(
				new IssueLoggerEntry
				{
					EntryType = IssueType.Warning,
					SelectionStartScriptLine = bounds.StartLine,
					SelectionStartScriptColumn = bounds.StartColumn,
					SelectionEndScriptLine = bounds.EndLine,
					SelectionEndScriptColumn = bounds.EndColumn,
					ErrorText = message
				});
		}
		#endregion
		#endregion

		#region clear

		/// <summary>
		/// Clears all error and warnings of a logger
		/// </summary>
		public void Clear()
		{
			// Removes errors and warnings alike, so ErrorCount and WarningCount return 0
			// afterwards and LastErrorReason throws until a new error is added.
			this.entries.Clear();
		}

		#endregion
	}
}
