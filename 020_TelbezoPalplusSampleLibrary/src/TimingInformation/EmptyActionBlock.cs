namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	/// <summary>
	/// Represents a period of time without any kind of activity being executed.
	/// </summary>
	public class EmptyActionBlock : ActionBlock
	{
	}
}
