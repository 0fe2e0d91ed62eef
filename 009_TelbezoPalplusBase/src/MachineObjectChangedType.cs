namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The kind of change reported for a machine object.
    /// </summary>
    public enum MachineObjectChangedType
    {
        MachineObjectCreated,
        MachineObjectModified,
        MachineObjectDeleted
    }
}
