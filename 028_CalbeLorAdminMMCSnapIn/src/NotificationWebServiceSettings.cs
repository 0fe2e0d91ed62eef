/*
 * Edits the notification service address, kept as the "Notifications Address" entry in the shared
 * ParametersHolder.Current cache. Load reloads the cache from the server before reading, so
 * unsaved edits to other parameters are dropped. Save writes the value and saves the cache.
 */
using System;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class NotificationWebServiceSettings : IPersistWebServiceAddress
    {
        private const string NOTIFICATIONS_ADDRESS = "Notifications Address";

        private const string HTTP_SCHEME = "http";
        private const string HTTPS_SCHEME = "https";
        private const string SOAPTCP_SCHEME = "soap.tcp";

        public string Address { get; set; }

        public void Load()
        {
            ParametersHolder.Current.Reload();
            Address = ParametersHolder.Current[NOTIFICATIONS_ADDRESS];
        }

        public void ValidateAddress()
        {
            // An empty or null address passes. A string that is not an absolute URI makes the Uri
            // constructor throw UriFormatException rather than the format exception below.
            if (!String.IsNullOrEmpty(Address))
            {
                var apiAddress = new Uri(Address);
                //  the address entered by the user is checked for the correct format otherwise an dialog message is shown

                string apiAddressScheme = apiAddress.Scheme.ToLower();

                if (apiAddressScheme != HTTP_SCHEME && apiAddressScheme != HTTPS_SCHEME && apiAddressScheme != SOAPTCP_SCHEME)
                {
                    throw new WebServiceAddressFormatException();
                }

                if (!apiAddress.IsAbsoluteUri)
                {
                    throw new WebServiceAddressFormatException();
                }
            }
        }

        public void Save()
        {
            ParametersHolder.Current[NOTIFICATIONS_ADDRESS] = Address;
            ParametersHolder.Current.Save();
        }
    }
}
