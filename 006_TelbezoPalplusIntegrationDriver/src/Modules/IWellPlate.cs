using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: A standard SBS well plate module with 8 rows and 12 columns (96 wells). It has slots at every well so that vials can be added or removed individually.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IWellPlate")]
    public interface IWellPlate : ITray
    {
        /// <summary>
        /// The maximum volume of the Well Plate in microliter
        /// </summary>
        Quantity MaxVolume { get; }

        /// <summary>
        /// Offset applied for wiping the tool off on the well plate, as a 3D vector. Only
        /// meaningful when CanWipeOff is true.
        /// </summary>
        EuclideanVector WipeOffOffset { get; }

        /// <summary>
        /// Whether the plate supports wiping off; null means the capability is not known.
        /// </summary>
        bool? CanWipeOff { get; }
    }
}
