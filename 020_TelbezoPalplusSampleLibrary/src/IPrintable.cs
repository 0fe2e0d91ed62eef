namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    This interface should be implemented by all classes which should be able to print relevant script infornation, e.g. for debugging
	/// </summary>
	public interface IPrintable
	{
		/// <summary>
		/// Returns a printable text of the relevant information.
		/// </summary>
		string Print();
	}
}
