/*
 * Finds the install folder whose apps match the connected robot's firmware, and starts, tracks and
 * closes those apps. The search runs on each driver connect, and also when a lookup path is added
 * while connected. It reads the driver and autosampler versions from the configuration service and
 * gathers candidate folders from the executing assembly's folder, the custom lookup paths and the
 * machine registry. It then picks the highest version that has the robot's major and minor
 * numbers. Started apps are kept in a dictionary keyed by upper-cased name. Disconnect clears the
 * chosen location, so Start fails until the next connect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi.Remote;
using Microsoft.Win32;
using NLog;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Apps
{
    internal class PalPlusAppsService : ServiceBase, IPalPlusAppsLauncherService, IDisposable
    {
        private static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private const string DriverName = "PalPlusDriver.dll";

        /// <summary>
        /// Set only by the constructor that takes an address. While it is null, RemoteAddress falls
        /// back to the driver's host address.
        /// </summary>
        private RemoteAddress remoteAddress;

        internal PalPlusAppsService(PalPlusDriver driver, IMachineRemoteService machineRemoteService, PalRemoteAddress remoteAddress)
            : this(driver, machineRemoteService)
        {
            if (remoteAddress == null)
            {
                throw new ArgumentNullException("remoteAddress");
            }
            this.remoteAddress = new RemoteAddress(remoteAddress);

        }

        /// <summary>
        /// Keyed by the upper-cased app name. Names that differ only in case share one entry, and a
        /// second Start with the same name replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<string, PalPlusAppInfo> runningApps = new Dictionary<string, PalPlusAppInfo>();
        private readonly List<string> customLookupLocations = new List<string>();

        internal PalPlusAppsService(PalPlusDriver driver, IMachineRemoteService machineRemoteService)
            : base(driver, machineRemoteService)
        {
            Driver.ConnectDriver += Driver_ConnectDriver;
            Driver.DisconnectDriver += Driver_DisconnectDriver;
        }

        public void AddLookupSearchPath(string pathToApps)
        {
            if (!Directory.Exists(pathToApps))
            {
                throw new DirectoryNotFoundException(pathToApps);
            }
            // Paths are compared case-sensitively exactly as given, and a path already in the list
            // changes nothing. The installation search runs again only when connected, because it
            // queries the machine.
            if (!customLookupLocations.Contains(pathToApps))
            {
                customLookupLocations.Add(pathToApps);
                if (machineRemoteService.IsConnected)
                {
                    CheckInstallation();
                }
            }
        }

        private void Driver_DisconnectDriver(object sender, EventArgs e)
        {
            // Clears both values, so Start, AppsLocationFolder and CheckCompatibility treat the
            // service as having no installation until the next connect. DriverProductVersion keeps
            // its value.
            InstallLocation = null;
            RobotProductVersion = null;
        }

        public void Dispose()
        {
            Driver.ConnectDriver -= Driver_ConnectDriver;
            Driver.DisconnectDriver -= Driver_DisconnectDriver;
            // Unsubscribes first, so no connect during shutdown starts a new search, and then
            // closes every started app.
            CloseAllStartedApps();
        }

        private void Driver_ConnectDriver(object sender, EventArgs e)
        {
            CheckInstallation();
        }

        /// <summary>
        /// Lazy iterator that yields candidates in three passes: the executing assembly's folder,
        /// then the custom paths, then the registry entries. Nothing runs until the result is
        /// enumerated, and CheckInstallation materialises it with ToList.
        /// </summary>
        internal IEnumerable<AppsInstallLocation> EnumerateInstalledApps()
        {
            logger.Trace("Executing Assembly = {0} loc={1}", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().Location);
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!string.IsNullOrEmpty(path))
            {
                if (Directory.Exists(path))
                {
                    var fullName = Path.Combine(path, DriverName);
                    if (File.Exists(fullName))
                    {
                        // Uses the driver version already read from the machine. Only when none
                        // has been read is the driver DLL's assembly version used.
                        yield return new AppsInstallLocation() { Path = path, Version = DriverProductVersion ?? new AppProdVersion(AssemblyName.GetAssemblyName(fullName).Version) };
                    }
                }
            }

            foreach (var location in customLookupLocations)
            {
                if (string.IsNullOrEmpty(location))
                {
                    continue;
                }
                if (!Directory.Exists(location))
                {
                    continue;
                }
                var di = new DirectoryInfo(location);
                if (!di.Exists)
                {
                    continue;
                }
                var fullName = Path.Combine(location, DriverName);
                if (!File.Exists(fullName))
                {
                    continue;
                }
                // Custom locations always take their version from the driver DLL's assembly
                // metadata, never from the machine.
                var assemblyName = AssemblyName.GetAssemblyName(fullName);
                yield return new AppsInstallLocation() { Path = di.FullName, Version = new AppProdVersion(assemblyName.Version) };
            }

            RegistryKey rk;
            if ((rk = DriverRegistry.GetInstalledAppsRegistryKey()) != null)
            {
                // Each value name is a version string and its data is an install folder. An entry
                // is kept only if that folder exists and holds at least one .exe file.
                var versions = rk.GetValueNames();
                foreach (var versionName in versions)
                {
                    var registeredPath = (string)rk.GetValue(versionName);
                    if (!string.IsNullOrEmpty(registeredPath) && Directory.Exists(registeredPath))
                    {
                        var di = new DirectoryInfo(registeredPath);
                        if (di.Exists && di.GetFiles("*.exe").Any())
                        {
                            yield return new AppsInstallLocation() { Path = di.FullName, Version = AppProdVersion.Parse(versionName) };
                        }
                    }
                }
            }
        }

        private void CheckInstallation()
        {
            // Any failure, such as a query or parse error, is logged and swallowed. Versions
            // assigned before the failure keep their new values. If the failure comes before the
            // search, InstallLocation keeps its previous value.
            try
            {
                var systemInfo = Driver.ServiceLocator.GetConfigurationService().GetSystemInformation();
                DriverProductVersion = AppProdVersion.Parse(systemInfo.DriverProductVersion);
                RobotProductVersion = AppProdVersion.Parse(systemInfo.AutosamplerProductVersion);

                var installedAppsEnum = EnumerateInstalledApps().ToList();
                this.InstallLocation = SearchMatchInstallation(this.RobotProductVersion, installedAppsEnum);

                if (logger.IsTraceEnabled)
                {
                    foreach (var v in installedAppsEnum)
                    {
                        logger.Trace("Candidate:{0}", v);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("CheckInstallation {0}", e.Message);
                logger.ErrorException("CheckInstallation :", e);
            }
            logger.Info("CheckInstallation: {0}", this.InstallLocation);
            if (this.InstallLocation == null)
            {
                logger.Warn("No matching Installed Apps found for {0}", this.RobotProductVersion);
            }
            else
            {
                logger.Info("Matching Installation {0} found for {1}", this.InstallLocation, this.RobotProductVersion);
            }
        }

        internal AppsInstallLocation InstallLocation { get; private set; }

        internal AppProdVersion RobotProductVersion { get; private set; }

        internal AppProdVersion DriverProductVersion { get; private set; }

        internal static AppsInstallLocation SearchMatchInstallation(AppProdVersion robotProductVersion, IEnumerable<AppsInstallLocation> installedAppsEnum)
        {
            logger.Debug("Search for installed matching apps robot={0}", robotProductVersion);
            // Example: candidates 2.3.1, 2.4.0 and 2.4.5 with robot 2.4.7. Ordering, then
            // filtering on major 2 and minor 4, leaves 2.4.0 and 2.4.5, and the last one, 2.4.5,
            // is returned. No match returns null.
            var orderedEnum = installedAppsEnum.OrderBy((f) => f.Version);
            var sameMajorMinor = orderedEnum.Where((a) => a.Version.Version.Major == robotProductVersion.Version.Major && a.Version.Version.Minor == robotProductVersion.Version.Minor);
            var lastMatch = sameMajorMinor.LastOrDefault();
            return lastMatch;
        }

        #region IPalPlusAppsLauncherService Members
        public RemoteAddress RemoteAddress
        {
            get
            {
                if (remoteAddress != null)
                {
                    return remoteAddress;
                }

                return Driver.GetHostAddress();
            }
        }

        public string AppsLocationFolder
        {
            get
            {
                if (InstallLocation == null)
                {
                    return null;
                }

                return InstallLocation.Path;
            }
        }

        /// <summary>
        /// Returns true if Compatible.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool CheckCompatibility(out string info)
        {
            // Equal versions return true with an empty message. A robot newer or older than the
            // installed apps returns true with a warning. No location returns false with an
            // install request. On every path the finally publishes the header and message as an
            // issue under a fixed key, including the equal case, where the message is empty.
            info = string.Empty;
            var sb = new StringBuilder();
            var header = ControlsResources.PalPlusAppsService_CheckCompatibility_Title;
            try
            {
                if (InstallLocation != null)
                {
                    if (RobotProductVersion.Equals(InstallLocation.Version))
                    {
                        return true;
                    }
                    else if (RobotProductVersion > InstallLocation.Version)
                    {
                        sb.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_RobotNewerFirmware, RobotProductVersion, InstallLocation.Version);
                        sb.AppendLine();
                        sb.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_RecomendInstall, RobotProductVersion);
                    }
                    else
                    {
                        sb.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_RobotOlderFirmware, RobotProductVersion, InstallLocation.Version);
                    }
                    info = sb.ToString();
                    return true;
                }
                sb = new StringBuilder();
                header = ControlsResources.PalPlusAppsService_CheckCompatibility_TitleIncompatibility;
                sb.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_NoInstallationFound, RobotProductVersion);
                sb.AppendLine();
                sb.AppendFormat(ControlsResources.PalPlusAppsService_CheckCompatibility_PleaseInstall, RobotProductVersion);
                info = sb.ToString();
                return false;
            }
            finally
            {
                Driver.RobotInformationCenter.SetIssue("$AppsCheckCompatibility", header, info);
            }
        }

        public IPalApp Start(string appName)
        {
            // This check comes before the name check, so with no installation a null name still
            // yields DriverException rather than ArgumentNullException.
            if (InstallLocation == null)
            {
                throw new DriverException(string.Format("No suitable [PAL3 System Integration Application] found for version Firmware:{0}", this.RobotProductVersion));
            }
            if (appName == null)
            {
                throw new ArgumentNullException("appName");
            }
            var app = new PalPlusAppInfo(this, appName);
            // Registered only after the constructor succeeds. If Start throws, nothing is added. An app's Exited
            // handler removes it on another thread, so the list is changed under its lock.
            lock (runningApps)
            {
                runningApps[appName.ToUpper()] = app;
            }
            return app;
        }

        internal string GetFilePath(string appName)
        {
            if (AppsLocationFolder == null)
            {
                return null;
            }
            // Example: folder C:\Apps and name Editor give C:\Apps\Editor.exe. The file is not
            // checked here.
            return Path.Combine(AppsLocationFolder, appName + ".exe");
        }

        public bool IsAppAvailable(string appName)
        {
            if (AppsLocationFolder == null)
            {
                return false;
            }
            var filename = GetFilePath(appName);
            {
                if (filename == null)
                {
                    return false;
                }
                if (!File.Exists(filename))
                {
                    return false;
                }
                return true;
            }
        }
        public IEnumerable<string> GetStartedAppNames()
        {
            // The projection is evaluated each time it is enumerated, so it reflects apps started
            // or removed after it was returned.
            return runningApps.Values.Select((a) => a.Name);
        }

        public bool IsStarted(string appName)
        {
            var app = GetAppWithName(appName.ToUpper());
            return app != null;
        }

        internal void Remove(PalPlusAppInfo palPlusAppInfo)
        {
            lock (runningApps)
            {
                // Removal is by name, so the repeated calls from exit, Close, Kill and
                // WaitForFinish do no harm after the first.
                runningApps.Remove(palPlusAppInfo.Name.ToUpper());
            }
        }

        public IPalApp GetAppWithName(string appName)
        {
            if (appName == null)
            {
                throw new ArgumentNullException("appName");
            }

            PalPlusAppInfo app = null;
            // A missing name leaves app as null, which IsStarted reads as not started.
            runningApps.TryGetValue(appName.ToUpper(), out app);
            return app;
        }

        public void CloseAllStartedApps()
        {
            if (runningApps.Count < 1)
            {
                return;
            }
            try
            {
                // Iterates over a snapshot because Close and WaitForFinish remove entries from the
                // dictionary. A failure on one app is logged and the loop goes on to the next.
                foreach (var app in runningApps.Values.ToList())
                {
                    try
                    {
                        app.Close();
                        // Close sets the wait handle when it closes a still-running process, so in
                        // that case this wait returns at once.
                        app.WaitForFinish();
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Closing " + app + " App Error:" + ex.Message, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("CloseAllStartedApps: Error" + ex.Message, ex);
            }
        }
        #endregion
    }
}
