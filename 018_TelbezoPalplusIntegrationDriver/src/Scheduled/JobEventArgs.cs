using System;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
   /// <summary>
   /// Defines the arguments of a job start/end event.
   /// </summary>
   public class JobEventArgs : EventArgs
   {

      /// <summary>
      /// Initializes a new instance of the <see cref="JobEventArgs"/> class.
      /// </summary>
      /// <param name="jobInfo">
      /// The job info of the job which was started/ended.
      /// </param>
      internal JobEventArgs(IPalPlusJobInfo jobInfo)
      {
         JobInfo = jobInfo;
         // Defaults to a stand-alone job; whoever raises the event sets it when the job is part of
         // a running sequence.
         AffectsSequence = false;
      }

      /// <summary>
      /// Gets the job which was started.
      /// </summary>
      public IPalPlusJobInfo JobInfo { get; private set; }

      /// <summary>
      /// Gets a value indicating whether this job belongs to a 
      /// running job sequence.
      /// </summary>
      public bool AffectsSequence { get; internal set; }

   }

}
