using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Tray helper used for tray management and discovery.
	/// </summary>
    public class TrayHelper : RobotBaseHelper<ITray>
    {
		/// <summary>
		/// Intitalize the tray object with the physical robot instance.
		/// </summary>
		/// <param name="robot"></param>
        public TrayHelper(RobotHelper robot) : base(robot) { }

		/// <summary>
		/// Enumerate all trays configured.
		/// </summary>
		/// <returns></returns>
        public override IEnumerator<ITray> GetEnumerator() { return ConfigurationService.QueryModules<ITray>().GetEnumerator(); }

		/// <summary>
		/// Gets the tray holder names configured to the robot instance.
		/// </summary>
		/// <returns></returns>
        public IEnumerable<string> GetTrayContainerNames()
        {
            // The names come straight from the configuration service, with no filtering or
            // ordering added here.
            return ConfigurationService.GetTrayContainerNames();
        }

		/// <summary>
		/// Gets the list of Trays present in a tray holder.
		/// <paramref name="trayHolderContainerName"/> used to identify the tray holder.
		/// </summary>
		/// <param name="trayHolderContainerName"></param>
		/// <returns>IEnumerable(ITray).</returns>
        public IEnumerable<ITray> GetTraysForContainerName(string trayHolderContainerName)
        {
            // Each item is cast with a direct cast inside the lazy Select. An item that is not an
            // ITray throws an InvalidCastException during enumeration, not at this call.
            return ConfigurationService.GetTraysForContainerName(trayHolderContainerName).Select(f => (ITray)f);
        }

		/// <summary>
		/// Gets the tray agaisnt the tray container path.
		/// </summary>
		/// <param name="traySlotPath">tray container path</param>
		/// <returns>ITray.</returns>
		public ITray GetTrayByContainerPath(string traySlotPath)
        {
            // This is a direct cast, so a result of another type throws. A null result passes
            // through as null.
            return (ITray)ConfigurationService.GetTrayByContainerPath(traySlotPath);
        }

		/// <summary>
		/// Returns the list of Rack enumerator of Rack object found in driver descriptions.
		/// </summary>
		public IEnumerable<IRack> Racks { get { return ConfigurationService.QueryModules<IRack>(); } }

        /// <summary>
        /// Returns the list of Wellplate enumerator of WellPlate object found in driver descriptions.
        /// </summary>
        public IEnumerable<IWellPlate> WellPlates { get { return ConfigurationService.QueryModules<IWellPlate>(); } }
    }
}
