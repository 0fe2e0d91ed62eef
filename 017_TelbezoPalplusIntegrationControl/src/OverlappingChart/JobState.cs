namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
   /// <summary>
   /// Holds the state of a job.
   /// </summary>
   public enum JobState
   {
      /// <summary>
      /// State is Created.
      /// </summary>
      Created = 1,

      /// <summary>
      /// State is Parsed.
      /// </summary>
      Parsed = 2,

      /// <summary>
      /// State is Queued.
      /// </summary>
      Queued = 3,

      /// <summary>
      /// State is Running.
      /// </summary>
      Running = 4,

      /// <summary>
      /// State is Done.
      /// </summary>
      Done = 5,

      /// <summary>
      /// State is Refused.
      /// </summary>
      Refused = 6,

      /// <summary>
      /// State is Deleted.
      /// </summary>
      Deleted = 7,

      /// <summary>
      /// State is Aborted.
      /// </summary>
      Aborted = 8,

      /// <summary>
      /// State is Error.
      /// </summary>
      Error = 9
   }
}
