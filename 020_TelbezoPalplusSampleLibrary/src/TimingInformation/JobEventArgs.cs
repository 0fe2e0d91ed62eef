/*
 * Event data that carries the Job an event refers to.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{

  public class JobEventArgs : EventArgs
	{
		public JobEventArgs(Job job)
		{
			Job = job;
		}

		public Job Job { get; private set; }
	}
}
