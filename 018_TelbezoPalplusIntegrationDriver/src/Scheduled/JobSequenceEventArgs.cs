using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
   /// <summary>
   /// Defines the arguments of a job sequence event.
   /// </summary>
   public class JobSequenceEventArgs : EventArgs
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="JobSequenceEventArgs"/> class.
      /// </summary>
      /// <param name="sequenceStatus">The current sequence status.</param>
      /// <param name="activeJobs">The jobs which will be processed after the next job is completed.</param>
      internal JobSequenceEventArgs(SchedulerSequenceStatus sequenceStatus, IEnumerable<SequenceJobStatus> activeJobs)
      {
         SequenceStatus = sequenceStatus;
         // The jobs are copied into a list at construction, so later changes to the source
         // sequence do not show here and it is enumerated only once; a null activeJobs throws.
         ActiveJobs = activeJobs.ToList();
      }

      /// <summary>
      /// Gets the current sequence status.
      /// </summary>
      public SchedulerSequenceStatus SequenceStatus { get; private set; }

      /// <summary>
      /// Gets the jobs which will be processed after the next job is completed.
      /// </summary>
      public IEnumerable<SequenceJobStatus> ActiveJobs { get; private set; }
   }
}
