using System;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// This class is used for caching checked scripts and thus preventing the scripts of being checked each time one wants to sequence a sample.
	/// </summary>
	public interface IScriptCache : IDisposable
	{
		/// <summary>
		/// Checks if the script with the given hash is stored in the script cache.
		/// </summary>
		/// <param name="scriptHash">The hash of the script which should be checked</param>
		/// <returns>True if the script is found, false in all other cases.</returns>
		bool Contains(string scriptHash);

		/// <summary>
		/// Checks if the script with the given hash is stored in the script cache.
		/// </summary>
		/// <param name="scriptHash">The hash of the script which should be checked</param>
		/// <param name="entry">The entry itself</param>
		/// <returns>True if the specified entry is present in the script cache, false otherwise</returns>
		bool Get(string scriptHash, out CachedScript entry);

		/// <summary>
		/// Adds the specified script to the cache.
		/// </summary>
		/// <param name="script">The script which should be added.</param>
		/// <remarks>
		/// The script is stored <b>uniquely</b>. This means that when one
		/// adds a script that has a hash already stored in the cache, the call to this method
		/// is ignored.
		/// To update an item one should use the AddOrUpdate methods.
		/// </remarks>
		void Add(ICachedScript script);

		/// <summary>
		/// Adds a script containing the specified plain text script to the cache 
		/// with the specified hash or updates the existing script with the specified plain text script.
		/// </summary>
		/// <param name="scriptHash">The hash of the script, used as index.</param>
		/// <param name="plaintextScript">The plain text script.</param>
		void AddOrUpdate(string scriptHash, string plaintextScript);

		/// <summary>
		/// Adds a script containing the specified script source to the cache 
		/// with the specified hash or updates the existing script with the specified source.
		/// </summary>
		/// <param name="scriptHash">The hash of the script, used as index.</param>
		/// <param name="scriptSource">The script source.</param>
		void AddOrUpdate(string scriptHash, IScriptSource scriptSource);

		/// <summary>
		/// Adds a script containing the specified abstract syntax tree to the 
		/// cache with the specified hash or updates the existing script with 
		/// specified abstract syntax tree.
		/// </summary>
		/// <param name="scriptHash">The hash of the script, used as index.</param>
		/// <param name="ast">The abstract syntax tree.</param>
		void AddOrUpdate(string scriptHash, ParseData ast);
	}
}
