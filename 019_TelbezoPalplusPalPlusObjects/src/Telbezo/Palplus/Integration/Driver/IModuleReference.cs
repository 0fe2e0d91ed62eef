using System;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Represents a reference to a module as defined by its address. This reference can be compared with an <see cref="IMachineObjectData"/>.
    /// </summary>
    public interface IModuleReference
    {
        /// <summary>
        /// Gets the name of the module reference.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; }

        /// <summary>
        /// Gets the name of the module type.
        /// </summary>
        /// <value>
        /// The name of the module type.
        /// </value>
        string ModuleTypeName { get; }

        /// <summary>
        /// Gets the address of the module reference.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        Uri Address { get; }

        /// <summary>
        /// Gets the object ID corresponding to the module reference.
        /// </summary>
        /// <value>
        /// The object ID.
        /// </value>
        Guid ObjectId { get; }

        /// <summary>
        /// Indicates whether the module is a capability referenced module or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is a capability referenced module; otherwise, <c>false</c>.
        /// </value>
        bool IsCapabilityReference { get; }

        /// <summary>
        /// Indicates whether the module is a description referenced module or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is a description referenced module; otherwise, <c>false</c>.
        /// </value>
        bool IsDescriptionReference { get; }

        /// <summary>
        /// Indicates whether the module is a object referenced module or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is a object referenced module; otherwise, <c>false</c>.
        /// </value>
        bool IsObjectReference { get; }

        /// <summary>
        /// Indicates whether the module is a unique referenced module or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it is a unique referenced module; otherwise, <c>false</c>.
        /// </value>
        bool IsUniqueReference { get; }
    }
}
