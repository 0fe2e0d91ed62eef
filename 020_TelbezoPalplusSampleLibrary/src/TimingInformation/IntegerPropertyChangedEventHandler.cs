namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	/// <summary>
	/// Delegate encapsulating an event handler for any changes to an <see cref="ActionBlockTimingInformation"/>.
	/// </summary>
	public delegate void IntegerPropertyChangedEventHandler(object sender, IntegerPropertyChangedEventArgs args);
}
