/*
 * Moves a valve drive module along X to a teach point found two levels below it. The teach point
 * belongs to the first grandchild under an LcInjectorValveDescription first child, and a
 * correction offset looked up by the module's description name is added to it. UpdateSpatial
 * copies only X from TeachPosition and keeps Y and Z. TryGetTeachPoint fetches MachineObject from
 * the robot again on every call and keeps the previous object if the fetch returns null. Both
 * TeachPosition and Validate therefore trigger that lookup, and the module is only valid when a
 * teach point is found.
 */
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class ValveDriveModule : Module
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel.ValveDriveModule");

        protected override void UpdateSpatial()
        {
            // If no teach point is found this is Vector.Zero, so X goes to 0.
            Vector pos = this.TeachPosition;
            Vector3D translation = this.Translation;

            translation.X = pos.X;

            this.Translation = translation;
        }

        protected Vector TeachPosition
        {
            get
            {
                Vector teachpoint;
                if (this.TryGetTeachPoint(out teachpoint))
                {
                    // Only X is corrected. A missing offset logs a warning and uses the raw teach
                    // point.
                    if (correctionOffsets.ContainsKey(MachineObject.DescriptionName))
                    {
                        teachpoint = new Vector(teachpoint.X + correctionOffsets[MachineObject.DescriptionName], teachpoint.Y, teachpoint.Z);
                    }
                    else
                    {
                        logger.Warn("No correction offset found for module: {0}", MachineObject);
                    }
                } 
                return teachpoint;
            }
        }

        protected internal override bool Validate()
        {
            Vector teachpoint;
            // Needs a fresh teach point, a machine object that has not vanished, and a bound
            // transform and visual.
            return MachineObject != null && TryGetTeachPoint(out teachpoint) 
                && MachineObject.ObjectState != DataObjectState.Vanished && TransformObject != null 
                && MainVisual != null;
        }

        private bool TryGetTeachPoint(out Vector teachPoint)
        {
            teachPoint = Vector.Zero;
            this.MachineObject = this.Robot.GetMachineObject(this.MachineObjectReference, ParameterFragment.TechnologyDetails) ?? this.MachineObject;

            var children = this.MachineObject != null ? this.MachineObject.Children.ToArray() : new MachineObjectReference[0];
            // Only a first child described as "LcInjectorValveDescription" is followed. Any other
            // layout returns false with a zero vector.
            if (children.Count() > 0 && children[0].DescriptionName.Equals("LcInjectorValveDescription"))
            {

                IMachineObjectData childData = this.Robot.GetMachineObject(children[0], ParameterFragment.TechnologyDetails);
                if (childData == null)
                {
                    return false;
                }
                var childrenOfChild = this.MachineObject != null ? childData.Children.ToArray() : new MachineObjectReference[0];
                if (childrenOfChild.Count() > 0)
                {
                    // Only the first grandchild is used, and its first teach point under
                    // RobotResources.Locations becomes the result.
                    var grandChildData = this.Robot.GetMachineObject(childrenOfChild[0], ParameterFragment.TechnologyDetails);
                    if (grandChildData == null || !grandChildData.GetTeachPoints(RobotResources.Locations).Any())
                    {
                        return false;
                    }
                    teachPoint = grandChildData.GetTeachPoints(RobotResources.Locations).FirstOrDefault();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false; 
        }
    }
}
