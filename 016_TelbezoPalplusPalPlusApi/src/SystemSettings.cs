using System.Net;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Device name, time zone, cultures and network settings of a machine.
    /// </summary>
    public class SystemSettings
    {
        public SystemSettings()
        {
            Network = new NetworkSettings();
        }

        public string DeviceName { get; set; }

        public string TimeZone { get; set; }

        public string Culture { get; set; }

        public string UICulture { get; set; }

        public NetworkSettings Network { get; private set; }

        /// <summary>
        /// The network interface settings of the machine.
        /// </summary>
        public class NetworkSettings
        {
            public IPAddress IPAddress { get; set; }

            public IPAddress SubnetMask { get; set; }

            public IPAddress DefaultGateway { get; set; }

            public IPAddress NameServer1 { get; set; }

            public IPAddress NameServer2 { get; set; }

            public bool UseDHCP { get; set; }

            public bool UseDynamicNameservers { get; set; }

            public string MacAddress { get; set; }
        }
    }
}
