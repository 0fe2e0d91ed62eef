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

		/// <summary>
		///    A sample that ended with an error.
		/// </summary>
		public static bool IsErrorState(this SampleState state)
		{
			return state == SampleState.Error;
		}

		public static bool IsAbortedState(this SampleState state)
		{
			return state == SampleState.Aborted;
		}

		public static bool IsDeletedState(this SampleState state)
		{
			return state == SampleState.Deleted;
		}

		public static bool IsRunningState(this SampleState state)
		{
			return state == SampleState.Running;
		}

		public static bool IsDoneState(this SampleState state)
		{
			return state == SampleState.Done;
		}

		public static bool IsRefusedState(this SampleState state)
		{
			return state == SampleState.Refused;
		}
	}
}
