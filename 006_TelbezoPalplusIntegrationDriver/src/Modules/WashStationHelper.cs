using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// The wash station helper used for wash station management and discovery.
	/// </summary>
    public class WashstationHelper : RobotBaseHelper<IWashStation>
    {
		/// <summary>
		/// Initialize the helper with the associated physical robot instance.
		/// </summary>
		/// <param name="robot"></param>
        public WashstationHelper(RobotHelper robot) : base(robot) { }

		/// <summary>
		/// Gets an enumeration of IWashStation to discover wash station modules configured to the robot instance.
		/// </summary>
		/// <returns></returns>
        public override IEnumerator<IWashStation> GetEnumerator() { return ConfigurationService.QueryModules<IWashStation>().GetEnumerator(); }

        /// <summary>
        /// Returns the list of Standard Wash Station enumerator of StandardWashStation object found in driver descriptions.
        /// </summary>
        public IEnumerable<StandardWashStation> Standard { get { return ConfigurationService.QueryModules<StandardWashStation>(); } }

        /// <summary>
        /// Returns the list of Large volume wash station enumerator of LargeVolumeWashStation object found in driver descriptions.
        /// </summary>
        public IEnumerable<LargeVolumeWashStation> Large { get { return ConfigurationService.QueryModules<LargeVolumeWashStation>(); } }

        /// <summary>
        /// Returns the list of Solvent wash station enumerator of LargeVolumeSolventStation object found in driver descriptions.
        /// </summary>
        public IEnumerable<LargeVolumeSolventStation> Solvent { get { return ConfigurationService.QueryModules<LargeVolumeSolventStation>(); } }
    }
}
