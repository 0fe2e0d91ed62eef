namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// An interface for trigger managment, e.g. whether trigger should wait for a chromatography or CDS signal before they are released.
	/// Automatically triggered samples can be defined in their <see cref="IScript"/> body, e.g. release waiting for signal. Other objects like
	/// jobs or sequences that act uponm sample(s) cannot wait for a trigger.
	/// </summary>
	public interface ITriggerable
	{
		/// <summary>
		/// Gets a value indicating whether this script should be held at the trigger node and wait for a chromatography signal until it should be released.
		/// </summary>
		/// <value><c>true</c> if this script should wait for chromatography; otherwise, <c>false</c>.</value>
		bool HasToWaitForChromatographBeforeStart { get; set; }

		/// <summary>
		/// Gets a value indicating whether this script should be held at the trigger node and wait for a CDS signal until it should be released.
		/// </summary>
		/// <value><c>true</c> if this script should wait for CDS; otherwise, <c>false</c>.</value>
		bool HasToWaitForCdsBeforeStart { get; set; }

		/// <summary>
		/// Determines whether this instance has a trigger.
		/// </summary>
		bool HasTrigger();

		/// <summary>
		/// Determines whether this instance has been triggered.
		/// </summary>
		bool IsTriggered();
	}
}
