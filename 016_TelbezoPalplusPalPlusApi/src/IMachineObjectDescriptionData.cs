namespace Telbezo.Palplus.PalPlusApi
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;

    #endregion

    /// <summary>
    /// Describes the combination of the necessary functions to control 
    /// a machine object description
    /// </summary>
    /// <remarks>
    /// Describes the structure of an instance, which is created in technique.
    /// A structure is defined by it's specified parameters.
    /// Every element could be created in two types:
    /// 1.) as machine-object with description only or 2.) full machine-object.
    /// </remarks>
    public interface IMachineObjectDescriptionData : IParameterDescriptionContainer, ICloneable
    {   
        /// <summary>
        /// Gets the name of this description
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the machine-object reference from machine-object-instance
        /// </summary>
        /// <returns>reference to machine-object-instance</returns>
        MachineObjectReference GetReference();

        /// <summary>
        /// check if description has specific capability.
        /// </summary>
        /// <remarks>
        /// There could be capabilities without any parameters. In this
        /// case the parameter-list is empty.
        /// </remarks>
        /// <returns><c>true</c> if capability is set otherwise <c>false</c></returns>
        bool HasCapability(string name);

        /// <summary>
        /// Gets the capabilities.
        /// </summary>
        IEnumerable<string> Capabilities { get; } 

        /// <summary>
        /// Checks if access level is granted (= IS ENOUGHT) for requested
        /// activity. 
        /// </summary>
        /// <remarks>
        /// Should not be used for current active user level.
        /// Every user has a access-rights bitmask to handle
        /// multiple role-assignments for a single user.
        /// </remarks>
        /// <param name="userRole">user role (values are expected from: <see cref="AccessLevels"/></param>
        /// <returns><c>true</c> if user has permission otherwise <c>false</c></returns>
        bool HasPermission(AccessLevels userRole);

        /// <summary>
        /// Gets the access level for the helper function <see cref="HasPermission"/>
        /// </summary>
        AccessLevels AccessLevel { get; }

        /// <summary>
        /// Gets the visibility levels, used by the UI to decide whether to show a certain machine object description.
        /// </summary>
        VisibilityLevels Visibility { get; }

        /// <summary>
        /// Creates an instance of this machine object description which is supposed to be used
        /// for update purposes. The updateObject only contains the default values of its machine
        /// object description.
        /// </summary>
        /// <returns>An update object</returns>
        IMachineObjectData CreateUpdateObject(MachineObjectReference reference);
        
        /// <summary>
        /// Gets the category of this description.
        /// </summary>
        string Category { get; }

        /// <summary>
        /// Gets the name to show for objects of this description.
        /// </summary>
        string GetDisplayName();
    }
}   
