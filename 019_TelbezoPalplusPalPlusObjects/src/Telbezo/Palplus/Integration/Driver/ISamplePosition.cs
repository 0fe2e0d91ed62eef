using System;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Represents a sample position.
    /// </summary>
    public interface ISamplePosition
    {
        /// <summary>
        /// Gets the tray address of the sample position.
        /// </summary>
        /// <value>
        /// The tray address.
        /// </value>
        Uri TrayAddress { get; }

        /// <summary>
        /// Gets the <see cref="IModuleReference"/> for the sample position's tray.
        /// </summary>
        /// <value>
        /// The reference for the sample position's tray.
        /// </value>
        IModuleReference Tray { get; }

        /// <summary>
        /// Gets the reference for the sample position's tray.
        /// </summary>
        /// <value>
        /// The reference for the sample position's tray.
        /// </value>
        [Obsolete("Just use Tray instead of TrayReference")]
        IModuleReference TrayReference { get; }

        /// <summary>
        /// Gets the name of the container within the tray definining the sample position.
        /// </summary>
        /// <value>
        /// The name of the container within the tray definining the sample position.
        /// </value>
        string ContainerName { get; }

        /// <summary>
        /// Gets or sets the index of the slot within the container.
        /// </summary>
        /// <value>
        /// The index of the slot within the container.
        /// </value>
        int SlotIndex { get; set; }

        /// <summary>
        /// Gets or sets the sample index of the sample position.
        /// </summary>
        /// <value>
        /// The index of the sample.
        /// </value>
        int Index { get; set; }

        /// <summary>
        /// Gets the location of the sample within the tray.
        /// </summary>
        /// <value>
        /// The location of the sample within the tray.
        /// </value>
        string Location { get; }
    }




}
