namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	/// <summary>
	/// Delegate encapsulating an event handler for changed an <see cref="ActionBlockTimingInformation"/>'s state of being in pending, being in execution or being done.
	/// </summary>
	public delegate void ActionBlockStatusEventHandler(object sender, ActionBlockStatusEventArgs args);
}
