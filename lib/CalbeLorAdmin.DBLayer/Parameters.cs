using System;
using System.Collections.Generic;
using System.Linq;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>The site parameters (tblParameters): values by name. A flag is set where its value is 1 or true.</summary>
    public static class Parameters
    {
        /// <summary>The parameter's value; null where it is not set.</summary>
        public static string Get(string name)
        {
            return (string)ConfigDb.Scalar("SELECT ParameterValue FROM tblParameters WHERE ParameterName = @name", "@name", name);
        }

        public static bool GetFlag(string name)
        {
            string value = Get(name);
            return value != null && (value.Trim() == "1" || string.Equals(value.Trim(), "true", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The parameter's values, one per line (or separated by ';').</summary>
        public static List<string> GetList(string name)
        {
            string value = Get(name) ?? string.Empty;
            return value.Split(new[] { '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
        }

        /// <summary>Whether client desktops must sign on before they reach the site.</summary>
        public static bool RequireClientLogon()
        {
            return GetFlag("RequireClientLogon");
        }

        /// <summary>Whether purchase-order authorisations are notified by e-mail.</summary>
        public static bool POPEmailNotificationEnabled()
        {
            return GetFlag("POPNotificationEnabled");
        }

        public static bool GetIrishPostponedVATEnabled()
        {
            return GetFlag("IrishPostponedVATEnabled");
        }

        public static string GetIrishVAT3PA1BoxName()
        {
            return Get("IrishVAT3PA1BoxName");
        }

        public static List<string> GetUKVATReturnLabels()
        {
            return GetList("UKVATReturnLabels");
        }
    }
}
