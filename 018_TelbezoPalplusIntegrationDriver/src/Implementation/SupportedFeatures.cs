/*
 * Decides which optional robot functions the driver may use by comparing the product version
 * reported by the configuration service against fixed minimum versions. Both flags start false and
 * stay false until Validate runs. When machine data change notices are available, Validate also
 * turns on a user control cache on the configuration service. A later call can switch sequence
 * status updates off again.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation.Apps;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
  class SupportedFeatures
  {
    private readonly PalPlusDriver driver;

    /// <summary>
    /// For Testing only
    /// </summary>
    [Obsolete("For Testing only")]
    internal SupportedFeatures()
    {
      this.SequenceStatusUpdateFunctionAvailable = false;
      this.MachineDataCangedFunctionAvailable = false;
    }

    internal SupportedFeatures(PalPlusDriver driver)
    {
      // Validate reaches the service locator through this field, so it must be set.
      if (driver == null) throw new ArgumentNullException("driver");
      this.driver = driver;
      this.SequenceStatusUpdateFunctionAvailable = false;
      this.MachineDataCangedFunctionAvailable = false;
    }

    internal void Validate()
    {
      var configurationService = driver.ServiceLocator.GetConfigurationService();
      // Parse takes the autosampler product version string, and each flag below is the result of a
      // >= comparison against its minimum.
      AppProdVersion softwareInfo = AppProdVersion.Parse(configurationService.GetSystemInformation().AutosamplerProductVersion);

      #region Check Sequence Status Update Availability
      //available since 2.1.3: was introduced to support the PalPlus driver.
      this.SequenceStatusUpdateFunctionAvailable = softwareInfo >= new AppProdVersion(new Version("2.1.3"));
      _logger.Info("SequenceStatusUpdateFunctionAvailable [{0}]", (SequenceStatusUpdateFunctionAvailable ? "Enabled" : "Disabled"));
      #endregion

      #region Check Machine Data Changed Availability
      //available since 2.2
      this.MachineDataCangedFunctionAvailable = softwareInfo >= new AppProdVersion(new Version("2.2"));
      // The cast runs even when the flag is false, so Validate always needs the concrete
      // configuration base service; any other implementation throws InvalidCastException.
      var configurationBaseService = (PalPlusConfigurationBaseService)configurationService;
      if (MachineDataCangedFunctionAvailable)
      {
          configurationBaseService.ActivateUserControlCache();
      }
      _logger.Info("MachineDataCangedFunctionAvailable [{0}]", (MachineDataCangedFunctionAvailable ? "Enabled" : "Disabled"));
      #endregion

    }

    public bool SequenceStatusUpdateFunctionAvailable { get; private set; }

    public bool MachineDataCangedFunctionAvailable { get; private set; }

    public void DisableSequenceStatusUpdateFunctionAvailable()
    {
      // This only ever switches the flag off; a later Validate call sets it from the version
      // again.
      this.SequenceStatusUpdateFunctionAvailable = false;
      _logger.Warn("SequenceStatusUpdate Function is not available on the Robot and has been disabled.");
    }

    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
  }
}
