namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    A method script: parsed and validated before samples run it.
	/// </summary>
	public interface IMethod : IProcedure
	{
	}
}
