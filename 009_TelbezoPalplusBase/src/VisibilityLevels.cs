namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines how a assembly shall be visible to other implementors.
    /// </summary>
    [PublicAPI]
    public enum VisibilityLevels
    {
        /// <summary>
        /// The machine object shall be exclusively visible to the originating subsystem machine. This
        /// subsystem means that the machine shall be able to use and to modify this machine object.
        /// </summary>
        Private = VisibilityComponents.Machine,

        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        Advanced = Internal,
        /// <summary>
        /// The machine object shall be visible at least to the originating subsystem machine and the
        /// originating subsystem terminal. This subsystem means that the machine shall be able to use and to
        /// modify this machine object and that the terminal shall only be able to use this machine object.
        /// </summary>
        [PublicAPI]
        Internal = VisibilityComponents.Machine | VisibilityComponents.Terminal,
        Administrator = Internal,
        ForSchedulerExpert = Internal,

        /// <summary>
        /// The machine object shall be visible to all subsystems including the originating subsystem
        /// machine. This subsystem means that all subsystems shall be able to use this machine object and
        /// only the originating subsystem machine shall be able to modify this machine object.
        /// </summary>
        Public = VisibilityComponents.Machine | VisibilityComponents.Terminal | VisibilityComponents.Driver,
        Visible = Public,
        Everywhere = Public,
        All = Public,
        Basic = Public,
        Runtime = Public,
        User = Public,
    }
}
