using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using NLog;

namespace Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem
{
	/// <summary>
	/// Holds the left and right arms of one robot, either of which may be absent.
	/// </summary>
	internal class Robot
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		private readonly IMachineDataService machineDataService;
		#region Constructor

		/// <summary>
		/// Creates a <see cref="Robot"/> representation for the DataObject container.
		/// </summary>
		/// <param name="machineDataService">The MachineDataService access for robot.</param>
		public Robot(IMachineDataService machineDataService)
		{
			this.machineDataService = machineDataService;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the first arm of a robot.
		/// </summary>
		public RobotArm LeftArm { get; private set; }

		/// <summary>
		/// Gets the second arm of a robot.
		/// </summary>
		public RobotArm RightArm { get; private set; }

		public ToolHandlingBehavior ToolHandlingLeft => LeftArm != null ? LeftArm.ToolHandlingType : ToolHandlingBehavior.NotInstalled;

		public ToolHandlingBehavior ToolHandlingRight => RightArm != null ? RightArm.ToolHandlingType : ToolHandlingBehavior.NotInstalled;
		
		/// <summary>
		/// Dual head needs both arms installed; a missing arm counts as NotInstalled.
		/// </summary>
		public bool IsDualHead => ToolHandlingLeft != ToolHandlingBehavior.NotInstalled && ToolHandlingRight != ToolHandlingBehavior.NotInstalled;

		#endregion

		#region Methods

		/// <summary>
		/// Yields left before right and skips arms that were not found.
		/// </summary>
		public IEnumerable<RobotArm> GetValidArms()
		{
			if (LeftArm != null)
				yield return LeftArm;

			if (RightArm != null)
				yield return RightArm;
		}

		/// <summary>
		/// Loads the validation objects for the robot definitions and sets the internal
		/// references accordingly.
		/// </summary>
		public void LoadRobotArms()
		{
			Stopwatch timer = new Stopwatch();
			timer.Start();

			// Every object with the IRobotArm capability is loaded with statics and dynamics.
			foreach (var machineObject in machineDataService.GetMachineObjects(MachineObjectReference.FromCapability("IRobotArm"), ParameterFragment.Statics | ParameterFragment.Dynamics, true))
			{
				// The name is upper-cased so that side matching ignores case; names containing
				// neither side are ignored, and a later match for the same side replaces the
				// earlier arm.
				var upperName = machineObject.Name.ToUpper();
				if (upperName.Contains("LEFT"))
				{
					LeftArm = new RobotArm(machineDataService, machineObject, RobotResources.Left);
				}
				else if (upperName.Contains("RIGHT"))
				{
					RightArm = new RobotArm(machineDataService, machineObject, RobotResources.Right);
				}
			}
			// Elapsed milliseconds are divided by 1000.0 to log seconds, so 1530 ms logs as 1.53
			// s.
			logger.Debug("Loaded Arms in {0} s", timer.ElapsedMilliseconds / 1000.0);
		}

		/// <summary>
		/// Refreshes all existing tool data and resets the tool references.
		/// </summary>
		public void RefreshTools()
		{
			foreach (RobotArm arm in GetValidArms())
			{
				// accounts for the RobotReference null case, where tool is the adapter
				arm.UpdateControllerDataAndSetToolReference();
			}
		}

		public RobotArm GetArmFromControllerOrMountedTool(Guid objectId)
		{
			// An arm matches when the id is either its tool control object or its currently
			// mounted tool; the left arm wins if both match.
			return GetValidArms().FirstOrDefault(ra => (ra.ControlHandle != null && Equals(objectId, ra.ControlHandle.ObjectId))
				|| (ra.ToolReference != null && Equals(objectId, ra.ToolReference.ObjectId)));
		}

		/// <summary>
		/// Loads objects whose description is a given type (and constrains the return by
		/// the objects' children).
		/// </summary>
		/// <param name="objectReference">The machine object reference to search for.</param>
		/// <param name="parameterName">The name of the reference parameter used for matching.</param>
		/// <returns>The requested objects.</returns>
		/// <remarks>
		/// Currently the objectReference is only used for matching children, which has to be
		/// changed if this method is to be used for arbitrary object references.
		/// </remarks>
		public IEnumerable<IMachineObjectData> GetMatchingTypes(MachineObjectReference objectReference, string parameterName)
		{
			// A null reference yields an empty sequence rather than throwing.
			if (objectReference == null)
				yield break;

			var theObjectDescription = machineDataService.GetMachineObjectDescription(objectReference.DescriptionName);
			ParameterDescription<MachineObjectReference> parameterDescription = null;
			try
			{
				parameterDescription =
					(ParameterDescription<MachineObjectReference>)theObjectDescription.GetParameterDescription(parameterName);
			}
			catch (Base.Exceptions.PalException)
			{
				// A parameter the description does not define is logged and ends up yielding
				// nothing instead of propagating the exception.
				Robot.logger.Debug("Parameter: {0} is not available.", parameterName);
			}

			if (parameterDescription != null)
			{
				foreach (var reference in machineDataService.GetMatchingObjects(objectReference, parameterDescription))
				{
					foreach (var machineData in machineDataService.GetMachineObjects(reference, ParameterFragment.Dynamics))
					{
						yield return machineData;
					}
				}
			}
		}

		#endregion

	}

