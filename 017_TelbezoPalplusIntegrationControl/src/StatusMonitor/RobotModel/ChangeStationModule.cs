namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel {
  /// <summary>
  /// A 3D model part for one module.
  /// </summary>
  internal class ChangeStationModule : ToolStationModule {
  }
}
