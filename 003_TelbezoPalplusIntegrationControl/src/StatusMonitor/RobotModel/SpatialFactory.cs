namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Media3D;
    using Telbezo.Palplus.Integration.Controls.Interaction;
    using Telbezo.Palplus.PalPlusApi;
    using NLog;

    /// <summary>
    /// The SpatialFactory is used to create spatial objects from their respective visual resource.
    /// </summary>
    internal class SpatialFactory
    {
        /// <summary>
        /// This log
        /// </summary>
        internal static readonly Logger logger;

        /// <summary>
        /// The interaction root -> spatial type register
        /// </summary>
        private static readonly Dictionary<string, Type> spatialTypes;

        /// <summary>
        /// Initializes static members of the <see cref="SpatialFactory" /> class.
        /// </summary>
        static SpatialFactory()
        {
            // Registration maps an interaction root name to a spatial type. A root that is not
            // registered falls back to Module.
            logger = LogManager.GetCurrentClassLogger();
            spatialTypes = new Dictionary<string, Type>();

            RegisterSpatialType<StackModule>("Stack");
            RegisterSpatialType<AgitatorModule>("Agitator");
            RegisterSpatialType<ParkStationModule>("ParkStation");
            RegisterSpatialType<ChangeStationModule>("ChangeStation");

            RegisterSpatialType<TrayHolderModule>("TrayHolderRectangle");
            RegisterSpatialType<TrayPlateModule>("TrayPlateRectangle");
            RegisterSpatialType<TrayCoolerModule>("TrayCoolerRectangle");

            RegisterSpatialType<InjectorModule>("Injector");
            // Several injector variants share one spatial type and differ only in their visual
            // resource.
            RegisterSpatialType<InjectorModule>("OcInjector");
            RegisterSpatialType<InjectorModule>("CocInjector");
            RegisterSpatialType<InjectorLcStandAloneModule>("InjectorLcStandAlone");

            RegisterSpatialType<StackModule>("PeltierStack12MT2T");
            RegisterSpatialType<StackModule>("PeltierStack6DW2T");

            RegisterSpatialType<Tray>("RackTypeVT15");
            RegisterSpatialType<Tray>("RackTypeVT54");
            RegisterSpatialType<Tray>("RackTypeR60");
            RegisterSpatialType<Tray>("RackTypeVT12");

            RegisterSpatialType<Tray>("RackTypeDWP96");
            RegisterSpatialType<Tray>("RackTypeMTP96");
            RegisterSpatialType<Tray>("RackTypeMTP384");
            RegisterSpatialType<Tray>("RackTypeITSP DWP96");
            RegisterSpatialType<Tray>("RackTypeITSP MTP96");
            RegisterSpatialType<Tray>("RackTypeITSP Tray 96");
            RegisterSpatialType<Tray>("RackTypeR32 LiqCooled");

            RegisterSpatialType<Tool>("ToolFiber");
            RegisterSpatialType<Tool>("ToolGas");
            RegisterSpatialType<Tool>("ToolLiquid");
            RegisterSpatialType<Tool>("ToolSPMEArrow");
            RegisterSpatialType<Tool>("ToolCOC");

            // AUX Modules
            RegisterSpatialType<ValveDriveModule>("ValveDrive");
            RegisterSpatialType<DeviceSupport>("DeviceSupport");
            RegisterSpatialType<HeatexStirrerModule>("HeatexStirrer");
            
            // Robots
            RegisterSpatialType<RobotHead>("RobotArm");
            RegisterSpatialType<RobotHead>("RobotArmBasic");
        }

        /// <summary>
        /// Registers a new spatial type for the supplied interaction root.
        /// </summary>
        /// <typeparam name="TSpatial">The spatial type to register.</typeparam>
        /// <param name="interactionRoot">The interaction root for which to register the type.</param>
        public static void RegisterSpatialType<TSpatial>(string interactionRoot) where TSpatial : Spatial, new()
        {
            // Registering the same root twice throws ArgumentException from Dictionary.Add.
            spatialTypes.Add(interactionRoot, typeof(TSpatial));
        }

        /// <summary>
        /// Creates a new spatial from the supplied machine object's MachineObjectDescription.
        /// </summary>
        /// <param name="machineObject">The machine object from which to create the spatial.</param>
        /// <returns>A new instance of a Spatial.</returns>
        public static Spatial CreateSpatial(IMachineObjectData machineObject)
        {
            if (machineObject == null)
            {
                throw new ArgumentNullException("machineObject");
            }

            string descriptionName = machineObject.DescriptionName;
            // Strips the trailing "Description" (11 characters), so "StackDescription" becomes
            // "Stack".
            descriptionName = descriptionName.EndsWith("Description") ? descriptionName.Remove(descriptionName.Length - 11) : descriptionName;

            // These stack variants reuse the generic Stack visual and type.
            if (descriptionName == "PeltierStack2DW2T" || descriptionName == "PeltierStack2DW" || descriptionName == "Stack2DW")
            {
                descriptionName = "Stack";
            }

            return CreateSpatialInternal(descriptionName);
        }

        /// <summary>
        /// Creates a new spatial from the supplied model name.
        /// </summary>
        /// <param name="modelName">The model name.</param>
        /// <returns>A new Spatial instance, or null if no spatial found.</returns>
        public static Spatial CreateSpatial(string modelName)
        {
            return CreateSpatialInternal(modelName);
        }

        /// <summary>
        /// Creates the spatial internal.
        /// </summary>
        /// <param name="interactionRoot">The interaction root.</param>
        /// <returns>A new Spatial instance, or null if no spatial found.</returns>
        private static Spatial CreateSpatialInternal(string interactionRoot)
        {
            Spatial result = null;
            ModelVisual3D visual = VisualFactory.CreateVisual(interactionRoot);
            if (visual != null)
            {
                // The interaction model whose root matches the requested name is chosen. When none
                // matches, the result is null.
                InteractionModel interactionModel = InteractionFactory.GetInteractionModels(visual)
                                                              .FirstOrDefault(
                                                                  candidate =>
                                                                  candidate.InteractionRoot ==
                                                                  interactionRoot);

                if (interactionModel != null)
                {
                    Type type;
                    spatialTypes.TryGetValue(interactionModel.InteractionRoot, out type);

                    if (type == null)
                    {
                        type = typeof(Module);
                    }

                    // Every registered type has a parameterless constructor through the new()
                    // constraint on RegisterSpatialType.
                    result = Activator.CreateInstance(type) as Spatial;

                    if (result != null)
                    {
                        result.Initialize(interactionModel);
                    }
                }
            }

            return result;
        }
    }
}
