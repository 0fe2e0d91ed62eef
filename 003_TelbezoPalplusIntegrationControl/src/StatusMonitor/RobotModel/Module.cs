/*
 * Base behaviour for robot modules placed from the machine object's teach points. After Initialize
 * with an interaction model, InitializeSpatial looks up the module's transform and main visual.
 * Each Reload then calls UpdateData to fetch the machine object, Validate to check it, and
 * UpdateSpatial to move the module along X to its first teach point plus a correction from a
 * static table keyed by description name. Attach and Detach insert the module's visual under the
 * parent's attach visual or remove it from there.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;

    using NLog;

    internal class Module : Part
    {
        /// <summary>
        /// An instance of a Log4Net or NLog logger.
        /// </summary>
        private static readonly Logger logger =
            LogManager.GetLogger("Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel.Module");

        /// <summary>
        /// Zero vector in millimetres. TeachPosition treats a first Robot1 teach point equal to it
        /// as undefined.
        /// </summary>
        private static Vector undefinedTeachPosition;

        /// <summary>
        /// X correction added to the teach position, keyed by machine object description name. All
        /// 26 values are negative, and ToolStationModule reads this table directly.
        /// </summary>
        protected static readonly Dictionary<string, double> correctionOffsets =
            new Dictionary<string, double>();

        #region overrides

        protected override void InitializeSpatial()
        {
            undefinedTeachPosition = new Vector(Vector.Zero, UnitPool.GetUnit("mm"));
            // GetInteractionObject throws when LocalTransform, or the root's own name, was not
            // registered under this root. An object of the wrong type yields null here, which
            // later makes Part.Validate fail.
            this.TransformObject = this.InteractionModel.GetInteractionObject("LocalTransform") as TranslateTransform3D;
            this.MainVisual = this.InteractionModel.GetInteractionObject(this.InteractionModel.InteractionRoot) as ModelVisual3D;
        }

        #endregion

        #region properties and methods

        /// <summary>
        /// Only X is corrected. For example, an AgitatorDescription object with teach X 0.400 gets
        /// 0.400 − 0.021 = 0.379, while Y and Z pass through unchanged. An unknown description
        /// keeps the raw X and logs a warning.
        /// </summary>
        protected Vector TeachPosition
        {
            get
            {
                var machineObject = this.MachineObject;
                Vector teachPosition = machineObject.GetTeachPoints(RobotResources.Robot1).FirstOrDefault();
                // Robot1 teach points take precedence. GripArm points are consulted only when the
                // first Robot1 point equals the zero vector.
                if (teachPosition.Equals(undefinedTeachPosition))
                {
                    teachPosition = machineObject.GetTeachPoints(RobotResources.GripArm).FirstOrDefault();
                }

                if (correctionOffsets.ContainsKey(machineObject.DescriptionName))
                {
                    teachPosition = new Vector(
                        teachPosition.X + correctionOffsets[machineObject.DescriptionName],
                        teachPosition.Y,
                        teachPosition.Z);
                }
                else
                {
                    logger.Warn("No correction offset found for module: {0}", this.MachineObject);
                }

                return teachPosition;
            }
        }

        /// <summary>
        /// Fills the correction table once, before the type is first used. Each key is added
        /// exactly once.
        /// </summary>
        static Module()
        {
            #region correction offsets

            correctionOffsets.Add("AgitatorDescription", -0.021);
            correctionOffsets.Add("LargeVolumeSolventStationDescription", -0.0145);
            correctionOffsets.Add("LargeVolumeWashStationDescription", -0.0145);
            correctionOffsets.Add("MheModuleDescription", -0.0145);
            correctionOffsets.Add("BarcodeReaderDescription", -0.0145);
            correctionOffsets.Add("TrayHolderRectangleDescription", -0.06);
            correctionOffsets.Add("TrayPlateRectangleDescription", -0.06);
            correctionOffsets.Add("InjectorDescription", -0.005);
            correctionOffsets.Add("CocInjectorDescription", -0.005);
            correctionOffsets.Add("OcInjectorDescription", -0.005);
            correctionOffsets.Add("StandardWashStationDescription", -0.0145);
            correctionOffsets.Add("TrayCoolerRectangleDescription", -0.0655);
            correctionOffsets.Add("VortexMixerDescription", -0.055);
            correctionOffsets.Add("ParkStationDescription", -0.0261);
            correctionOffsets.Add("ChangeStationDescription", -0.0035);
            correctionOffsets.Add("Stack6DWDescription", -0.0615);
            correctionOffsets.Add("Stack12MTDescription", -0.0615);
            correctionOffsets.Add("PeltierStack2DW2TDescription", -0.0619);
            correctionOffsets.Add("PeltierStack6DW2TDescription", -0.0619);
            correctionOffsets.Add("FiberConditioningStationDescription", -0.0145);
            correctionOffsets.Add("SPMEArrowCondDescription", -0.0145);
            correctionOffsets.Add("ValveDriveDescription", -0.0115);
            correctionOffsets.Add("FastWashStationDescription", -0.0115);
            correctionOffsets.Add("LcMsWashStationDescription", -0.0115);
            correctionOffsets.Add("InjectorLcStandAloneDescription", -0.005);
            correctionOffsets.Add("HeatexStirrerDescription", -0.041);

            #endregion
        }

        protected override void OnAttach()
        {
            Spatial parent = this.Parent;
            ModelVisual3D visual3D = this.MainVisual;

            // Does nothing unless the parent, its attach visual and this module's main visual all
            // exist. OnDetach removes the visual under the same condition.
            if (parent != null && parent.AttachVisual != null && visual3D != null)
            {
                parent.AttachVisual.Children.Add(visual3D);
            }
        }

        protected override void OnDetach()
        {
            Spatial parent = this.Parent;
            ModelVisual3D visual3D = this.MainVisual;

            if (parent != null && parent.AttachVisual != null && visual3D != null)
            {
                parent.AttachVisual.Children.Remove(visual3D);
            }
        }

        protected IMachineObjectData MachineObject
        {
            get;
            set;
        }

        protected override void UpdateData()
        {
            // Fetches the Type fragment of the machine object. If this call throws a PAL or
            // communication error, Reload logs it and MachineObject keeps its previous value.
            this.MachineObject = this.Robot.GetMachineObject(this.MachineObjectReference, ParameterFragment.Type);
        }

        /// <summary>
        /// Only X of the current translation changes. Y and Z keep whatever the transform already
        /// held.
        /// </summary>
        protected override void UpdateSpatial()
        {
            var teachPosition = this.TeachPosition;
            var transformObjectLocation = this.Translation;
            transformObjectLocation.X = teachPosition.X;
            this.Translation = transformObjectLocation;
        }

        protected internal override bool Validate()
        {
            // The null check comes first so the later calls never dereference a null machine
            // object. base.Validate adds the transform and main visual checks.
            return (this.MachineObject != null) &&
                        this.MachineObject.GetTeachPoints(RobotResources.Robot1).Any() &&
                        (this.MachineObject.ObjectState != DataObjectState.Invalid) &&
                        base.Validate();
        }

        #endregion properties and methods
    }
}
