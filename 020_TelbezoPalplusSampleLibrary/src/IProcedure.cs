using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    A procedure script; once validated its parser environment describes its entry procedure.
	/// </summary>
	public interface IProcedure : IValidatable
	{
		ParserEnvironment ParserEnvironment { get; }

		string GetScript();
	}
}
