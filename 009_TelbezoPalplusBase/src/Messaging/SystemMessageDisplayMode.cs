namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// Identifies the ways a system message can be displayed.
    /// </summary>
    public enum SystemMessageDisplayMode
    {
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        Dialog = Immediate,
        /// <summary>
        /// Display the system message immediately. Interrupt all user interaction.
        /// </summary>
        Immediate = 0,

        /// <summary>
        /// Display the system message when there are no other dialogs. Wait otherwise.
        /// </summary>
        Queued,
        Notification = Queued,
    }
}
