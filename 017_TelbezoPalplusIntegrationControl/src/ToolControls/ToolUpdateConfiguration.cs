/*
 * Holds the offline form configuration for updating a tool. Its parameters name the tool address,
 * the chosen syringe and the needle guide type. A robot model is built from the data service when
 * the configuration is created from a packet. Tool data is loaded lazily and cached until the tool
 * changes. ReloadWithGivenDatasource gives a caller a robot built from another data service and
 * re-points the tool at an arm's mounted tool, while the configuration keeps its own robot.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;

using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;

#endregion

namespace Telbezo.Palplus.Integration.Controls.ToolControls
{
    public sealed class ToolUpdateConfiguration : OfflineControlConfiguration
	{
		/// <summary>
		/// This constructor does not call CreateRobot, so Robot stays null on such an instance.
		/// </summary>
		public ToolUpdateConfiguration()
		  : base(ControlType.Form)
		{
		}

        /// <summary>
        /// Konstruktor von ToolUpdateConfiguration.
        /// </summary>
        public ToolUpdateConfiguration(UserControlDataPacket offlineDataPacket)
            : base(offlineDataPacket)
		{
            CreateRobot(DataService);
		}

        public static KeyValuePair<string, object>[] Init(Uri toolToConfigure)
        {
            // The "Tool" key produced here is the one the Tool property reads and
            // ValidateParameters checks.
            return new KeyValuePair<string, object>[] {
                new KeyValuePair<string, object>("Tool", toolToConfigure)
            };
        }

        public override void ValidateParameters()
        {
            if (Tool == null)
                throw new ArgumentNullException("The Tool parameter is Null. Use ToolUpdateConfiguration.Init(tool) to create the token");
        }

        protected override IEnumerable<MachineObjectReference> ProvideControlDataFilter()
        {
            // Requests no machine objects as a control data filter.
            yield break;
        }

        internal IEnumerable<IMachineObjectData> GetSyringes()
        {
            // Depends on Robot, which only the packet constructor creates.
            return Robot.GetMatchingTypes(MachineObjectReference.FromAddress(Tool), "SyringeType");
        }

        internal Uri Tool
        {
            get { return (Uri)Parameters["Tool"]; }
            // Clearing the cache makes ToolData load again for the new address on its next read.
            set { Parameters["Tool"] = value; toolData = null; }
        }

        /// <summary>
        /// The selected syringe
        /// </summary>
        internal Uri NewSyringe
        {
            get { return (Uri)Parameters["NewSyringe"]; }
            set { Parameters["NewSyringe"] = value; }
        }

        /// <summary>
        /// The selected needle type
        /// </summary>
        internal int SelectedNeedleGuidType
        {
            // Unboxing cast; throws if the key was never set.
            get { return (int)Parameters["SelectedNeedleGuidType"]; }
            set { Parameters["SelectedNeedleGuidType"] = value; }
        }

        IMachineObjectData toolData;
        internal IMachineObjectData ToolData
        {
            get
            {
                if (toolData == null)
                {
                    var machine = MachineObjectReference.FromAddress(Tool);
                    toolData = DataService.GetMachineObject(machine);
                }
                return toolData;
            }
            set { toolData = value; }
        }

        public Robot Robot { get; private set; }

        /// <summary>
        /// Sets Robot as well as returning it, and refreshes the controller data and tool reference
        /// on each valid arm.
        /// </summary>
        private Robot CreateRobot(IMachineDataService dataService)
        {
            Robot = new Robot(dataService);
            Robot.LoadRobotArms();

            foreach (var arm in Robot.GetValidArms())
                arm.UpdateControllerDataAndSetToolReference();

            return Robot;
        }


        /// <summary>
        /// Reloads the robot and the robotarm with the given datasource.
        /// This is necessary because if re uses local ToolConfiguration dialog, the Plugin Datasource
        /// is not the same as the local Toolconfig datasource and the Robor.Tool can not be changed.
        /// This function reloads datasource and robot and selects the appropiate robot configuration
        /// </summary>
        /// <param name="arm">The arm containing the tool</param>
        /// <param name="dataService">The data service to be used</param>
        internal Robot ReloadWithGivenDatasource(RobotArm arm,IMachineDataService dataService)
        {
            var temp = Robot;
            try
            {
                
                // The new robot goes through the property, which the finally block later restores.
                Robot = CreateRobot(dataService);
                // Arms are matched by object id, not by reference, because this robot was just
                // built and holds its own arm objects.
                var arm1 = Robot.GetValidArms().FirstOrDefault(a => a.Arm.ObjectId == arm.Arm.ObjectId);
                if (arm1 == null)
                {
                    throw new ArgumentNullException("There is no valid robot Arm");
                }
                if (arm1.ToolReference == null)
                {
                    throw new ArgumentNullException("There is no Tool mounted");
                }

                // Tool is set before ToolData because the Tool setter clears the cache; in the
                // reverse order the arm's data would be dropped.
                Tool = arm1.ToolReference.Address;
                ToolData = arm1.ToolData;
                // Lets listeners reload their model for the new tool before the robot is swapped
                // back.
                OnLoadModel(new EventArgs());

                return Robot;
            }
            finally
            {
                // Restores the previous robot even on success, so the caller gets the new robot
                // while this configuration keeps the old one; Tool and ToolData keep their new
                // values unless an exception was thrown before they were set.
                Robot = temp;
            }



        }



    }
}
