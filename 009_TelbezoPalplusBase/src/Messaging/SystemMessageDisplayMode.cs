namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// Identifies the ways a system message can be displayed.
    /// </summary>
    public enum SystemMessageDisplayMode
    {
        /// <summary>
        /// Display the system message immediately. Interrupt all user interaction.
        /// </summary>
        Immediate,

        /// <summary>
        /// Display the system message when there are no other dialogs. Wait otherwise.
        /// </summary>
        Queued
    }
}
