namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Classifies sample states.
	/// </summary>
	public static class SampleHelperMethods
	{
		/// <summary>
		///    A sample in a final state will not run (again).
		/// </summary>
		public static bool IsFinalState(this SampleState state)
		{
			switch (state)
			{
				case SampleState.Done:
				case SampleState.Refused:
				case SampleState.Deleted:
				case SampleState.Aborted:
				case SampleState.Error:
				case SampleState.Terminated:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		///    The states a sample passes through before it is queued, which are not published to clients.
		/// </summary>
		public static bool IsInternalState(this SampleState state)
		{
			return state == SampleState.NotAssigned || state == SampleState.Created || state == SampleState.Parsed;
		}
	}
}
