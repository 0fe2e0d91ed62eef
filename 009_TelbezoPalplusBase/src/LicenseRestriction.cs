using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines the different levels of license properties.
    /// </summary>
    [PublicAPI]
    public enum LicenseRestriction
    {
        /// <summary>
        /// A signed and valid license is successfully verified and no features are restricted.
        /// </summary>
        Unrestricted,

        /// <summary>
        /// Defines the most low end licensed device
        /// which includes reduced hardware capabilities.
        /// </summary>
        [Obsolete,PublicAPI]
        Rsi,

        /// <summary>
        /// Defines the mid range licensed device
        /// which includes reduced hardware capabilities.
        /// </summary>
        [Obsolete,PublicAPI]
        Rsi_NoPeltierStack,

        /// <summary>
        /// Defines the fully functional licensed device
        /// which includes full hardware capabilities.
        /// </summary>
        Rsh,

        /// <summary>
        /// Defines a further licensed device variant.
        /// </summary>
        Lsi
    }
}
