using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    ///  
    /// Contract: Module that holds a tray, rack or plate.
    /// A tray holder has 9 tray slots where trays can be added or removed (each tray having only one slot). A tray or rack has 64 slots where vials can be added or removed (each
    /// vial usually have multiple slots). A well plate has 96 (12x8) slots where vials can be added (each vial usually having multiple slots).
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "ITray")]
    public interface ITray : ITeachTarget
    {
        /// <summary>
        /// A description (i.e. Rack 1 in Option holder) the tray.
        /// The description can be chosen freely. 
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The type (RACK, HOLDER, PLATE) of the tray.
        /// </summary>
        string TrayType { get; }

        /// <summary>
        /// The vial type name of the trays TrayVialType property.
        /// </summary>
        string TrayVialTypeName { get; }

        /// <summary>
        /// The container name of the trays TrayContainerReference property (i.e. ACC for a rack).
        /// </summary>
        string TrayContainerName { get; }

        /// <summary>
        /// The (optional) tray container (also called autosampler active compartment, usually a subtype of a tray) where the tray resides in
        /// </summary>
        IModuleReference TrayContainerReference { get; }
        /// <summary>
        /// The vial type the tray’s slots accepts e.g. headspace vials
        /// </summary>
        IModuleReference TrayVialTypeReference { get; }

        /// <summary>
        /// The number of slots in the tray.
        /// </summary>
        int? Count { get; }

        /// <summary>
        /// Index of the slot this tray occupies in its container. Nullable like the other
        /// properties here, so null means the value is not available rather than slot zero; do not
        /// treat a missing value as the first slot.
        /// </summary>
        int? SlotIndex { get; }

        /// <summary>
        /// Name of the slot this tray occupies in its container. Kept beside SlotIndex so a slot
        /// can be looked up by either form; the two describe the same slot and should stay
        /// consistent.
        /// </summary>
        string SlotName { get; }
    }
}
