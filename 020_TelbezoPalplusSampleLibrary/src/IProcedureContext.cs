namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Defines mehtods which are used by workflow parser.
	/// </summary>
	internal interface IProcedureContext : IContext
	{
		/// <summary>
		/// Gets the name of the procedure which shoould be executed.
		/// </summary>
		string ProcedureName { get; }
	}
}
