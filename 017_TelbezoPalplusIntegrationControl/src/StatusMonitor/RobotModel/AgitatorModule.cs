namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel {
  /// <summary>
  /// A 3D model part for one agitator.
  /// </summary>
  internal class AgitatorModule : Module {
  }
}
