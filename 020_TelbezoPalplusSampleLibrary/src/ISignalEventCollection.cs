using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides access to a collection of signal events.
	/// </summary>
	public interface ISignalEventCollection
	{
		/// <summary>
		///    Returns the events within the etime range
		/// </summary>
		IEnumerable<Implementation.SignalEvent> GetEvents(DateTime from, DateTime to);

		/// <summary>
		/// Removes the event.
		/// </summary>
		/// <param name="signalEvent">The signal event.</param>
		void RemoveEvent(Implementation.SignalEvent signalEvent);

		/// <summary>
		/// Clears this instance.
		/// </summary>
		void Clear();

		/// <summary>
		/// Determines whether signals with one of the listed ids are in the current collection of signals.
		/// </summary>
		bool Contains(Func<Implementation.SignalEvent, bool> predicate);
	}
}
