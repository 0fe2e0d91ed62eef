namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The kind of change reported for a machine object.
    /// </summary>
    public enum MachineObjectChangedType
    {
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        Created = MachineObjectCreated,
        MachineObjectCreated = 0,
        ObjectCreated = MachineObjectCreated,
        Modified = MachineObjectModified,
        MachineObjectModified = 1,
        Deleted = MachineObjectDeleted,
        MachineObjectDeleted = 2,
        ObjectDeleted = MachineObjectDeleted,
        Removed = MachineObjectDeleted,
    }
}
