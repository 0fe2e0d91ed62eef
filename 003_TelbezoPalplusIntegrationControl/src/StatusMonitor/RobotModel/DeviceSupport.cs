/*
 * Places the device support along the robot's X axis using the robot length rather than teach
 * points, and treats the module as always valid.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.Units;

    /// <summary>
    /// Module Type Definition: "Device Support" ("dev_supp").
    /// </summary>
    internal class DeviceSupport : Module
    {
        #region methods
        protected override void UpdateData()
        {
            // no update of data necessary here
        }

        protected override void UpdateSpatial()
        {
            var lenX = new Quantity(this.Robot.LengthX, "m");
            const double widthPick = 120;
            var widthPickM = new Quantity(widthPick, "mm");
            // A non-positive robot length falls back to 835 mm. In that case X = 0.835 − 0.120 =
            // 0.715 in SI units (metres), and Y and Z keep their current values.
            if (lenX.ValueSI <= 0)
            {
                lenX = new Quantity(835, "mm");
            }

            // calculate the translation on the robot base(top plate)
            var translation = new Vector(lenX.ValueSI - widthPickM.ValueSI, 0, 0, widthPickM.Unit.SIUnit);
            var transformObjectLocation = this.Translation;
            transformObjectLocation.X = translation.X;
            this.Translation = transformObjectLocation;
        }

        /// <summary>
        /// Always valid, so Reload always calls UpdateSpatial for this module and never parks it.
        /// </summary>
        protected internal override bool Validate()
        {
            return true;
        }

        #endregion
    }
}
