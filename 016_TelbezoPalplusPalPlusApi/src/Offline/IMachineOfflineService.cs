namespace Telbezo.Palplus.PalPlusApi.Offline
{
    #region Using Directives

    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;

    #endregion

    /// <summary>
    /// Defines the interface for offline simulation of a machine
    /// </summary>
    public interface IMachineOfflineService : IService
    {
        /// <summary>
        /// Indicates the service is loaded
        /// </summary>
        bool IsLoaded { get; }

        /// <summary>
        /// Writes the configuration.
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        void WriteConfiguration(IPalPlusDataProvider dataProvider);

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        void ReadConfiguration(IPalPlusDataProvider dataProvider);

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="dataService">The data service to be loaded.</param>
        void ReadConfiguration(IMachineDataService dataService);

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="dataService">Optional MachineDataService to copy from</param>
        /// <param name="distinctReferencesToLoad">Optional enumeration with references to be loaded from dataservice(need dataservice as param also)</param>
        /// <param name="distinctObjectesToInclude">Optional list of objects that must be handled cause they are not on the device</param>
        void ReadConfiguration(IMachineDataService dataService, IEnumerable<MachineObjectReference> distinctReferencesToLoad, IEnumerable<IMachineObjectData> distinctObjectesToInclude);

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        /// <param name="objectsToUpdate">The objects to update.</param>
        void UpdateConfiguration(IEnumerable<IMachineObjectData> objectsToUpdate);

        /// <summary>
        /// Gets or sets the parameter fragment which describes which parameters should be mirrored during machine load from device.</summary>
        ParameterFragment SynchronizedParameterFragment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [synchronize inactive activities] will be mirrored as well. All relevant parameters like errors ...
        /// </summary>
        /// <value>
        /// <c>true</c> if [synchronize inactive activities] to be mirrored; otherwise, <c>false</c>.
        /// </value>
        bool SynchronizeInactiveActivities { get; set; }
    }
}
