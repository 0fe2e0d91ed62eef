namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Type of the model object.
    /// </summary>
    public enum ModelObjectType
    {
        /// <summary>
        /// Model object is an activity.
        /// </summary>
        Activity,
        /// <summary>
        /// Model object is a machine object.
        /// </summary>
        MachineObject
    }
}
