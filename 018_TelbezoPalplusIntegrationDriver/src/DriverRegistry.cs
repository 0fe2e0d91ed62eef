/*
 * Locates the driver's registry keys and its shared cache folder. These are a per-user client-ID
 * key that is created when it is missing, a read-only machine-wide key listing installed apps, and
 * a cache path under the common application data folder that is built once and then reused.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace Telbezo.Palplus.Integration.Driver
{
    internal static class DriverRegistry
    {
        private const string ClientIdPath = @"Software\PAL3 System\Integration\ClientId\";

        internal static RegistryKey GetClientIDsRegistryKey()
        {
            // The key is opened writable. CreateSubKey runs only when OpenSubKey returns null, so
            // callers get a writable key either way.
            RegistryKey rk =
                Registry.CurrentUser.OpenSubKey(ClientIdPath, true)
                    ?? Registry.CurrentUser.CreateSubKey(ClientIdPath);
            return rk;
        }

        internal static RegistryKey GetInstalledAppsRegistryKey()
        {
            var rk = Registry.LocalMachine.OpenSubKey(@"Software\PAL3 System\Integration\InstalledApps", false);
            if (rk == null)
            {
                // Falls back to the 32-bit registry view used on 64-bit Windows. The result is
                // null if neither key exists, and callers must check for that.
                rk = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\PAL3 System\Integration\InstalledApps", false);
            }
            return rk;
        }

        private static string _dataCacheFolder = null;

        internal static string DataCacheFolder
        {
            get
            {
                if (_dataCacheFolder == null)
                {
                    _dataCacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"PAL3 System\Integration\Cache");
                }
                return _dataCacheFolder;
            }
        }
    }
}
