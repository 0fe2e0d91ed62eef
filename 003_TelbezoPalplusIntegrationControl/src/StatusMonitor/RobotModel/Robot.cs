namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Media3D;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Integration.Controls.Interaction;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects.Spezialized;
    using NLog;

    /// <summary>
    /// class for robot 3d model
    /// </summary>
    internal class Robot : Spatial, IStateObserver
    {
        /// <summary>
        /// The LOG
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The viewport
        /// </summary>
        private Viewport3D viewport;

        /// <summary>
        /// The modules
        /// </summary>
        private readonly List<Module> modules = new List<Module>();

        /// <summary>
        /// The tools
        /// </summary>
        private readonly List<Tool> tools = new List<Tool>();

        /// <summary>
        /// Maps each child object id of a created tool to that tool's machine data, filled in by
        /// GetTool and read by GetParentTool. Dictionary.Add throws on a duplicate child id.
        /// </summary>
        private Dictionary<Guid, IMachineObjectData> toolChildrens = new Dictionary<Guid, IMachineObjectData>();

        /// <summary>
        /// The device support module created by UpdateAxes
        /// </summary>
        private Module deviceSupport;

        /// <summary>
        /// The tray system
        /// </summary>
        private readonly TraySystem traySystem = new TraySystem();
        /// <summary>
        /// The robot heads
        /// </summary>
        private readonly List<RobotHead> robotHeads = new List<RobotHead>();

        /// <summary>
        /// The robot arms
        /// </summary>
        private readonly List<Controls.ViewModel.RobotModel.RobotArmModel> robotArms =
            new List<Controls.ViewModel.RobotModel.RobotArmModel>();

        /// <summary>
        /// The machine data service
        /// </summary>
        private IMachineDataService dataService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Robot" /> class.
        /// </summary>
        public Robot()
        {
        }

        /// <summary>
        /// Get robot heads.
        /// </summary>
        public IEnumerable<RobotHead> RobotHeads
        {
            get
            {
                return this.robotHeads;
            }
        }

        /// <summary>
        /// Offset transform of the robot origin, taken from the "OriginTransform" interaction
        /// object. The Origin property reads and writes it.
        /// </summary>
        private TranslateTransform3D OriginTransform
        {
            get;
            set;
        }

        /// <summary>
        /// Stretches the rail model along X. UpdateAxes sets it from the arm length.
        /// </summary>
        private ScaleTransform3D XScalingTransform
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Viewport3D which contains this 3D device.
        /// </summary>
        protected Viewport3D Viewport
        {
            get { return this.viewport; }
        }

        /// <summary>
        /// Rail length used to scale the model. UpdateAxes sets it to the drive X axis length plus
        /// 0.11.
        /// </summary>
        public double LengthX 
        { 
            get; 
            set;
        }

        /// <summary>
        /// Initializes this 3D robot using the specified resources.
        /// </summary>
        /// <param name="viewport">
        /// The viewport.
        /// </param>
        /// <param name="interactionModel">
        /// The interaction model.
        /// </param>
        /// <param name="robotArms">
        /// The robot arms.
        /// </param>
        /// <param name="dataService">
        /// The data Service.
        /// </param>
        public void Initialize(
            Viewport3D viewport,
            InteractionModel interactionModel,
            IEnumerable<Controls.ViewModel.RobotModel.RobotArmModel> robotArms,
            IMachineDataService dataService)
        {
            // The viewport is required because OnAttach adds the main visual to it.
            if (viewport == null)
            {
                throw new ArgumentNullException("viewport");
            }

            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            // The fields must be set before Initialize(interactionModel), because that call
            // reaches InitializeSpatial and Reload, which read dataService and robotArms.
            this.dataService = dataService;
            this.viewport = viewport;
            this.robotArms.AddRange(robotArms);
            this.Initialize(interactionModel);

            // Create robot arm left
            var robotHeadLeftModel = this.robotArms.FirstOrDefault(p => p.IsRobotArmLeft);
            // Only the first left arm model is used, and any further left arms are ignored.
            if (robotHeadLeftModel != null)
            {
                // The head is created from the model name that matches the arm type. Any type not
                // registered as a RobotHead gives null and no head.
                var robotHead = SpatialFactory.CreateSpatial(robotHeadLeftModel.RobotArmType.ToString()) as RobotHead;
                if (robotHead != null)
                {
                    // Parent is set before Attach because RobotHead.OnAttach adds its visual under
                    // the parent's AttachVisual.
                    robotHead.Parent = this;
                    robotHead.Attach();
                    robotHead.RobotArm = robotHeadLeftModel;
                    this.robotHeads.Add(robotHead);
                }
            }

            // Create robot arm right
            var robotHeadRightModel = this.robotArms.FirstOrDefault(p => p.IsRobotArmLeft == false);

            if (robotHeadRightModel != null)
            {
                var robotHead = SpatialFactory.CreateSpatial(robotHeadRightModel.RobotArmType.ToString()) as RobotHead;
                if (robotHead != null)
                {
                    robotHead.Parent = this;
                    robotHead.Attach();
                    robotHead.RobotArm = robotHeadRightModel;
                    this.robotHeads.Add(robotHead);
                }
            }

            // Tools are mounted only after both heads exist. A Reload run earlier during
            // initialization found no heads to update.
            this.UpdateTool();
        }

        protected override void InitializeSpatial()
        {
            InteractionModel interactionModel = InteractionModel;

            // The interaction objects are looked up by name in the loaded visual. A missing name
            // leaves the property null, and Validate then reports false when MainVisual is
            // missing.
            TransformObject = InteractionModel.GetInteractionObject("LocalTransform") as TranslateTransform3D;
            MainVisual = InteractionModel.GetInteractionObject(interactionModel.InteractionRoot) as ModelVisual3D;
            AttachVisual = interactionModel.GetInteractionObject("Origin") as ModelVisual3D;
            OriginTransform = interactionModel.GetInteractionObject("OriginTransform") as TranslateTransform3D;
            XScalingTransform = interactionModel.GetInteractionObject("xScalingTransform") as ScaleTransform3D;

            // Attach runs before Reload, so modules created in UpdateData attach into a scene that
            // is already attached.
            this.Attach();
            this.Reload();
        }

        protected override void UpdateData()
        {
            // Trays are reloaded before the modules, because tray container modules look up their
            // containers through GetTrayContainer.
            this.traySystem.Reload(this.dataService);

            foreach (IMachineObjectData machineObjectData in this.dataService.GetMachineObjects(ParameterFragment.Minimal, false))
            {
                // An existing module is reused by object id, so reloads do not create duplicates.
                // A module is created only the first time.
                Module module = this.GetModule(machineObjectData.GetReference());

                if (module == null)
                {
                    module = SpatialFactory.CreateSpatial(machineObjectData) as Module;

                    if (module != null)
                    {
                        this.AddModule(module);
                        // Module.Initialize runs after AddModule, so the module already has its
                        // Parent when it initializes.
                        module.Initialize(machineObjectData.GetReference());
                    }
                }

                if (module != null)
                {
                    module.Reload();
                }
            }

            this.UpdateAxes();
            this.UpdateTool();
        }

        private void UpdateAxes()
        {
            // The right arm wins: when it exists, its axis length decides LengthX, whether or not
            // there is a left arm.
            var robotHeadLeftModel = this.robotArms.FirstOrDefault(p => p.IsRobotArmLeft);
            var robotHeadRightModel = this.robotArms.FirstOrDefault(p => p.IsRobotArmLeft == false);

            if (robotHeadLeftModel != null && robotHeadRightModel != null)
            {
                this.LengthX = robotHeadRightModel.AxisLengthDriveX + 0.11;
            }
            else if (robotHeadLeftModel != null)
            {
                this.LengthX = robotHeadLeftModel.AxisLengthDriveX + 0.11;
            }

            if (robotHeadRightModel != null)
            {
                this.LengthX = robotHeadRightModel.AxisLengthDriveX + 0.11;
            }

            // Lengths outside the open range (0.4, 4.0) fall back to 0.85, and so does a LengthX
            // of 0 left by having no arms. For example, with AxisLengthDriveX 1.09, LengthX
            // becomes 1.2 and the scale becomes 1.2/0.85, about 1.41.
            var scaleLength = this.LengthX > 0.4 && this.LengthX < 4.0
                                 ? this.LengthX
                                 : 0.85;

            // The factor 1.17647 equals 1/0.85, so the fallback length gives a scale of exactly 1.
            XScalingTransform.ScaleX = 1.1764705882352942 * scaleLength;

            // The DeviceSupport module is created once and reused on later calls, because
            // AddModule only rejects the same instance.
            var module = this.deviceSupport ?? SpatialFactory.CreateSpatial("DeviceSupport") as Module;
            if (module != null)
            {
                this.deviceSupport = module;
                this.AddModule(module); 
                module.Reload();
            }
        }

        /// <summary>
        /// Update tools
        /// </summary>
        private void UpdateTool()
        {
            foreach (var robot in this.RobotHeads)
            {
                if (robot.RobotArm.ToolControl == null)
                {
                    continue;
                }

                IMachineObjectData toolData = this.Robot.GetMachineObject(robot.RobotArm.ToolControl, ParameterFragment.Minimal);

                if (toolData != null)
                {
                    MachineObjectReference toolReference = toolData.Children.FirstOrDefault();

                    var robotHeadtool = robot.MountedTool;

                    // The tool is left mounted when it already matches, which avoids a detach,
                    // reattach and change event.
                    if (robotHeadtool != null && robotHeadtool.MachineObjectReference.Equals(toolReference))
                    {
                        continue;
                    }

                    // When the tool control has no children, the head is unmounted by setting
                    // null.
                    Tool mountedTool = toolReference != null ? this.GetTool(toolReference) : null;

                    robot.MountedTool = mountedTool;
                }
            }
        }

        /// <summary>
        /// Gets the machine object data.
        /// </summary>
        /// <param name="reference">
        /// The reference.
        /// </param>
        /// <param name="parameterFragment">Load fragment size</param>
        /// <returns>
        /// The <see cref="IMachineObjectData" />
        /// </returns>
        internal IMachineObjectData GetMachineObject(MachineObjectReference reference, ParameterFragment parameterFragment)
        {
            // A null reference throws here instead of being passed to the data service.
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }

            return this.dataService.GetMachineObject(reference, parameterFragment);
        }

        /// <summary>
        /// Gets the machine object description.
        /// </summary>
        /// <param name="descriptionName">Description name</param>
        /// <returns>
        /// The <see cref="IMachineObjectDescriptionData" />
        /// </returns>
        internal IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
        {
            return this.dataService.GetMachineObjectDescription(descriptionName);
        }

        /// <summary>
        /// Gets the tray container data from the supplied tray container reference.
        /// </summary>
        /// <param name="trayContainerReference">The tray container reference.</param>
        /// <returns>The <see cref="TrayContainer"/></returns>
        internal TrayContainer GetTrayContainer(MachineObjectReference trayContainerReference)
        {
            if (trayContainerReference == null)
            {
                throw new ArgumentNullException("trayContainerReference");
            }

            return this.traySystem.GetContainer(trayContainerReference);
        }

        #region Implementation of Spatial
        
        /// <summary>
        /// Gets the module with the supplied machine reference.
        /// </summary>
        /// <param name="reference">The module reference.</param>
        /// <returns>The matching module, or null.</returns>
        public Module GetModule(MachineObjectReference reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }

            return this.GetModule(reference.ObjectId);
        }

        /// <summary>
        /// Gets the module with the supplied object Id.
        /// </summary>
        /// <param name="objectId">The object Id.</param>
        /// <returns>The matching module, or null.</returns>
        public Module GetModule(Guid objectId)
        {
            // Linear search over the modules. It returns null when no module has this id.
            return this.modules.Where(module => module.MachineObjectReference.ObjectId == objectId).FirstOrDefault();
        }

        /// <summary>
        /// Called by the Initialize method for self-initialization; all inheriting classes should override this method to perform
        ///             their self-initialization logic.
        /// </summary>
        protected override void OnAttach()
        {
            ModelVisual3D visual = MainVisual;
            // The visual is added only when the robot has a viewport and a main visual. Before
            // Initialize(viewport, ...) nothing is added.
            if (this.viewport != null && visual != null)
            {
                this.Viewport.Children.Add(MainVisual);
            }
        }

        /// <summary>
        /// Detach this robot, including its complete part hierarchy.
        /// </summary>
        protected override void OnDetach()
        {
            ModelVisual3D visual = MainVisual;
            if (this.viewport != null && visual != null)
            {
                this.Viewport.Children.Remove(MainVisual);
            }
        }

        /// <summary>
        /// validate method
        /// </summary>
        /// <returns>true if ok or false</returns>
        protected internal override bool Validate()
        {
            bool result = true;

            // Every head is validated, with no short-circuit, before the visual check.
            foreach (var robotHead in this.RobotHeads)
            {
                result &= robotHead.Validate();
            }

            if (MainVisual != null)
            {
                return result;
            }

            return false;
        }

        /// <summary>
        ///     Updates this spatial.
        /// </summary>
        protected override void UpdateSpatial()
        {
            // The instrument offset is fixed at 0.05 along X in model coordinates.
            Origin = new Vector3D(0.05, 0, 0);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the instrument offset.
        /// </summary>
        /// <value>
        /// The instrument offset.
        /// </value>
        internal Vector3D Origin
        {
            get
            {
                TranslateTransform3D transform = this.OriginTransform;
                // Maps the transform's axes back to model axes (X from OffsetX, Y from OffsetZ, Z
                // from -OffsetY), the inverse of the setter's mapping.
                return new Vector3D(transform.OffsetX, transform.OffsetZ, -transform.OffsetY);
            }

            set
            {
                // OriginTransform is a class, so the setter changes the shared transform in place.
                TranslateTransform3D transform = this.OriginTransform;
                transform.OffsetX = value.X;
                transform.OffsetY = -value.Z;
                transform.OffsetZ = value.Y;
                this.OriginTransform = transform;
            }
        }

        #endregion

        /// <summary>
        /// handle tool change
        /// </summary>
        /// <param name="toolReference">reference for machine object</param>
        private void ChangeTool(MachineObjectReference toolReference)
        {
            foreach (var robot in this.RobotHeads)
            {
                // check if tool is present on robotArm
                Tool robotHeadtool = robot.MountedTool;
                // This uses reference equality. The method returns on the first head that already
                // carries the tool, so later heads are not changed.
                if (robotHeadtool != null && robotHeadtool.MachineObjectReference == toolReference)
                {
                   return;
                }

                // mount tool on robot head
                Tool mountTool = toolReference != null ? this.GetTool(toolReference) : null;
                robot.MountedTool = mountTool;

            }
        }

        /// <summary>
        /// Gets the tool.
        /// </summary>
        /// <param name="toolReference">The tool reference.</param>
        /// <returns>The <see cref="Tool"/></returns>
        public Tool GetTool(MachineObjectReference toolReference)
        {
            lock (this.tools)
            {
                // Tools are cached by object id, so one Tool instance is shared by every caller
                // asking for that id.
                Tool tool = this.tools.FirstOrDefault(candidate => candidate.MachineObjectReference.ObjectId == toolReference.ObjectId);

                if (tool == null)
                {
                    string name = null;
                    IMachineObjectDescriptionData objectDescriptionData = this.dataService.GetMachineObjectDescription(toolReference.DescriptionName);

                    if (objectDescriptionData != null)
                    {
                        // Specific description names are checked before capabilities, so the SPME
                        // arrow and COC descriptions win over the gas and fiber checks. Anything
                        // unmatched becomes ToolLiquid.
                        if (objectDescriptionData.DescriptionName.Equals("ToolSPMEArrowDescription"))
                        {
                            name = "ToolSPMEArrow";
                        }
                        else if (objectDescriptionData.DescriptionName.Equals("ToolLiquidD8_COCDescription"))
                        {
                            name = "ToolCOC";
                        }
                        else if (objectDescriptionData.HasCapability("IToolGas"))
                        {
                            name = "ToolGas";
                        }
                        else if (objectDescriptionData.HasCapability("ToolFiber"))
                        {
                            name = "ToolFiber";
                        }
                        else
                        {
                            name = "ToolLiquid";
                        }

                        // The names match tool types registered in SpatialFactory. A missing
                        // visual resource gives null, and then nothing is cached.
                        tool = SpatialFactory.CreateSpatial(name) as Tool;

                        if (tool != null)
                        {
                            // The tool is cached before its children are read, so a failure
                            // reading the children still leaves a usable tool.
                            this.tools.Add(tool);
                            tool.Initialize(toolReference);

                            try
                            {
                                IMachineObjectData toolDataChildrens = this.dataService.GetMachineObject(toolReference);

                                foreach (var child in toolDataChildrens.Children)
                                {
                                    this.toolChildrens.Add(child.ObjectId, toolDataChildrens);
                                }
                            }
                            catch (Telbezo.Palplus.Base.Exceptions.PalException)
                            {
                                logger.Debug("error while reading machine object data. {0}", toolReference.ObjectName); 
                            }
                        }
                    }
                }   

                return tool;
            }
        }

        /// <summary>
        /// Gets the tool parent.
        /// </summary>
        /// <param name="objectId">The object id</param>
        /// <returns>The <see cref="IMachineObjectData"/></returns>
        internal IMachineObjectData GetParentTool(Guid objectId)
        {
            IMachineObjectData toolDataParent;

            // TryGetValue leaves the result null when the id is not a known tool child.
            this.toolChildrens.TryGetValue(objectId, out toolDataParent);
           
            return toolDataParent;
        }

        /// <summary>
        /// Gets the module parent.
        /// </summary>
        /// <param name="objectId">The object id</param>
        /// <returns>The <see cref="IMachineObjectData"/></returns>
        internal IMachineObjectData GetParentModule(Guid objectId)
        {
            // Returns the first machine object that lists this id as a child, or null.
            return this.dataService.GetMachineObjects(ParameterFragment.Minimal, false).FirstOrDefault(p =>
                   p.Children.FirstOrDefault(
                       c =>
                       c.ObjectId == objectId) != null);
        }

        /// <summary>
        /// Gets the collection of modules in this device.
        /// </summary>
        public IEnumerable<Module> Modules
        {
            get
            {
                return this.modules;
            }
        }

        /// <summary>
        /// Adds the module to this device.
        /// </summary>
        /// <param name="module">The module instance.</param>
        /// <exception cref="ArgumentNullException">if module is null.</exception>
        public void AddModule(Module module)
        {
            if (module == null)
            {
                throw new ArgumentNullException("module");
            }

            // The same module instance is never added twice. A new instance with the same id is
            // still added.
            if (this.modules.Contains(module) == false)
            {
                this.modules.Add(module);
                module.Parent = this;
                module.Attach();
            }
        }

        /// <summary>
        /// Removes the module.
        /// </summary>
        /// <param name="module">The module.</param>
        public void RemoveModule(Module module)
        {
            if (this.modules.Contains(module))
            {
                module.Detach();
                module.Parent = null;
                this.modules.Remove(module);
            }
        }

        #region Implementation of IStateObserver

        /// <summary>
        /// Do StateConsumer update.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns><c>true</c> if consumed otherwise <c>false</c>.</returns>
        bool IStateObserver.ConsumeUpdatePacket(DataLoggingPacket packet)
        {
            // Any arm without a tool control is skipped, so a later arm can still match.
            foreach (var robotHeadModel in this.robotArms)
            {
                if (robotHeadModel.ToolControl == null)
                {
                    continue;
                }

                // A ToolPresent packet for this arm's tool control is consumed. ToolPresent for
                // other objects still refreshes the tools but is not consumed.
                if (packet.ParameterName == "ToolPresent" && packet.ObjectId == robotHeadModel.ToolControl.ObjectId)
                {
                    this.UpdateTool();

                    return true;
                }

                if (packet.ParameterName == "ToolPresent")
                {
                    this.UpdateTool();
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the parent name.
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <returns>Name or NULL.</returns>
        private string GetParentName(Guid objectId)
        {
            // Returns the name of the first object whose children contain the id, or null.
            var machineObjectDatas = this.dataService.GetMachineObjects(ParameterFragment.Minimal);

            foreach (var parent in machineObjectDatas)
            {
                foreach (var childId in parent.Children)
                {
                    if (childId.ObjectId.Equals(objectId))
                    {
                        return parent.Name;
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
