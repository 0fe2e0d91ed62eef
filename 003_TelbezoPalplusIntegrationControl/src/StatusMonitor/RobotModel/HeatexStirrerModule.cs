namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;

    /// <summary>
    /// Module Type Definition: "Heatex Stirrer" ("heatex_stirrer").
    /// </summary>
    internal class HeatexStirrerModule : Module
    {
        #region properties and methods
        #endregion properties and methods
    }
}
