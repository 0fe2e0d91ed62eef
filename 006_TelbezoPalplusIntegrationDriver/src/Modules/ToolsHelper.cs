using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Tools helper used for tool management and discovery.
    /// </summary>
    public class ToolsHelper : RobotBaseHelper<ITool>
    {
        /// <summary>
        /// Initialize by the physical robot instance.
        /// </summary>
        /// <param name="robot"></param>
        public ToolsHelper(RobotHelper robot) : base(robot) { }

        /// <summary>
        /// Enumerator of tools mounted on the robot instance.
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<ITool> GetEnumerator() { return ConfigurationService.QueryModules<ITool>().GetEnumerator(); }

        /// <summary>
        /// Gets the IL mounted tool
        /// </summary>
        [System.Obsolete("Use GetMountedToolForHead() function instead")]
        public ITool Mounted { get { return (ITool)ConfigurationService.GetMountedToolForHead(PalPlusResourceType.Head1); } }

        /// <summary>
        /// Used to get the mounted tool for the provided IL head (arm).
        /// </summary>
        /// <param name="head">Specific physical head (arm) resource</param>
        /// <returns></returns>
        public ITool GetMountedToolForHead(PalPlusResourceType head)
        {
            // This uses a direct cast, so a non-tool object throws. A head with no tool returns
            // whatever the service returns, with null passed through.
            return (ITool)ConfigurationService.GetMountedToolForHead(head);
        }

        /// <summary>
        /// Gets the parking station names configured to the robot instance
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetParkStationNames()
        {
            // The names are passed through from the configuration service unchanged.
            return ConfigurationService.GetParkStationNames();
        }

        /// <summary>
        ///Gets the list of ParkedSlots present in a parking station.<paramref name="parkStationName"/> used to identify the parking station.
        /// </summary>
        /// <param name="parkStationName"></param>
        /// <returns></returns>
        public IEnumerable<IParkSlot> GetParkSlotsForStationName(string parkStationName)
        {
            // The cast runs lazily per item during enumeration. A non-park-slot item throws only
            // when it is reached.
            return ConfigurationService.GetParkSlotsForStationName(parkStationName).Select(f => (IParkSlot)f);
        }

        /// <summary>
        /// Gets all park slots configured to the robot instance.
        /// </summary>
        [System.Obsolete(" Use GetParkSlotsForStationName() function instead")]
        public IEnumerable<IParkSlot> Slots
        {
            // This returns every park slot across all stations, with no grouping by station name.
            get { return ConfigurationService.QueryModules<IParkSlot>(); }
        }
    }
}
