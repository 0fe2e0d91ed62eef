/*
 * Holds a device's network addressing settings: DHCP or a fixed address, subnet mask, gateway, MAC
 * address and two DNS servers, plus whether DNS servers are obtained automatically. Every setter
 * is internal, so code outside this assembly can only read the values. The ComponentModel
 * attributes give each property a display name, sometimes a description, and a category that
 * groups them under "Address" or "Dynamic Name Server" in designers such as a property grid.
 */
using System.ComponentModel;
using  Telbezo.Palplus.Integration.Driver.Implementation.Direct;


namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    class NetworkInformation : INetworkInformation
    {
        #region INetworkInformation Members

        [DisplayName("Use DHCP")]
        [Description("Obtain an IP address automatically.")]
        [Category("Address")]
        public bool UseDHCP
        {
            get;
            internal set;
        }

        [Category("Address")]
        [DisplayName("IP Address")]
        public string IPAddress
        {
            get;
            internal set;
        }

        [DisplayName("Subnet Mask")]
        [Category("Address")]
        public string SubnetMask
        {
            get;
            internal set;
        }

        [Category("Address")]
        [DisplayName("Default Gateway")]
        public string DefaultGateway
        {
            get;
            internal set;
        }

        [Category("Address")]
        [Description("Media Access Control address")]
        [DisplayName("MAC address")]
        public string MacAddress
        {
            get;
            internal set;
        }

        /// <summary>
        /// Both DNS server values are plain strings; no address format is checked here.
        /// </summary>
        [Category("Dynamic Name Server")]
        [DisplayName("Preferred DNS Server")]
        public string NameServer1
        {
            get;
            internal set;
        }

        [Category("Dynamic Name Server")]
        [DisplayName("Alternate DNS Server")]
        public string NameServer2
        {
            get;
            internal set;
        }


        [Description("Obtain DNS Server address automatically")]
        [DisplayName("Use dynamic Nameserver")]
        [Category("Dynamic Name Server")]
        public bool UseDynamicNameservers
        {
            get;
            internal set;
        }

        #endregion
    }
}
