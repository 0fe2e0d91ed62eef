using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// PalPlus driver utility activity helper providing access to utility activities.
    /// </summary>
    public class UtilityActivitiesHelper
    {
        /// <summary>
        /// Internal pal plus driver provided services.
        /// </summary>
        private ActivityExecutorHelper activityExecutor;

        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityActivitiesHelper"/> class for the given driver.
        /// </summary>
        /// <param name="driver">The driver.</param>
        public UtilityActivitiesHelper(IPalPlusDriver driver)
        {
            // The cast means only the concrete PalPlusDriver is accepted; any other IPalPlusDriver
            // implementation throws InvalidCastException here.
            PalPlusDriver palDriver = (PalPlusDriver)driver;
            this.activityExecutor = new ActivityExecutorHelper(palDriver.PalPlusServices);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityActivitiesHelper"/> class.
        /// </summary>
        /// <param name="factory">The PalPlus driver service factory.</param>
        internal UtilityActivitiesHelper(IServiceFactory factory)
        {
            this.activityExecutor = new ActivityExecutorHelper(factory);
        }

        #region Direct driver functionality

        /// <summary>
        /// Instructs the robot to move the right arm to its default position and opens the gripper completely.
        /// </summary>
        public void Reset()
        {
            try
            {
                var activity = this.activityExecutor.Create<PalPlusObjects.Activities.Reset>();
                // Reset is booked against the left head resource even though the summary speaks of
                // the right arm; the resource chosen decides what the executor reserves.
                this.activityExecutor.ExecuteActivity(activity, PalPlusDriverDirectService.ToRobotResources(PalPlusResourceType.LeftHead), "UtilityActivitiesHelper");
            }
            catch (PalException e)
            {
                // PalException is translated so callers of the driver only ever see
                // DriverException, never the internal exception type.
                throw DriverException.ToDriverException(e);
            }
        }

        /// <summary>
        /// Outputs a beep (sound)
        /// </summary>
        /// <param name="frequency">The beep frequency in 100 Hz</param>
        /// <param name="duration">The beep duration in 10 ms</param>
        public void Beep(Quantity frequency, Quantity duration)
        {
            // Frequency is required, while a null duration just leaves the activity's own default
            // in place.
            if (frequency == null)
            {
                throw new ArgumentNullException("frequency");
            }

            try
            {
                var activity = this.activityExecutor.Create<PalPlusObjects.Activities.Beep>();
                activity.Frequency.QuantityValue = frequency.QuantityObject;

                if (duration != null)
                {
                    activity.Duration.QuantityValue = duration.QuantityObject;
                }

                // No resource is passed, so the beep does not reserve any head.
                this.activityExecutor.ExecuteActivity(activity, default(RobotResources), "UtilityActivitiesHelper");
            }
            catch (PalException e)
            {
                throw DriverException.ToDriverException(e);
            }
        }

        /// <summary>
        /// Instructs the robot to change plug-in tool.
        /// </summary>
        /// <param name="tool">The reference to the module to change.</param>
        /// <param name="head">Indicate which heads are concerned.</param>
        public void ChangeTool(IModuleReference tool, PalPlusResourceType head)
        {
            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }

            try
            {
                var activity = this.activityExecutor.Create<PalPlusObjects.Activities.ChangeTool>();
                // Only the module address is carried over; the activity refers to the tool by
                // machine object reference, not by the caller's reference object.
                var machineObjectReference = MachineObjectReference.FromAddress(tool.Address);
                activity.Tool.Value = machineObjectReference;
                // The head argument decides which robot resources are reserved while the tool
                // change runs.
                this.activityExecutor.ExecuteActivity(activity, PalPlusDriverDirectService.ToRobotResources(head), "UtilityActivitiesHelper");
            }
            catch (PalException e)
            {
                throw DriverException.ToDriverException(e);
            }
        }

        /// <summary>
        /// Instructs the given module to set the temperature of its heat exchanger or heater to a given level.
        /// </summary>
        /// <param name="targetModule">A reference to the module to operate on.</param>
        /// <param name="temperature">The desired temperature.</param>
        /// <param name="tolerance">The allowed tolerance for the set temperature.</param>
        /// <param name="monitorTemperature">Flag indicating whether after reaching the temperature, the module should try to maintain the temperature.</param>
        /// <param name="wait">Flag indicating whether wait for the temperature to become stable or not.</param>
        public void SetTemperature(
             IModuleReference targetModule, 
             Quantity temperature, 
             Quantity tolerance, 
             bool? monitorTemperature,
             bool? wait)
        {
            if (targetModule == null)
            {
                throw new ArgumentNullException("targetModule");
            }

            // Module and temperature are required; tolerance, monitoring and wait are each left at
            // the activity default when null.
            if (temperature == null)
            {
                throw new ArgumentNullException("temperature");
            }

            try
            {
                var activity = this.activityExecutor.Create<PalPlusObjects.Activities.SetTemperature>();
                activity.Target.Value = MachineObjectReference.FromAddress(targetModule.Address);
                activity.Temperature.QuantityValue = temperature.QuantityObject;

                if (tolerance != null)
                {
                    activity.Tolerance.QuantityValue = tolerance.QuantityObject;
                }

                if (monitorTemperature != null)
                {
                    activity.MonitorTemperature.Value = monitorTemperature.Value;
                }

                if (wait != null)
                {
                    activity.Wait.Value = wait.Value;
                }

                // Like Beep, temperature setting reserves no head resource.
                this.activityExecutor.ExecuteActivity(activity, default(RobotResources), "UtilityActivitiesHelper");
            }
            catch (PalException e)
            {
                throw DriverException.ToDriverException(e);
            }
        }

        #endregion
    }
}
