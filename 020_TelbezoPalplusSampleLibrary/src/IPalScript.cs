using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Base interface for PalScript scripts.
	/// </summary>
	public interface IPalScript : IValidatable, IParsable, IPrintable
	{
		/// <summary>
		///    Gets the source information encapsulating the plain text script.
		/// </summary>
		IScriptSource Source { get; }

		/// <summary>
		///    Gets the script.
		/// </summary>
		string PlainTextScript { get; }

		/// <summary>
		/// Describes the return value type of the script, or the lack of one. A script without a
		/// return value still reports a type here rather than null, so callers check this value
		/// instead of testing for null.
		/// </summary>
		ScriptReturnValueType ReturnValueType { get; }

		/// <summary>
		///    Gets a value indicating whether this instance has been succesfully parsed.
		/// </summary>
		bool IsParsed { get; }

		/// <summary>
		/// Gets the parse result of the script.
		/// </summary>
		ParseData ParsedScript { get; }

		/// <summary>
		///    Parses the script using the specified context.
		/// </summary>
		bool Parse(IContext context);

		/// <summary>
		///    Validates the script using the specified context.
		/// </summary>
		bool Validate(IContext context);
	}
}
