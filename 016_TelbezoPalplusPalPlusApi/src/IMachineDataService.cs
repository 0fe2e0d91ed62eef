namespace Telbezo.Palplus.PalPlusApi
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;

    #endregion

    /// <summary>
    /// Defines the combination of the necessary functions to control
    /// the machine data (2010-09 machine data contains all configuration
    /// information).
    /// </summary>
    public interface IMachineDataService : IService
    {
        /// <summary>
        /// Registers for change events of machine-object (= instances of machine-object descriptions).
        /// </summary>
        event EventHandler<MachineObjectEventArgs> MachineObjectChanged;

        #region Capabilities

        /// <summary>
        /// Gets the system information of the machine.
        /// </summary>
        /// <returns>system information of machine</returns>
        ISystemInformation GetSystemInformation();

        #endregion

        #region Object Access

        /// <summary>
        /// Checks availability of a machine-object in the machine.
        /// </summary>
        /// <param name="reference">identifies the machine-object</param>
        /// <returns><c>true</c> if machine-object is available.
        /// <c>false</c> otherwise</returns>
        bool HasMachineObject(MachineObjectReference reference);

        /// <summary>
        /// Gets instance of a machine-object by it's name.
        /// </summary>
        /// <param name="name">name of machine-object instance</param>
        /// <returns>all machine-object instances with given name</returns>
        IEnumerable<IMachineObjectData> GetMachineObjectByName(string name);

        /// <summary>
        /// Gets machine object by following "path" containing the ancestors in [NAME [, std:HotelSlot]] format.
        /// </summary>
        /// <param name="pathNames">Path with names to be followed</param>
        /// <returns>found machine objects</returns>
        IEnumerable<IMachineObjectData> GetMachineObjectByName(IEnumerable<string> pathNames);

        /// <summary>
        /// Gets machine object by following "path" containing the ancestors.
        /// </summary>
        /// <param name="reference">reference description of machine object</param>
        /// <returns>unsorted list of path names (e.g. List/Stack)containing the ancestors in [NAME [, std:HotelSlot]] format</returns>
        IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference);

        /// <summary>
        /// Gets an instance of a machine-object.
        /// </summary>
        /// <param name="objectReference">identifies machine-object instance</param>
        /// <param name="parameterFragment">selection of parameters to return</param>
        /// <param name="hasDynamicDescription">get machine object with this dynamic machine object description</param>
        /// <returns>instance of machine-object</returns>
        IMachineObjectData GetMachineObject(MachineObjectReference objectReference, ParameterFragment parameterFragment, bool hasDynamicDescription);

        /// <summary>
        /// Gets an instance of a machine-object.
        /// </summary>
        /// <param name="objectReference">identifies machine-object instance</param>
        /// <param name="parameterFragment">selection of parameters to return</param>
        /// <returns>instance of machine-object</returns>
        IMachineObjectData GetMachineObject(MachineObjectReference objectReference, ParameterFragment parameterFragment);

        /// <summary>
        /// Gets an instance of a machine-object.
        /// </summary>
        /// <param name="objectReference">identifies machine-object instance</param>
        /// <returns>instance of machine-object</returns>
        IMachineObjectData GetMachineObject(MachineObjectReference objectReference);

        /// <summary>
        /// Saves an object.
        /// </summary>
        /// <remarks>
        /// Compound objects (e.g. robot arms) are saved completely.
        /// </remarks>
        /// <param name="machineObjectData">object to save</param>
        void SaveMachineObject(IMachineObjectData machineObjectData);

        /// <summary>
        /// Defines teach points of an object. 
        /// </summary>
        /// <param name="robotResource">target robot resource</param>
        /// <param name="machineObjectReference">reference to object</param>
        /// <param name="teachPoints">new teach points</param>
        void Teach(
            RobotResources robotResource,
            MachineObjectReference machineObjectReference,
            IEnumerable<Vector> teachPoints);

        /// <summary>
        /// Persist all machine configuration data managed by the MachineDataManager component
        /// on the storage device .
        /// </summary>
        void PersistMachineConfiguration();

        #endregion

        #region Object Life Cycle

        /// <summary>
        /// Creates a machine object on the machine or in a specific machine object container.
        /// </summary>
        /// <param name="machineObject">Describes the object to be created...</param>
        /// <returns>Machine object data</returns>
        IMachineObjectData CreateMachineObject(MachineObjectReference machineObject);

        /// <summary>
        /// Creates machine object from a given description (template)
        /// and a parent container.
        /// </summary>
        /// <param name="machineObject">machine object description</param>
        /// <param name="machineObjectParent">parent object</param>
        /// <returns>instance of created machine-object</returns>
        IMachineObjectData CreateMachineObject(
            MachineObjectReference machineObject,
            MachineObjectReference machineObjectParent);

        /// <summary>
        /// Deep copies the source machine object and parents it to the target machine object.
        ///
        /// Capabilities are duplicated.
        /// </summary>
        /// <param name="machineObjectSource">Object-id of the machine object to be copied.</param>
        /// <param name="machineObjectTarget">Machine object reference to which parent the copied machine object is applied.</param>
        /// <returns>The created machine object.</returns>
        IMachineObjectData CopyMachineObject(MachineObjectReference machineObjectSource, MachineObjectReference machineObjectTarget);

        /// <summary>
        /// Creates a vial in a DoubleSlot Holder. If there is an existing vial in the slot
        /// the vial is updated, otherwise a new vial is created.
        /// </summary>
        /// <param name="target">The holder where the vial should be placed.</param>
        /// <param name="index">The index in the holder at which the vial should be placed.</param>
        /// <param name="sampleScopeId">The ScopeId to reference.</param>
        [Obsolete("Use IActivitySession instead")]
        MachineObjectReference CreateVial(MachineObjectReference target, int index, uint sampleScopeId);

        /// <summary>
        /// Deletes a machine object instance from machine.
        /// </summary>
        /// <param name="reference">reference to delete</param>
        void DeleteMachineObject(MachineObjectReference reference);

        #endregion

        #region Instance creation and access

        /// <summary>
        /// Gets all available machine objects.
        /// </summary>
        /// <returns>all available machine objects</returns>
        IEnumerable<IMachineObjectData> GetMachineObjects();

        /// <summary>
        /// Gets all available machine objects containing a selection of
        /// supported and available parameters.
        /// </summary>
        /// <param name="parameterFragment">identifies selection of parameters to be returned</param>
        /// <returns>all available machine objects</returns>
        IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment parameterFragment);

        /// <summary>
        /// Gets all available machine objects containing a selection of
        /// supported and available parameters.
        /// </summary>
        /// <param name="parameterFragment">identifies selection of parameters to be returned</param>
        /// <param name="recurse">Optionally recurses down to the compositions</param>
        /// <returns>all available machine objects</returns>
        IEnumerable<IMachineObjectData> GetMachineObjects(ParameterFragment parameterFragment, bool recurse);

        /// <summary>
        /// Gets machine objects of specific type.
        /// </summary>
        /// <param name="descriptionReference">identifies requested machine-object-type</param>
        /// <param name="parameterFragment">selection of parameters</param>
        /// <returns>requested machine objects</returns>
        IEnumerable<IMachineObjectData> GetMachineObjects(
            MachineObjectReference descriptionReference,
            ParameterFragment parameterFragment);

        /// <summary>
        /// Gets machine objects of specific type.
        /// </summary>
        /// <param name="descriptionReference">identifies requested machine-object-type</param>
        /// <param name="parameterFragment">selection of parameters</param>
        /// <param name="recurse">Optionally recurses down to the compositions</param>
        /// <returns>requested machine objects</returns>
        IEnumerable<IMachineObjectData> GetMachineObjects(
            MachineObjectReference descriptionReference,
            ParameterFragment parameterFragment,
            bool recurse);

        /// <summary>
        /// Gets machine objects of specific type.
        /// </summary>
        /// <param name="descriptionReference">identifies requested machine-object-type</param>
        /// <returns>requested machine objects</returns>
        IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference);

        /// <summary>
        /// Gets all available trees.
        /// </summary>
        /// <returns>List of all machine-object trees</returns>
        IEnumerable<ITree<MachineObjectReference>> GetMachineObjectTrees();

        /// <summary>
        /// Gets a trees.
        /// </summary>
        /// <param name="machineObject">Object on which tree should be displayed</param>
        /// <returns>List of the machine-object tree</returns>
        ITree<MachineObjectReference> GetMachineObjectTree(MachineObjectReference machineObject);

        #endregion

        #region Meta information access

        /// <summary>
        /// Gets all machine-object descriptions
        /// </summary>
        /// <returns>available machine-object descriptions</returns>
        IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions();

        /// <summary>
        /// Gets all machine-object descriptions by the specified capability
        /// </summary>
        /// <returns>available machine-object descriptions</returns>
        IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptionsByCapability(string capability);

        /// <summary>
        /// Gets all supported machine-object children descriptions 
        /// by the specified machine-object.
        /// 
        /// Machine-objects could be described containing machine-object children.
        /// These children are stored within a list. This functions identifies
        /// the children and gets all descriptions of this children.
        /// </summary>
        /// <param name="reference">reference of machine-object</param>
        /// <returns>descriptions of all supported children</returns>
        IEnumerable<IMachineObjectDescriptionData> GetSupportedMachineObjectChildren(
            MachineObjectReference reference);

        /// <summary>
        /// Gets the machine-object description.
        /// </summary>
        /// <param name="descriptionName">Name of the machine-object desctiption</param>
        /// <returns>machine-object description</returns>
        IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName);

        /// <summary>
        /// Gets all capability descriptions.
        /// </summary>
        /// <returns>Available capability descriptions</returns>
        IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions();

        /// <summary>
        /// Gets the capability description.
        /// </summary>
        /// <param name="capabilityName">Name of the capability desctiption</param>
        /// <returns>capability description</returns>
        ICapabilityDescriptionData GetCapabilityDescription(string capabilityName);

        /// <summary>
        /// Gets all activitiy background descriptions
        /// </summary>
        /// <returns>available activity descriptions</returns>
        IEnumerable<IActivityDescriptionData> GetActivityDescriptions();

        /// <summary>
        /// Gets all activitiy background descriptions
        /// </summary>
        /// <param name="includeUnavailable">include activity descriptions that are unavailable on the machine</param>
        /// <returns>available activity descriptions</returns>
        IEnumerable<IActivityDescriptionData> GetActivityDescriptions(bool includeUnavailable);

        /// <summary>
        /// Gets an activity description.
        /// </summary>
        /// <param name="activityName">name of activity</param>
        /// <returns>activity description</returns>
        IActivityDescriptionData GetActivityDescription(string activityName);

        /// <summary>
        /// Gets an activity description.
        /// </summary>
        /// <param name="activityName">name of activity</param>
        /// <param name="includeUnavailable">include activity descriptions that are unavailable on the machine</param>
        /// <returns>activity description</returns>
        IActivityDescriptionData GetActivityDescription(string activityName, bool includeUnavailable);

        /// <summary>
        /// Checks availability of activity.
        /// </summary>
        /// <param name="activityName">name of activity</param>
        /// <returns>AvailabilityError of the activity</returns>
        bool CheckActivityAvailability(string activityName);

        /// <summary>
        /// gets activities available for the use within an Utility activity
        /// </summary>
        /// <param name="objectReference">the machine object to check for activities</param>
        /// <returns>all activities available for the use within an Utility activity</returns>
        IEnumerable<IActivityDescriptionData> GetUtilityActivities(MachineObjectReference objectReference);

        /// <summary>
        /// Gets the objects to a referenceParameter for a given machineObject
        /// </summary>
        /// <param name="machineObject">machineObject to people to get reference from</param>
        /// <param name="referenceParameter">requested referenceParameter</param>
        /// <returns>List of reference objects </returns>
        IEnumerable<MachineObjectReference> GetMatchingObjects(
            MachineObjectReference machineObject,
            ParameterDescription<MachineObjectReference> referenceParameter);

        /// <summary>
        /// Gets a list of machine object references with the given machine object reference 
        ///
        /// Consider the returned object map is ordered from 'top level' to 'base level'.
        /// Check the first entry in this list, which corresponds to the given machine object reference, to identify the current (top) level.
        /// Depending on your case the given reference can have 1..* references as parents. The parent list is expanded recursively,
        /// so the last entry of the returned list must have no parent at all, except for the case, that the last entry is null
        ///
        /// </summary>
        /// <param name="reference">reference of the machine-object, whose map is requested</param>
        /// <returns>a list of machine object references</returns>
        IEnumerable<MachineObjectReference> GetMachineObjectsReferences(MachineObjectReference reference);

        /// <summary>
        /// Generates a unique machine object name.
        /// </summary>
        ///<param name="descriptionReference">identifies a machine object description</param> 
        string GenerateObjectName(MachineObjectReference descriptionReference);

        /// <summary>
        /// Gets the inaccessible spaces (obstacles) of the machine.
        /// </summary>
        /// <returns>the inaccessible spaces</returns>
        IEnumerable<InaccessibleSpaceData> GetObstacles();

        /// <summary>
        /// Check if this service is in read only mode.
        /// 
        /// Read Only means the machine cannot be controlled by the machine adapter.
        /// </summary>
        /// <value>
        /// <c>true</c> if readonly; otherwise, <c>false</c>.
        /// </value>
        bool IsReadOnly { get; }

        /// <summary>
        /// Resets the machine object parameters to 
        /// the default values defined in it's machine object description.
        /// Use the overloaded function to limit the parameters being reset.
        /// </summary>
        /// <param name="machineObjectReference">The machine object which is supposed to be updated.</param>
        void ResetMachineObjectParameters(MachineObjectReference machineObjectReference);

        /// <summary>
        /// Resets the machine object parameters to 
        /// the default values defined in it's machine object description.
        /// </summary>
        /// <param name="machineObjectReference">The machine object which is supposed to be updated.</param>
        /// <param name="parameters">The parameters to be reset</param>
        void ResetMachineObjectParameters(MachineObjectReference machineObjectReference, IEnumerable<IParameterDescription> parameters);

        /// <summary>
        /// Import Templates for machineObjects from a given directory
        /// </summary>
        /// <param name="pathToTemplateDirectory">specifies directory to import from</param>
        /// <returns>objectData of successfully imported templates, the array might be empty!</returns>
        IEnumerable<IMachineObjectData> ImportTemplates(string pathToTemplateDirectory);

        /// <summary>
        /// Registers the provided machine objects as templates.
        /// </summary>
        /// <param name="machineObjects">List of MachineObjectReferences for registration</param>
        void RegisterTemplates(List<MachineObjectReference> machineObjects);

        /// <summary>
        /// Export Templates for the given machineObjects on the logged in device.
        /// </summary>
        /// <param name="machineObjects">specifies the references to the MachineObjects to export</param>
        void ExportTemplates(List<MachineObjectReference> machineObjects);

        /// <summary>
        /// Import DeviceConfigs for the given machineObjects from the logged in device.
        /// </summary>
        /// <param name="machineObjects">specifies the references to the MachineObjects</param>
        void ImportDeviceConfig(List<MachineObjectReference> machineObjects);

        /// <summary>
        /// Export DeviceConfigs for the given machineObjects on the logged in device.
        /// </summary>
        /// <param name="machineObjects">specifies the references to the MachineObjects</param>
        void ExportDeviceConfig(List<MachineObjectReference> machineObjects);

        /// <summary>
        /// Persist DeviceConfigs for the given machineObjects on the logged in device.
        /// </summary>
        /// <param name="machineObjects">specifies the references to the MachineObjects</param>
        void PersistDeviceConfig(List<MachineObjectReference> machineObjects);

        /// <summary>
        /// Gets the Scheme-Version of the activity data.
        /// </summary>
        /// <returns>The Scheme-Version of the activity data.</returns>
        Version GetActivityDataVersion();

        /// <summary>
        /// Gets the Scheme-Version of the MachineObjectData.
        /// </summary>
        /// <returns>The Scheme-Version of the MachineObjectData.</returns>
        Version GetMachineObjectDataVersion();
         
        /// <summary>
        /// Sets the signal.
        /// </summary>
        /// <remarks>
        /// Only allowed if _IsReadOnly == false._
        /// May only be used with IOSignal objects.
        /// </remarks>
        /// <param name="inputSignal">the signal to apply new value to</param>
        /// <param name="signalOn">true signal = active:high, false signal = active:low</param>
        void SetSignal(MachineObjectReference inputSignal, bool signalOn);

        /// <summary>
        /// Resets teach points of all teach point based objects.
        /// </summary>
        /// <remarks>
        /// _IsReadOnly has no impact on this function._
        /// </remarks>
        void ResetTeachPoints();

        /// <summary>
        /// Resets the teaching for the teach point based objects and the calibration of the robot arm.
        /// </summary>
        /// <remarks>
        /// Called by the service technique via dialog.
        /// _IsReadOnly has no impact on this function._ 
        /// </remarks>
        /// <param name="robotArmModuleIdentification">The module name of the robot arm to reset.</param>
        void ResetTeachingAndCalibration(string robotArmModuleIdentification);


        /// <summary>
        /// Sets the magnet plate of a stack drawer to a certain location.
        /// </summary>
        /// <param name="stackDrawer">The reference of the stack drawer.</param>
        /// <param name="location">The new stack drawer Location.</param>
        void SetStackDrawerMagnetPlateLocation(MachineObjectReference stackDrawer, StackDrawerMagnetPlateLocation location);

        #endregion
    }
}
