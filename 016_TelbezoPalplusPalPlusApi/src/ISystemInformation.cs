namespace Telbezo.Palplus.PalPlusApi
{
    using System;

    /// <summary>
    /// Defines system information of a machine
    /// </summary>
    public interface ISystemInformation
    {
        /// <summary>
        /// the machine's name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// unique Id of machine product
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// unique serial number of machine
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// current software version
        /// </summary>
        Version SoftwareVersion { get; }

        /// <summary>
        /// current product version
        /// </summary>
        string ProductVersion { get; }

        /// <summary>
        /// version of client-server-protocol
        /// </summary>
        Version ProtocolVersion { get; }

        /// <summary>
        /// Edition of the PalPlus
        /// </summary>
        string Edition { get; }

        /// See <see cref="Telbezo.Palplus.Base.ILogEntry"/>ChangeSet.
        string ChangeSet { get; }
    }
}
