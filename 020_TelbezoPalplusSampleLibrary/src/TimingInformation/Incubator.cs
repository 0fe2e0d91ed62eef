/*
 * Tracks how many action blocks hold an incubator with PositionCount places. Lock queues the block
 * and sets isLocked once the queue is full. UnLock drops the oldest entry and works the flag out
 * again, so a full incubator reopens after one release.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{

	///<summary>
  /// Incubators with optionally multiple positions.
	/// </summary>
	public class Incubator : Resource
	{
		protected Queue<ActionBlock> lockingActionBlocks = new Queue<ActionBlock>();

		public Incubator(string name, int positionCount)
			: base(name, ResourceType.Incubator, positionCount)
		{
		}

		public override bool Lock(ActionBlock actionblock)
		{
			bool bLocked = false;

			if (!isLocked && lockingActionBlocks.Count < PositionCount)
			{
				lockingActionBlocks.Enqueue(actionblock);
				// With PositionCount 2, the first Lock leaves isLocked false, the second sets it
				// true, and a third returns false.
				isLocked = lockingActionBlocks.Count >= PositionCount;
				bLocked = true;
			}

			return bLocked;
		}

		public override void UnLock()
		{
			try
			{
				if (lockingActionBlocks.Count > 0)
				{
					lockingActionBlocks.Dequeue();
				}
			}
			catch (System.InvalidOperationException)
			{
				// ignore exception
			}
			finally
			{
				isLocked = lockingActionBlocks.Count >= PositionCount;
			}

		}
	}
}
