/*
 * Adds a GetRobot extension to the driver that builds a new RobotHelper from its configuration
 * service on every call.
 */
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Helper
{
    public static class RobotHelperExtension
    {
        public static RobotHelper GetRobot(this IPalPlusDriver driver)
        {
            return new RobotHelper(driver.Services.GetConfigurationService());
        }
    }
}
