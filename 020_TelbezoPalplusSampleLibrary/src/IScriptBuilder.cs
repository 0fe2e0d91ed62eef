namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Specifies operations needed for a 'ScriptBuilder' to combine common scripts and entry point scripts, build signatures and validate scripts all
	///    together on one side rather than within the 'IScript' and 'ISample' implementations.
	/// </summary>
	public interface IScriptBuilder
	{
		/// <summary>
		///    Creates a script.
		/// </summary>
		IScript Build();
	}
}
