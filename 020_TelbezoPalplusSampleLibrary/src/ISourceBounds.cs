namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides the location of an <see cref="ISourceBounds"/> within a files.
	/// </summary>
	public interface ISourceBounds
	{
		/// <summary>
		/// Positions of a span within the script source text; the start marks where the span begins
		/// and the end marks where it ends.
		/// </summary>
		int StartLine { get; }
		int StartColumn { get; }
		int EndLine { get; }
		int EndColumn { get; }
	}
}
