namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides enumeration of the category of an issue.
	/// </summary>
	public enum IssueType
	{
		/// <summary>
		///    No issue.
		/// </summary>
		None,
		/// <summary>
		///    The issue is an error.
		/// </summary>
		Error,
		/// <summary>
		///    The issue is a warning.
		/// </summary>
		Warning,
	}
}
