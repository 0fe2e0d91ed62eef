/*
 * Positions the stand-alone LC injector at its corrected teach position, shifted by +0.059 on Y
 * and −0.245 on Z. For example, teach (0.5, 0.1, 0.3) gives (0.5, 0.159, 0.055).
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.Base.Mathematics;

    internal class InjectorLcStandAloneModule : Module
    {
        #region method

        protected override void UpdateSpatial()
        {
            var teachPosition = this.TeachPosition;
            var transformObjectLocation = this.Translation;
            transformObjectLocation.X = teachPosition.X;
            transformObjectLocation.Y = teachPosition.Y + 0.059;
            transformObjectLocation.Z = teachPosition.Z - 0.245;
            this.Translation = transformObjectLocation;
        }

        #endregion method
    }
}
