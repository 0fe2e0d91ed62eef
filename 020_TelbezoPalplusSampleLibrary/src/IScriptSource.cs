using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Encapsulates the source of a script.
	/// </summary>
	public interface IScriptSource : IXmlSerializable, IDisposable
	{
		/// <summary>
		///    Gets the data used for calculating the hash of the source.
		/// </summary>
		byte[] GetHashableData();

		/// <summary>
		///    Gets the entry point of the script.
		/// </summary>
		string EntryPoint { get; }
	}
}
