using System;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	/// <summary>
	/// Represents a period of time without any kind of task being executed.
	/// </summary>
	public class BufferActionBlock : ActionBlock
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public BufferActionBlock()
		{
			Type = ActionBlockType.BufferTime;
			Name = ActionBlockType.BufferTime.ToString();
		}

		/// <summary>
		/// Marks the block as running and finishes it immediately.
		/// </summary>
		public override void Execute(int tick)
		{
			// Finishes at once without locking the resource or needing a job. The base finish
			// still unlocks AssignedResource, so a resource must be assigned.
			State = ActionBlockState.Running;
			OnActionBlockFinished(null);
		}

		/// <summary>
		///  Use this method to notify this action block that its execution has been finished
		/// </summary>
		protected override void OnActionBlockFinished(IAsyncResult asyncResult)
		{
			base.OnActionBlockFinished(asyncResult);
		}
	}
}
