/*
 * Holds the settings for updating the tool mounted at the `Tool` address; the settings are
 * serialized as a data contract. `Tool` is its only required parameter, and it asks for no machine
 * objects up front. Instead, the tool's data and a `Robot` model are fetched lazily from
 * `DataService` on first use. The syringe, needle and generic-tool queries all go through that
 * lazily built `Robot`. `ReloadWithGivenDatasource` rebuilds the model from another data service
 * and repoints `Tool` and `ToolData` at the tool mounted on a matching arm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations
{
	[DataContract]
	public sealed class ToolUpdateConfiguration : OfflineControlConfiguration
	{
		/// <summary>
		/// Cache behind `ToolData`, filled on first read or by `ReloadWithGivenDatasource`.
		/// </summary>
		private IMachineObjectData toolData;
		internal ToolUpdateConfiguration()
			: base()
		{
		}

		/// <summary>
		/// `Tool` is set directly, so `ValidateParameters` passes for instances built this way.
		/// </summary>
		internal ToolUpdateConfiguration(Uri toolToConfigure)
		{
			this.Tool = toolToConfigure;
		}

		[Obsolete("Use ToolUpdateConfiguration.Create instead")]
		public ToolUpdateConfiguration(UserControlDataPacket offlineDataPacket)
		{
			throw new NotImplementedException("This constructor is obsolete.");
		}

		public override void ValidateParameters()
		{
			if (this.Tool == null)
				throw new ArgumentNullException("The Tool parameter is Null. Use ToolUpdateConfiguration.Init(tool) to create the token");
		}

		public override IEnumerable<string> RequiredParameterNames
		{
			get
			{
				yield return "Tool";
			}
		}

		/// <summary>
		/// Yields nothing; tool data is instead fetched on demand through `ToolData` and `Robot`.
		/// </summary>
		public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
		{
			get
			{
				yield break;
			}
		}

		/// <summary>
		/// Reading `Robot` here builds and loads the robot model on first use, so the first call
		/// can be slow.
		/// </summary>
		internal IEnumerable<IMachineObjectData> GetSyringes()
		{
			return Robot.GetMatchingTypes(MachineObjectReference.FromAddress(Tool), "SyringeType");
		}

		internal IEnumerable<IMachineObjectData> GetNeedles()
		{
			return Robot.GetMatchingTypes(MachineObjectReference.FromAddress(Tool), "NeedleType");
		}

		internal IEnumerable<IMachineObjectData> GetGenericToolTypes()
		{
			return Robot.GetMatchingTypes(MachineObjectReference.FromAddress(Tool), "GenericToolType");
		}


		[DataMember]
		public Uri Tool { get; set; }

		[DataMember]
		public Uri NewSyringe { get; set; }

		[DataMember]
		public Uri NewNeedle { get; set; }

		[DataMember]
		public int SelectedNeedleGuidType { get; set; }

		/// <summary>
		/// Looked up once from `Tool`. Changing `Tool` afterwards does not clear the cached value;
		/// only the private setter replaces it.
		/// </summary>
		internal IMachineObjectData ToolData
		{
			get
			{
				if (toolData == null)
				{
					MachineObjectReference toolReference = MachineObjectReference.FromAddress(this.Tool);
					this.toolData = DataService.GetMachineObject(toolReference);
				}
				return toolData;
			}
			private set { toolData = value; }
		}

		private Robot robot;

		internal Robot Robot
		{
			get
			{
				if (robot == null)
				{
					// `CreateRobot` stores the new robot through the `Robot` setter itself, so its
					// return value is not needed here.
					CreateRobot(DataService);
				}
				return robot;
			}
			set { robot = value; }
		}

		/// <summary>
		/// Builds the model in this order: the robot is stored, its arms are loaded, and then every
		/// valid arm refreshes its controller data and its tool reference.
		/// </summary>
		private Robot CreateRobot(IMachineDataService dataService)
		{
			var robot = new Robot(dataService);
			this.Robot = robot;
			robot.LoadRobotArms();
			foreach (var robotArm in robot.GetValidArms())
			{
				robotArm.UpdateControllerDataAndSetToolReference();
			}
			return robot;
		}

		/// <summary>
		/// Method to load the Robot model from a specific data service 
		/// <param name="arm">a robot arm that can be load </param>
		/// <param name="dataService">direct use for computing the model</param>
		/// </summary>
		internal Robot ReloadWithGivenDatasource(RobotArm arm, IMachineDataService dataService)
		{
			// Reading `Robot` here may first build the default model from `DataService`, so a
			// robot is always saved for the restore below.
			var previousRobot = this.Robot;
			try
			{
				this.Robot = CreateRobot(dataService);
				// Arms from the new model are separate objects, so the matching arm is found by
				// comparing the arm's `ObjectId`.
				var matchingArm = this.Robot.GetValidArms().FirstOrDefault(a => a.Arm.ObjectId == arm.Arm.ObjectId);
				if (matchingArm == null)
					throw new ArgumentNullException("There is no valid robot Arm");

				if (matchingArm.ToolReference == null)
					throw new ArgumentNullException("There is no Tool mounted");

				// `Tool` and `ToolData` keep the values taken from the reloaded model even after
				// `Robot` is restored.
				this.Tool = matchingArm.ToolReference.Address;
				this.ToolData = matchingArm.ToolData;

				OnLoadModel(new EventArgs());
				return this.Robot;
			}
			finally
			{
				// Runs on success and on either throw, putting back the earlier robot. The caller
				// gets the new robot only through the return value, and `OnLoadModel` has already
				// seen it as `Robot`.
				this.Robot = previousRobot;
			}
		}
	}
}
