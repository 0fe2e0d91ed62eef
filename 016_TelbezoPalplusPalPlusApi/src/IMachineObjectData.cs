namespace Telbezo.Palplus.PalPlusApi
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;

    #endregion

    /// <summary>
    /// Describes an instance of a machine-object-description
    /// </summary>
    /// <remarks>
    /// A structure is defined by it's specified parameters.
    /// Every element could be created in two types:
    /// 1.) as machine-object with description only or 2.) full machine-object.
    /// 
    /// There are the following parameter types available:
    /// 
    /// For type machine-object:
    /// * Name
    /// * OutputSignal(s)
    /// * Activity(ies)
    /// * Machine-Object(s)
    /// 
    /// For type machine full-object:
    /// * Name
    /// * Parameter(s) (from type)
    /// * OutputSignal(s)
    /// * Activity(ies)
    /// * Machine-Object(s) (children)
    /// * VariantCode
    /// * Color
    /// </remarks>
    public interface IMachineObjectData : IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Creates an instance of this machine object data which is supposed to be used
        /// for update purposes. The updateObject only contains parameters having a value.
        /// </summary>
        /// <returns>An update object</returns>
        IMachineObjectData CreateUpdateObject();

        /// <summary>
        /// Gets the name of the associated machine object description
        /// </summary>
        string DescriptionName { get; }

        /// <summary>
        /// Returns the associated machine-object-description.
        /// </summary>
        IMachineObjectDescriptionData MachineObjectDescription { get; }

        /// <summary>
        /// Gets or sets the children machine objects.
        /// </summary>
        IEnumerable<MachineObjectReference> Children { get; set; }

        /// <summary>
        /// Gets the name of the machine object.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the object id.
        /// </summary>
        Guid ObjectId { get; }

        /// <summary>
        /// Check if this instance has any associated error set.
        /// </summary>
        bool HasError { get; }

        /// <summary>
        /// Gets the state of this data object.
        /// </summary>
        DataObjectState ObjectState { get; }

        /// <summary>
        /// Checks if a parameter has been set by the client.
        /// The parameters having the responsibility MachineProvided always return false as they have not been explicitly set.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to check against</param>
        bool IsSet(string parameterName);

        /// <summary>
        /// Checks if instance is referenced by other (children).
        /// Some surveillance service may have a requirement to remove
        /// substructures (so that some other substructure could be mounted).
        ///PAL is not aware about other hardware peculiarities. Neverless
        /// the system has to prevent the destruction of memory due to
        /// this function.
        /// </summary>
        /// <param name="reference">The reference to search for.</param>
        /// <returns><c>true</c> if instance (denoted by <paramref name="reference"/>)
        /// is referenced by other instances. <c>false</c> otherwise.</returns>
        bool IsReferenced(MachineObjectReference reference);

        /// <summary>
        /// Gets machine-object-instance reference.
        /// </summary>
        /// <returns>reference to machine-object-instance</returns>
        MachineObjectReference GetReference();

        #region Help functions

        /// <summary>
        /// Sets the teach points.
        /// </summary>
        /// <param name="robotResource">The robot resource.</param>
        /// <param name="teachpoints">The teach points.</param>
        void SetTeachPoints(RobotResources robotResource, IEnumerable<Vector> teachpoints);

        /// <summary>
        /// Gets the teach points of this instance.
        /// </summary>
        /// <param name="robotResource">The robot resource.</param>
        /// <returns>the teach points of this instance</returns>
        IEnumerable<Vector> GetTeachPoints(RobotResources robotResource);
        #endregion

    }
}