	/// <summary>
	/// One robot arm with its tool control handle, the mounted tool and its calibration state.
	/// </summary>
	public class RobotArm
	{
		private readonly IMachineDataService machineDataService;

		#region Constructor

		internal RobotArm(IMachineDataService machineDataService, IMachineObjectData arm, RobotResources orientation)
		{
			this.machineDataService = machineDataService;
			this.Arm = arm;
			// The handling type must be set before InitArmsHead, which picks the control child by
			// it.
			this.ToolHandlingType = GetToolHandlingType(Arm);
			Orientation = orientation;

			InitArmsHead();
		}
		#endregion

		#region Properties

		public RobotResources Orientation { get; private set; }

		/// <summary>
		/// Gets whether the arm handles automatic, manual or adapter tool mounting.
		/// </summary>
		internal ToolHandlingBehavior ToolHandlingType { get; private set; }

		public IMachineObjectData Arm { get; private set; }

		internal MachineObjectReference ControlHandle { get; private set; }

		public IMachineObjectData ControllerData { get; private set; }

		/// <summary>
		/// The current tool that is mounted at the arm or null if no tool is present.
		/// </summary>
		public MachineObjectReference ToolReference { get; private set; }

		/// <summary>
		/// Delegates to the MachineDataService for tools of the RobotArm to allow PalCom-Overview visualizing.
		/// </summary>
		public IMachineObjectData ToolData { get; private set; }

		/// <summary>
		/// Gets or sets an arbitrary Tool Object Type to allow communication with PalControl.
		/// </summary>
		public object DriverToolModule { get; set; }
		#endregion

		/// <summary>
		/// Drive children starting with "DriveW" are excluded; a missing drive object or one
		/// reporting not calibrated makes the whole arm count as uncalibrated.
		/// </summary>
		public bool CheckIsCalibrated()
		{
			foreach (var child in Arm.Children)
			{
				if (child.DescriptionName.StartsWith("Drive") && !child.DescriptionName.StartsWith("DriveW"))
				{
					var drive = machineDataService.GetMachineObject(child, ParameterFragment.Dynamics);
					if (drive == null)
						return false;
					if (!drive.GetValue<bool>("IsCalibrated"))
						return false;
				}
			}
			return true;
		}
		#region Helpers
		/// <summary>
		/// Retrieves the tool handling type of the given arm.
		/// </summary>
		/// <param name="arm">The robot arm to retrieve the type for.</param>
		/// <returns>The tool handling type.</returns>
		private static ToolHandlingBehavior GetToolHandlingType(IMachineObjectData arm)
		{
			// Any description other than the two named ones counts as automatic tool handling.
			var handlingType = ToolHandlingBehavior.Automatic;

			if (arm.DescriptionName.Equals("RobotArmLsiDescription"))
				handlingType = ToolHandlingBehavior.Adapter;
			else if (arm.DescriptionName.Equals("RobotArmRsiDescription"))
				handlingType = ToolHandlingBehavior.Manual;

			return handlingType;
		}

		/// <summary>
		/// Initializes the arm head depending on the arms' type.
		/// </summary>
		private void InitArmsHead()
		{
			switch (ToolHandlingType)
			{
				case ToolHandlingBehavior.Automatic:
					// ControlHandle stays null when no child has the expected description, which
					// makes the arm report no controller and no tool.
					this.ControlHandle = Arm.Children.FirstOrDefault(f => f.DescriptionName.Equals("ToolControlDescription"));
					break;
				case ToolHandlingBehavior.Manual:
					this.ControlHandle = Arm.Children.FirstOrDefault(f => f.DescriptionName.Equals("ToolControlRsiDescription"));
					break;
				case ToolHandlingBehavior.Adapter:
					this.ControlHandle = Arm.Children.FirstOrDefault(f => f.DescriptionName.Equals("AdapterControlDescription"));
					break;
			}
		}

		/// <summary>
		/// Resolves references to the robot tool control object and the currently
		/// mounted tool (if any) and queries the dynamic data and updates the ToolData accordingly.
		/// </summary>
		public void UpdateControllerDataAndSetToolReference()
		{
			// if there is no control, then there can't be a tool mounted but an adapter
			if (ControlHandle == null)
			{
				// All three are cleared together so that stale tool data from an earlier refresh
				// does not remain.
				ControllerData = null;
				ToolData = null;
				ToolReference = null;
				return;
			}

			ControllerData = machineDataService.GetMachineObject(ControlHandle, ParameterFragment.Dynamics | ParameterFragment.Statics);
			// Only the first child of the controller counts as the mounted tool; no children means
			// no tool.
			ToolReference = ControllerData.Children.FirstOrDefault();
			// Reset first so a removed tool leaves ToolData null.
			ToolData = null;
			if (ToolReference != null)
			{
				ToolData = machineDataService.GetMachineObject(ToolReference, ParameterFragment.Dynamics | ParameterFragment.Statics);
			}
		}
		#endregion
	}
}
