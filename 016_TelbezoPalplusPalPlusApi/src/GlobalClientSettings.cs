using System.Configuration;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Client settings of the API, read from the application's configuration file.
    /// </summary>
    internal sealed class GlobalClientSettings : ApplicationSettingsBase
    {
        private static readonly GlobalClientSettings current = (GlobalClientSettings)Synchronized(new GlobalClientSettings());

        public static GlobalClientSettings Current
        {
            get { return current; }
        }

        /// <summary>
        /// Whether the remote service may load the machine's descriptions from the local data cache.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool RemoteService_UseDataDescriptionCache
        {
            get { return (bool)this["RemoteService_UseDataDescriptionCache"]; }
        }
    }
}
