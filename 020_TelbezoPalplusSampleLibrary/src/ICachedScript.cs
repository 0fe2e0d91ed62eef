using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides read-only access to a script stored in the script cache.
	/// </summary>
	public interface ICachedScript
	{
		/// <summary>
		///    Gets the hash value of the script.
		/// </summary>
		string HashValue { get; }

		/// <summary>
		///    Gets the plain text of the script.
		/// </summary>
		string PlainTextScript { get; }

		/// <summary>
		///    Gets the parse result of the script.
		/// </summary>
		ParseData Ast { get; }
	}
}
