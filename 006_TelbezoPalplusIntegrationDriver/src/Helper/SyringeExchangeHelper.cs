/*
 * Moves one robot arm of an LSI, RSI or XSI system to its syringe exchange position and back home
 * by creating PAL utility activities and running them through an activity executor. The
 * constructor checks the robot type and picks the left or right arm from the configuration's
 * module manager, so a bad setup fails before any move. Each move optionally locks the arm's
 * resource, runs its activities in order and unlocks in a finally block. PAL exceptions are
 * converted to driver exceptions, and any other exception is wrapped in a DriverException carrying
 * the same message.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;

namespace Telbezo.Palplus.Integration.Driver.Helper
{
	/// <summary>
	/// Moving the Syringe Head on the robot arm
	/// </summary>
	public class SyringeExchangeHelper
	{
		private readonly PalPlusDriver _driver;
		private readonly PalPlusConfigurationService _configuration;
		private readonly RobotArm _arm;
		private readonly RobotResources _resource;
		private readonly PalPlusObjects.ActivityExecutorHelper _activityExecutorHelper;
		/// <summary>
		/// Whether to Lock and Unlock the PalPlusResourceLockType
		/// </summary>
		public bool ManageLocking { get; set; }

		/// <summary>
		/// Create an instance of the Syringe Eject Helper
		/// </summary>
		/// <param name="driver">the driver</param>
		/// <param name="resource">the resource to move</param>
		/// <exception cref="ArgumentNullException">when driver is null</exception>
		/// <exception cref="ArgumentOutOfRangeException">when resource is not properly specified</exception>
		/// <exception cref="DriverResourceNotAvaiableException">when the resource is not available</exception>
		internal SyringeExchangeHelper(IPalPlusDriver driver, PalPlusResourceType resource)
		{
			if (driver == null)
				throw new ArgumentNullException(nameof(driver));
			// Casts to the concrete PalPlusDriver, so any other IPalPlusDriver implementation
			// fails here with an InvalidCastException.
			_driver = (PalPlusDriver)driver;
			_configuration = (PalPlusConfigurationService)driver.Services.GetConfigurationService();
			// Defaults to true. Callers can set it false so these methods neither lock nor unlock
			// the resource.
			ManageLocking = true;
			_activityExecutorHelper = new ActivityExecutorHelper(_driver.PalPlusServices);

			if (_configuration.GetSystemInformation().RobotType != PALRobotType.LSI &&
				 _configuration.GetSystemInformation().RobotType != PALRobotType.RSI &&
				_configuration.GetSystemInformation().RobotType != PALRobotType.XSI)
				throw new DriverException("Must have an LSI or RSI robot head!");

			// The enum value is converted before it is checked, and the switch below then accepts
			// only the two arm values.
			_resource = (RobotResources)resource;
			switch (resource)
			{
				case PalPlusResourceType.RoboticArmLeftArm:
					_arm = _configuration.moduleManager.robot.LeftArm;
					break;
				case PalPlusResourceType.RoboticArmRightArm:
					_arm = _configuration.moduleManager.robot.RightArm;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(resource), "Must specify a proper Arm");
			}
			// The configuration may have no arm on the requested side.
			if (_arm == null)
				throw new DriverResourceNotAvaiableException($"Cannot find robot Arm {resource}");

		}

		/// <summary>
		/// Move to the Exchange Position
		/// </summary>
		public void MoveToExchangePosition()
		{
			try
			{
				if (ManageLocking)
					_activityExecutorHelper.Lock(_resource);

				MoveToEjectPositionUtility moveToEjectPosition =
				_activityExecutorHelper.Create<MoveToEjectPositionUtility>();
				// The activity targets a reference to the arm object rather than one of its
				// drives.
				moveToEjectPosition.MachineObject.Value = _arm.Arm.GetReference();
				_activityExecutorHelper.ExecuteActivity(moveToEjectPosition, _resource, "SyringeExchange_MoveToEjectPosition");
			}
			catch (PalException e)
			{
				// PalException is caught before the general handler, so it is converted and not
				// wrapped like other exceptions.
				throw DriverException.ToDriverException(e);
			}
			catch (Exception e)
			{
				throw new DriverException(e.Message, e);
			}
			finally
			{
				// Runs after success or failure, so the lock is released before the exception
				// reaches the caller.
				if (ManageLocking)
					_activityExecutorHelper.Unlock(_resource);
			}
		}

		/// <summary>
		/// Move to the Home Position
		/// </summary>
		public void Home()
		{
			try
			{
				if (ManageLocking)
					_activityExecutorHelper.Lock(_resource);
				//First home the W axis
				var driveW = _arm.Arm.Children.FirstOrDefault(c => c.DescriptionName.StartsWith("DriveW"));
				// The W drive is the first child whose DescriptionName starts with "DriveW". It is
				// homed before the whole arm moves home.
				HomeAxisUtility homeAxis = _activityExecutorHelper.Create<HomeAxisUtility>();
				homeAxis.MachineObject.Value = driveW;
				_activityExecutorHelper.ExecuteActivity(homeAxis, _resource, "SyringeExchange_HomeAxis");

				MoveToHomeUtility moveToHome = _activityExecutorHelper.Create<MoveToHomeUtility>();
				moveToHome.MachineObject.Value = _arm.Arm.GetReference();
				_activityExecutorHelper.ExecuteActivity(moveToHome, _resource, "SyringeExchange_MoveToHome");
			}
			catch (PalException e)
			{
				throw DriverException.ToDriverException(e);
			}
			catch (Exception e)
			{
				throw new DriverException(e.Message, e);
			}
			finally
			{
				if (ManageLocking)
					_activityExecutorHelper.Unlock(_resource);
			}
		}
	}
}
