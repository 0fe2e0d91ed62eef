using System;
using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Represents a script instance.
	/// </summary>
	public interface ISampleScript : IPrintable, IDisposable
	{
		/// <summary>
		///    Gets the encapsulated entry point script and its common script.
		/// </summary>
		IScriptSource Source { get; }

		/// <summary>
		///    Gets or sets the plain text of the script (without its common scripts).
		/// </summary>
		string PlainTextScript { get; set; }

		/// <summary>
		///    Gets the name of the method.
		/// </summary>
		string MethodName { get; }

		/// <summary>
		/// Gets the hash of the source.
		/// </summary>
		string MethodHash { get; }

		/// <summary>
		///    Gets the enumeration of parameters in the body of the script.
		/// </summary>
		IEnumerable<IScriptParameter> MethodParameters { get; }

		/// <summary>
		///    Gets the enumeration of parameters in the head of the script.
		/// </summary>
		IEnumerable<IScriptParameter> SampleListParameters { get; }

		/// <summary>
		///    Gets a value indicating whether this instance has been succesfully parsed.
		/// </summary>
		bool IsParsed { get; }

		/// <summary>
		/// Gets the parse result of the script.
		/// </summary>
		ParseData ParsedScript { get; }

		/// <summary>
		///    Gets the return value type of the script (or the lack of any return value).
		/// </summary>
		ScriptReturnValueType ReturnValueType { get; }

		/// <summary>
		///    Parses the script using the specified context.
		/// </summary>
		bool Parse(ISampleContext context);

		/// <summary>
		///    Validates the script using the specified context.
		/// </summary>
		bool Validate(ISampleContext context);

		/// <summary>
		/// Calculates the timing information for this script in the specified context. Proceeds only in synchronized run mode.
		/// </summary>
		bool CalculateTimingInformation(ISampleContext context, out ISampleTimingInformation timingInformation);

		/// <summary>
		/// Flags the script if there are two programs in it
		/// </summary>
		bool IsDoublePro { get; set; }
	}
}
