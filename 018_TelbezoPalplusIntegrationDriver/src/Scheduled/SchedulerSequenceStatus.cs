using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
   /// <summary>
   /// Defines the status of a scheduler job sequence.
   /// </summary>
   public class SchedulerSequenceStatus
   {
      /// <summary>
      /// Shared instance with no end time, so its RemainingTime is always zero; ToString detects it
      /// by reference, not by content.
      /// </summary>
      public static readonly SchedulerSequenceStatus Empty =
         new SchedulerSequenceStatus(DateTime.MinValue, 0.0, new SequenceJobStatus(), new SequenceJobStatus());

      private readonly JobEndTimeCaclulator _totalRemianTime;

      /// <summary>
      /// Initializes a new instance of the <see cref="SchedulerSequenceStatus"/> class.
      /// </summary>
      internal SchedulerSequenceStatus(DateTime remainingTime, double timeOffset, SequenceJobStatus currentSample, SequenceJobStatus nextSample)
      {
         // Despite its name, the first argument is the estimated end time, with the offset in
         // seconds added on top.
         _totalRemianTime = new JobEndTimeCaclulator(remainingTime, timeOffset);
         CurrentJob = currentSample;
         NextJob = nextSample;
      }

      /// <summary>
      /// Gets an estimated value for the remaining time.
      /// </summary>
      public TimeSpan RemainingTime
      {
         // Evaluated on every read from the current time, not fixed when the status was created.
         get { return _totalRemianTime.RemainingTime; }
      }

      /// <summary>
      /// Gets the currently processed job.
      /// </summary>
      public SequenceJobStatus CurrentJob { get; private set; }

      /// <summary>
      /// Gets the next job to be processed.
      /// </summary>
      public SequenceJobStatus NextJob { get; private set; }

      /// <summary>
      /// Creates a string representation of this object.
      /// </summary>
      /// <returns>The string representation of this object.</returns>
      public override string ToString()
      {
         // Reference comparison, so another instance built with the same empty values still prints
         // its full details.
         if(this== Empty)
         {
            return "Empty Job Sequence";
         }
         return string.Format("Scheduler Sequence: Current={0} Next={1} total remains:{2}", CurrentJob, NextJob, RemainingTime);
      }
   }
}
