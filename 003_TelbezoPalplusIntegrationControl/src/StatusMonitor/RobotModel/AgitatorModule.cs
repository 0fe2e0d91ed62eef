/*
 * Agitator module that inherits all placement and validation behaviour from Module unchanged.
 */
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class AgitatorModule : Module
    {
    }
}
