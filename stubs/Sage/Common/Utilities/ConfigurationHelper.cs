// Stand-in for the accounting host's Sage.Common.Utilities.ConfigurationHelper: settings of the client
// application, read from its .config file. Partial, so that each part can add the members it calls.
using System.Collections.Specialized;
using System.Configuration;

namespace Sage.Common.Utilities
{
    public static partial class ConfigurationHelper
    {
        /// <summary>The appSettings of the running application's configuration file.</summary>
        public static NameValueCollection ClientAppSettings
        {
            get { return ConfigurationManager.AppSettings; }
        }
    }
}
