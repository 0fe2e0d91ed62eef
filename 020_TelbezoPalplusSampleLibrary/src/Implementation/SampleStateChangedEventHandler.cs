using System;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
	/// <summary>
	///    Delegate encapsulating an event handler for changes of a sample's state.
	/// </summary>
	public delegate void SampleStateChangedEventHandler(ISample changedSample, SampleState oldState, SampleState newState, DateTime timestamp);
}
