/*
 * Caches a TraySystem read from the machine data service and refreshes it on request. The first
 * ReloadTraySystem call creates it, ignores force and does not catch errors. Later calls reload it
 * unless the call is not forced and the data is recent. PalException, TimeoutException and
 * CommunicationException from a reload are logged and swallowed, and the existing instance is
 * kept.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using NLog;
using System;
using System.ServiceModel;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
  class TrayConfiguration
  {
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    private readonly IMachineDataService machineDataService;

    private TraySystem traySystem;

    public TrayConfiguration(IMachineDataService dataService)
    {
      machineDataService = dataService;
    }

    /// <summary>
    /// Null until ReloadTraySystem has run once.
    /// </summary>
    public TraySystem TraySystem
    {
      get
      {
        return traySystem;
      }
    }

    internal void ReloadTraySystem(bool force)
    {
      // The first call returns right after creation, even with force set.
      if (traySystem == null)
      {
        traySystem = TraySystem.Create(machineDataService);
        return;
      }

      Exception exception = null;

      try
      {
        if (traySystem != null)
        {
          // Example: unforced, last updated 10 s ago, so the reload is skipped; last updated 45 s
          // ago, so it reloads.
          if (!force)
          {
            // do not update if the timestamp is still valid.
            if(DateTime.UtcNow - traySystem.LastUpdated < TimeSpan.FromSeconds(30))
              return;
          }
          logger.Trace("Updating tray configuration.");
          traySystem.Reload(machineDataService); 
        }
      }
      catch (PalException e)
      {
        exception = e;
      }
      catch (TimeoutException te)
      {
        exception = te;
      }
      catch (CommunicationException ce)
      {
        exception = ce;
      }
      // Any other exception type is not caught here and reaches the caller.
      if (exception != null)
      {
        logger.Error("Error while reloading tray system.", exception);
      }
    }
  }
}
