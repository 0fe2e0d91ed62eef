using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Base interface for all script implementations.
	/// </summary>
	public interface IScript : IValidatable, IParsable, IPrintable
	{
		/// <summary>
		/// Gets or sets the name of the script.
		/// </summary>
		/// <value>The name of the script.</value>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the script version.
		/// </summary>
		/// <value>The script version.</value>
		string ScriptVersion { get; set; }

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description.</value>
		string Description { get; }

		/// <summary>
		/// Gets the script.
		/// </summary>
		/// <value>The script.</value>
		string GetScript();

		/// <summary>
		/// Sets the script.
		/// </summary>
		/// <value>The script.</value>
		void SetScript(string script);

		/// <summary>
		/// Gets the size.
		/// </summary>
		/// <value>The size.</value>
		int Size { get; }

		/// <summary>
		/// Checks whether the script is parsed.
		/// </summary>
		bool IsParsed();

		/// <summary>
		///    Gets or sets the <see cref="ParserEnvironment"/>.
		/// </summary>
		ParserEnvironment ParserEnvironment { get; set; }
	}
}
