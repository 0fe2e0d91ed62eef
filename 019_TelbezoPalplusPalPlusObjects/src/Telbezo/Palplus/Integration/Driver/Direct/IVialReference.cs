using System;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    /// <summary>
    /// Represents a vial reference.
    /// </summary>
    public interface IVialReference : IModuleReference
    {
        /// <summary>
        /// Gets the index of the vial.
        /// </summary>
        int Index { get; }

        /// <summary>
        /// Gets a reference to the tray the vial is located in.
        /// </summary>
        /// <value>
        /// The reference to the tray the vial is located in.
        /// </value>
        IModuleReference Tray { get; }

        /// <summary>
        /// Gets a reference to the source container the vial is stored in.
        /// </summary>
        /// <value>
        /// The reference to the source vial container the vial is stored in.
        /// </value>
        IModuleReference Source { get; }

        /// <summary>
        /// Indicates whether the vial can act volatile or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the vial can act volatile; otherwise, <c>false</c>.
        /// </value>
        bool CanActVolatile { get; }

        /// <summary>
        /// Indicates whether the vial is volatile or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the vial is volatile; otherwise, <c>false</c>.
        /// </value>
        bool IsVolatile { get; }

        /// <summary>
        /// Indicates whether the source VialReference is computed at the and of the method.
        /// </summary>
        bool IsLateResolvingSource { get; }
    }
}
