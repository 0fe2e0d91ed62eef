namespace Telbezo.Palplus.SampleLibrary.Implementation
{
	/// <summary>
	///    Delegate called while waiting for the confirmation of an activity.
	/// </summary>
	public delegate void OnWaitForActivityConfirmation();
}
