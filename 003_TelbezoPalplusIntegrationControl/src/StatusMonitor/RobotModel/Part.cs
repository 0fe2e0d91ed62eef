/*
 * Adds to Spatial the machine object reference a part is bound to. Initialize rejects a null
 * reference and stores it. Validate passes only when both the transform and the main visual were
 * resolved.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using Telbezo.Palplus.Base;

    internal abstract class Part : Spatial
    {
        #region properties

        public MachineObjectReference MachineObjectReference { get; protected set; }

        #endregion

        #region methods

        protected internal virtual void Initialize(MachineObjectReference machineObjectReference)
        {
            if (machineObjectReference == null)
            {
                throw new ArgumentNullException("machineObjectReference");
            }

            this.MachineObjectReference = machineObjectReference;
        }

        protected internal override bool Validate()
        {
            return (this.TransformObject != null) && (this.MainVisual != null);
        }

        #endregion
    }
}
