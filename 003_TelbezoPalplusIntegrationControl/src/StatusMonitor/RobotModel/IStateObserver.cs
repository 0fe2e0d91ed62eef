/*
 * Lets an observer take a DataLoggingPacket and return a bool.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
   internal interface IStateObserver
   {
      bool ConsumeUpdatePacket(DataLoggingPacket packet);
   }
}
