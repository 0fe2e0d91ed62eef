using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
   class JobEndTimeCaclulator
   {
      /// <summary>
      /// DateTime.MinValue marks "no end time known", which CalculateRemainingTime treats as zero
      /// remaining.
      /// </summary>
      private DateTime _endTime;
      private readonly double _timeOffset;

      /// <summary>
      /// Initializes a new instance of the <see cref="JobEndTimeCaclulator"/> class.
      /// </summary>
      internal JobEndTimeCaclulator()
      {
         _endTime = DateTime.MinValue;
         _timeOffset = 0.0;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="JobEndTimeCaclulator"/> class.
      /// </summary>
      /// <param name="endTime">The estimated end time.</param>
      /// <param name="timeOffset">The offset in seconds added to the end time.</param>
      internal JobEndTimeCaclulator(DateTime endTime, double timeOffset)
      {
         _endTime = endTime;
         _timeOffset = timeOffset;
      }

      private TimeSpan CalculateRemainingTime()
      {
         // The offset is only added when an end time is known, e.g. an end time 100 s from now
         // with offset 20 gives 120 s.
         double deltaTime = _endTime==DateTime.MinValue ? 0.0 : _endTime.Subtract(DateTime.Now).TotalSeconds + _timeOffset;
         // An end time already passed is reported as zero instead of a negative span.
         if (deltaTime < 0.0)
         {
            return TimeSpan.Zero;
         }

         // Fractions are rounded to whole seconds, e.g. 89.6 s becomes 0:01:30; values above
         // Int32.MaxValue seconds overflow in Convert.ToInt32.
         var remainingTime = new TimeSpan(0, 0, Convert.ToInt32(deltaTime));
         return remainingTime;
      }

      /// <summary>
      /// Gets an estimate of the end time.
      /// </summary>
      public DateTime EndTime
      {
         // Unlike RemainingTime, this adds the offset even to DateTime.MinValue.
         get { return _endTime.AddSeconds(_timeOffset); }
      }

      /// <summary>
      /// Gets an estimate of the remaining time.
      /// </summary>
      public TimeSpan RemainingTime
      {
         // Recomputed against the current clock on every read, so two reads can differ.
         get { return CalculateRemainingTime(); }
      }

      /// <summary>
      /// Creates a string representation of this object.
      /// </summary>
      /// <returns>The string representation of this object.</returns>
      public override string ToString()
      {
         return $"remains:{RemainingTime}";
      }
   }
}
