namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Interface used by all abilities of PalPlusSampleLibrary that provide syntactic checking (parsing) functionality.
	/// </summary>
	public interface IParsable
	{
		/// <summary>
		///    Parse routine declaration.
		/// </summary>
		/// <param name="errorLogger">The error logger bundling all errors raised during parsing.</param>
		/// <returns><c>TRUE</c> if parsing succeeded.</returns>
		bool Parse(ErrorLogger errorLogger);

		/// <summary>
		///    Gets or sets a value indicating whether the object is valid.
		/// </summary>
		bool? IsValid { get; set; }

		/// <summary>
		///    Gets or sets the invalid reason.
		/// </summary>
		string InvalidReason { get; set; }
	}
}
