namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides static access to the settings of the sample library.
	/// </summary>
	public static class SampleLibrarySettings
	{
		/// <summary>
		/// Gets the script version.
		/// </summary>
		/// <value>The script version.</value>
		public const string ScriptSyntaxVersion = "0.1";
	}
}
