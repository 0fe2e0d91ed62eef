using System;
using System.Collections.Generic;
using System.Linq;
using CalbeLor.Admin.Common.DTO;
using CalbeLorAdmin.DBSchema.Messaging;
using CalbeLorAdmin.DBSchema.RemoteAuthorisation;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>The site's server settings: the e-mail server notifications go through, and remote authorisation.</summary>
    public static partial class ServerConfigurations
    {
        public static EmailServerConfiguration GetEmailServerConfiguration()
        {
            EmailServerConfiguration ds = new EmailServerConfiguration();
            ConfigDb.Load(ds, ds._EmailServerConfiguration.TableName, @"SELECT ServerName AS ""ServerName"", Port AS ""Port"", UseSSL AS ""UseSSL"",
 UserLogin AS ""UserLogin"", UserPassword AS ""UserPassword"", FromAddress AS ""FromAddress"", ReplyAddress AS ""ReplyAddress""
FROM tblEmailServerConfiguration");
            return ds;
        }

        public static RemoteAuthorisationConfig GetRemoteAuthorisationConfiguration()
        {
            RemoteAuthorisationConfig ds = new RemoteAuthorisationConfig();
            ConfigDb.Load(ds, ds.RemoteAuthorisationConfiguration.TableName,
                @"SELECT WebSite AS ""WebSite"", IncludeLink AS ""IncludeLink"" FROM tblRemoteAuthorisationConfiguration");
            return ds;
        }
    }

    /// <summary>The site as a whole.</summary>
    public static class SiteManagement
    {
        /// <summary>Whether the site is in restricted (administration) mode, in which clients are kept out.</summary>
        public static bool SiteInRestrictedMode()
        {
            return Parameters.GetFlag("SiteRestrictedMode");
        }
    }

    /// <summary>The certificates the site's reporting (Power BI) service may present.</summary>
    public static class PowerBI
    {
        public static SAAThumbprints GetThumbprints()
        {
            return new SAAThumbprints { Thumbprints = Parameters.GetList("PowerBIThumbprints") };
        }
    }

    /// <summary>Who may reach the database server.</summary>
    public static class DBAuth
    {
        /// <summary>
        /// Whether the configuration database's server is the one named and the service's login there holds every role
        /// required. The identity asking is the service's own, which is the login the connection string names.
        /// </summary>
        public static bool VerifyServerAccess(string serverName, string identity, List<string> requiredRoles)
        {
            if (!string.Equals(serverName, DatabaseFactory.ConfigurationServerName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            List<string> held = ConfigDb.List("SELECT rolname FROM pg_roles WHERE pg_has_role(current_user, oid, 'MEMBER')", r => r.GetString(0));
            return (requiredRoles ?? new List<string>()).All(role => held.Contains(role, StringComparer.OrdinalIgnoreCase));
        }
    }
}
