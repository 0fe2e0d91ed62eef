namespace Telbezo.Palplus.Integration.Driver.Implementation
{
	/// <summary>
	/// Methods by which the driver is able to translate arguments.
	/// </summary>
	internal interface ITranslationContext
	{
		/// <summary>
		/// Resolve the value of a single config file entry.
		/// </summary>
		/// <param name="element">
		/// The configuration file element like, i.e. "connection".
		/// </param>
		/// <param name="attribute">
		/// The configuration file attribute i.e. "url"
		/// </param>
		/// <returns>
		/// The resolved value
		/// </returns>
		string ResolveText(string element, string attribute);
	}
}
