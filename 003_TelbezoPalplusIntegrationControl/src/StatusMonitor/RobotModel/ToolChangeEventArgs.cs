namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using Telbezo.Palplus.Base;

    /// <summary>
    /// Arguments for the ToolChangedEvent
    /// </summary>
    public class ToolChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets an Empty object to indicate no tool change
        /// </summary>
        public static ToolChangeEventArgs Empty = new ToolChangeEventArgs(null);

        /// <summary>
        /// The reference may be null, meaning no specific tool.
        /// </summary>
        public ToolChangeEventArgs(MachineObjectReference machineObjectReference)
        {
            this.MachineObjectReference = machineObjectReference;
        }

        /// <summary>
        /// Gets or sets the MachineObjectRefernce of the tool
        /// </summary>
        public MachineObjectReference MachineObjectReference
        {
            get; set;
        }
    }
}
