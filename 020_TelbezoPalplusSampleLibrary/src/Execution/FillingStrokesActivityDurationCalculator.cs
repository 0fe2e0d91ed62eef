/*
 * Estimates how long a FillingStrokes activity takes by timing one aspirate-and-dispense stroke
 * from its SI volume, flow rates and delays, then multiplying by the stroke count.
 */
using System;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
    internal class FillingStrokesActivityDurationCalculator : ActivityDurationCalculator
    {
        public FillingStrokesActivityDurationCalculator() : base("FillingStrokes")
        {            
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var fillingStrokes = ActivityFactory.Create<FillingStrokes>(activityData);
            double durationOfOneStroke = (fillingStrokes.Volume.QuantityValue.ValueSI / fillingStrokes.AspirateFlowRate.QuantityValue.ValueSI + fillingStrokes.PullupDelay.QuantityValue.ValueSI);
            durationOfOneStroke += (fillingStrokes.Volume.QuantityValue.ValueSI / fillingStrokes.DispenseFlowRate.QuantityValue.ValueSI + fillingStrokes.DispenseDelay.QuantityValue.ValueSI);
            int count = (int)fillingStrokes.Count.Value;

            // Convert.ToInt32 rounds to nearest with ties to even, so 3 strokes of 3.5 s give
            // 10.5, returned as 10. A zero flow rate makes the value infinite or NaN, and the
            // conversion then throws OverflowException.
            return Convert.ToInt32(count * durationOfOneStroke);
        }
    }
}
