/*
 * Change station that reuses ToolStationModule docking-position placement and validation
 * unchanged.
 */
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class ChangeStationModule : ToolStationModule
    {
    }
}
