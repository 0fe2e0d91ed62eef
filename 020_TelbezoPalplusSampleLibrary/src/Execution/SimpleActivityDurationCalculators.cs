namespace Telbezo.Palplus.SampleLibrary.Execution
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.Activities;

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the activities specified in the
    /// PALsystem 'Wait' directive.
    /// </summary>
    internal class WaitActivityDurationCalculator : ActivityDurationCalculator
    {
        public WaitActivityDurationCalculator()
            : base("Wait")
        {
        }

        /// <summary>
        /// For example, a wait of 90.4 s is counted as 90 seconds.
        /// </summary>
        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var wait = ActivityFactory.Create<Wait>(activityData);
            return ConvertToSeconds(wait.Time);
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the activities specified in the
    /// PALsystem 'Beep' directive.
    /// </summary>
    internal class BeepActivityDurationCalculator : ActivityDurationCalculator
    {
        public BeepActivityDurationCalculator()
            : base("Beep")
        {
        }

        /// <summary>
        /// Uses the Beep activity's Duration in SI units, rounded to whole seconds.
        /// </summary>
        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var beep = ActivityFactory.Create<Beep>(activityData);
            return ConvertToSeconds(beep.Duration);
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'StartPurgeSyringe' activity.
    /// </summary>
    internal class StartPurgeSyringeActivityDurationCalculator : ActivityDurationCalculator
    {
        public StartPurgeSyringeActivityDurationCalculator()
            : base("StartPurgeSyringe")
        {
        }

        /// <summary>
        /// The fixed durations below, in seconds, do not depend on the activity data or on
        /// currentTime.
        /// </summary>
        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 2;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'EmptySyringe' activity.
    /// </summary>
    internal class EmptySyringeActivtyDurationCalulator : ActivityDurationCalculator
    {
        public EmptySyringeActivtyDurationCalulator()
            : base("EmptySyringe")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 3;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'ChangeTool' activity.
    /// </summary>
    internal class ChangeToolActivityDurationCalculator : ActivityDurationCalculator
    {
        public ChangeToolActivityDurationCalculator()
            : base("ChangeTool")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 1;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'SetTemperature' activity.
    /// </summary>
    internal class SetTemperatureActivityDurationCalculator : ActivityDurationCalculator
    {
        public SetTemperatureActivityDurationCalculator()
            : base("SetTemperature")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 1;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'TransportVial' activity.
    /// </summary>
    internal class TransportVialActivityDurationCalculator : ActivityDurationCalculator
    {
        public TransportVialActivityDurationCalculator()
            : base("TransportVial")
        {
        }

        /// <summary>
        /// The longest of the fixed durations: about two object moves of 7 s each.
        /// </summary>
        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 14;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'SetAgitator' activity.
    /// </summary>
    internal class SetAgitatorActivityDurationCalculator : ActivityDurationCalculator
    {
        public SetAgitatorActivityDurationCalculator()
            : base("SetAgitator")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 1;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'StopPurgeSyringe' activity.
    /// </summary>
    internal class StopPurgeSyringeActivityDurationCalculator : ActivityDurationCalculator
    {
        public StopPurgeSyringeActivityDurationCalculator()
            : base("StopPurgeSyringe")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 2;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'WaitForSyncSignal' activity.
    /// </summary>
    internal class WaitForSyncSignalActivityDurationCalculator : ActivityDurationCalculator
    {
        public WaitForSyncSignalActivityDurationCalculator()
            : base("WaitForSyncSignal")
        {
        }

        /// <summary>
        /// Zero because the time spent waiting for the signal cannot be known beforehand; the wait
        /// itself is not counted in the estimate.
        /// </summary>
        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 0;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'MoveToObject' activity.
    /// </summary>
    internal class MoveToObjectActivityDurationCalculator : ActivityDurationCalculator
    {
        public MoveToObjectActivityDurationCalculator()
            : base("MoveToObject")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 7;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'PenetrateObject' activity.
    /// </summary>
    internal class PenetrateObjectActivityDurationCalculator : ActivityDurationCalculator
    {
        public PenetrateObjectActivityDurationCalculator()
            : base("PenetrateObject")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 2;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'AspirateSyringe' activity.
    /// </summary>
    internal class AspirateSyringeActivityDurationCalculator : ActivityDurationCalculator
    {
        public AspirateSyringeActivityDurationCalculator()
            : base("AspirateSyringe")
        {
        }

        /// <summary>
        /// Fixed at 9 s, whatever volume the activity data gives.
        /// </summary>
        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 9;
        }
    }

    /// <summary>
    /// This activity duration calculator is used to calculate the activity durations for the 'LeaveObject' activity.
    /// </summary>
    internal class LeaveObjectActivityDurationCalculator : ActivityDurationCalculator
    {
        public LeaveObjectActivityDurationCalculator()
            : base("LeaveObject")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 3;
        }
    }
}
