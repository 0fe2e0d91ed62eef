/*
 * Positions the injector at its corrected teach position with fixed offsets of +0.045 on Y and
 * −0.225 on Z. For example, teach Y 0.1 and Z 0.3 give Y 0.145 and Z 0.075.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System.Windows.Media.Media3D;

    internal class InjectorModule : Module
    {
        #region method
        protected override void UpdateSpatial()
        {
            var teachPosition = this.TeachPosition;
            var transformObjectLocation = this.Translation;
            transformObjectLocation.X = teachPosition.X;
            transformObjectLocation.Y = teachPosition.Y + 0.045;
            transformObjectLocation.Z = teachPosition.Z - 0.225;
            this.Translation = transformObjectLocation;
        }
        #endregion method
    }
}
