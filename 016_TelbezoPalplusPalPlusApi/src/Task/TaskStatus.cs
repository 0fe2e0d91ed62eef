namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary> Represents a <see cref="System.Threading.Tasks.Task" /> status
	///           mirroring the Task.TaskStatus. This is required for 
	///           type compatibility on .NET 3.5, the <see cref="System.Threading.Tasks.Task" />
	///           class is not in .NET 3.5. Description taken from MSDN. </summary>
	/// <seealso cref="System.Threading.Tasks.Task" />
	public enum TaskStatus
	{
		/// <summary> Indicates that the task has been initialized but has not yet been scheduled. </summary>
		Created,
		
		/// <summary> Indicates that the task is waiting to be activated and scheduled internally by the .NET Framework infrastructure. </summary>
		WaitingForActivation,
		
		/// <summary> Indicates that the task has been scheduled for execution but has not yet begun executing. </summary>
		WaitingToRun, 
		
		/// <summary> Indicates that the task is running, but has not completed. </summary>
		Running,
		
		/// <summary> Indicates that the task has finished executing and is implicitly waiting for attached child tasks to complete. </summary>
		WaitingForChildrenToComplete,
		
		/// <summary> Indicates that the task has terminated. </summary>
		Terminated,
	}
}
