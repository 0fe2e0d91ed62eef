namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// System message severity.
    /// </summary>
    public enum SystemMessageSeverity
    {
        /// <summary>
        /// The error.
        /// </summary>
        Error,

        /// <summary>
        /// The warning.
        /// </summary>
        Warning,

        /// <summary>
        /// The informatin
        /// </summary>
        Info,

        /// <summary>
        /// User confirmation of activity
        /// </summary>
        ActivityConfirmation
    }
}
