namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Current state of a PAL+ slot.
    /// </summary>
    public enum SlotState
    {
        /// <summary>
        /// The slot is empty.
        /// </summary>
        Empty,

        /// <summary>
        /// A tool is present in the slot but unknown tool-type.
        /// </summary>
        ToolNotIdentified,

        /// <summary>
        /// A SIAS tool has been identified in this slot.
        /// </summary>
        ToolPresent
    }
}
