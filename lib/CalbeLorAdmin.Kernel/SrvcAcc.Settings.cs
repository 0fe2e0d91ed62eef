using System;
using System.Data;
using System.Windows.Forms;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Logging;
using CalbeLorAdmin.DBSchema.Messaging;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.RemoteAuthorisation;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The admin service's calls on the site's settings: the clients' logging level, the e-mail server, remote
    /// authorisation, the site's registration with the API service and the Office 365 integrations. The API service
    /// itself is not here: enabling the API registers the site in this process (site parameters APISiteID,
    /// APISiteName, APISiteUrl, APISiteStatus); its address for new registrations is the parameter APIAdminBaseAddress.
    /// </summary>
    public static partial class SrvcAcc
    {
        private const string API_SITE_ID = "APISiteID";
        private const string API_SITE_NAME = "APISiteName";
        private const string API_SITE_URL = "APISiteUrl";
        private const string API_SITE_STATUS = "APISiteStatus";
        private const int DEFAULT_SMTP_PORT = 25;

        #region Logging

        public static bool GetLogging(IWin32Window owner, out Logging logging)
        {
            logging = null;
            try
            {
                logging = LoggingLevels.LoggingGet();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the logging level failed.", ex);
            }
        }

        /// <summary>Sets the level the site's clients log at (a log4net level's value).</summary>
        public static bool UpdateLogging(IWin32Window owner, int loggingLevel, Logging logging, out LockingInfo info)
        {
            info = null;
            try
            {
                LoggingLevels.LoggingUpdate(loggingLevel);
                info = new LockingInfo(loggingLevel, null);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the logging level failed.", ex);
            }
        }

        #endregion

        #region E-mail server and remote authorisation

        /// <summary>The e-mail server settings, as one row; a site without settings has the empty row (port 25).</summary>
        public static bool GetEmailNotificationConfig(IWin32Window owner, out EmailServerConfiguration config)
        {
            config = null;
            try
            {
                config = ServerConfigurations.GetEmailServerConfiguration();
                if (config._EmailServerConfiguration.Count == 0)
                {
                    EmailServerConfiguration.EmailServerConfigurationRow row = config._EmailServerConfiguration.NewEmailServerConfigurationRow();
                    FillNulls(row, "Port", DEFAULT_SMTP_PORT);
                    config._EmailServerConfiguration.AddEmailServerConfigurationRow(row);
                }
                FillNulls(config._EmailServerConfiguration[0], "Port", DEFAULT_SMTP_PORT);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the e-mail server settings failed.", ex);
            }
        }

        public static bool UpdateEmailNotificationConfig(IWin32Window owner, EmailServerConfiguration config)
        {
            try
            {
                ServerConfigurations.UpdateEmailServerConfiguration(config);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the e-mail server settings failed.", ex);
            }
        }

        /// <summary>The remote authorisation settings, as one row (empty where the site has none).</summary>
        public static bool GetRemoteAuthorisationConfig(IWin32Window owner, out RemoteAuthorisationConfig config)
        {
            config = null;
            try
            {
                config = ServerConfigurations.GetRemoteAuthorisationConfiguration();
                if (config.RemoteAuthorisationConfiguration.Count == 0)
                {
                    RemoteAuthorisationConfig.RemoteAuthorisationConfigurationRow row = config.RemoteAuthorisationConfiguration.NewRemoteAuthorisationConfigurationRow();
                    FillNulls(row, null, 0);
                    config.RemoteAuthorisationConfiguration.AddRemoteAuthorisationConfigurationRow(row);
                }
                FillNulls(config.RemoteAuthorisationConfiguration[0], null, 0);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the remote authorisation settings failed.", ex);
            }
        }

        public static bool UpdateRemoteAuthorisationConfig(IWin32Window owner, RemoteAuthorisationConfig config)
        {
            try
            {
                ServerConfigurations.UpdateRemoteAuthorisationConfiguration(config);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the remote authorisation settings failed.", ex);
            }
        }

        /// <summary>What a setting not stored reads as: empty text, the number given for <paramref name="numberColumn"/>, else 0.</summary>
        private static void FillNulls(DataRow row, string numberColumn, int number)
        {
            foreach (DataColumn column in row.Table.Columns)
                if (row.IsNull(column))
                    row[column] = column.DataType == typeof(string) ? (object)string.Empty
                        : Convert.ChangeType(column.ColumnName == numberColumn ? number : 0, column.DataType);
        }

        #endregion

        #region Site API

        /// <summary>The site's registration with the API service.</summary>
        public static bool GetSiteAPISettings(IWin32Window owner, out SAASiteAPISettings settings)
        {
            settings = new SAASiteAPISettings();
            settings.Reset();
            try
            {
                string id = Parameters.Get(API_SITE_ID);
                if (string.IsNullOrEmpty(id))
                    return false;
                APIStatusEnum status;
                settings.SiteID = id;
                settings.SiteName = Parameters.Get(API_SITE_NAME);
                settings.SiteUrl = Parameters.Get(API_SITE_URL);
                settings.SiteStatus = Enum.TryParse(Parameters.Get(API_SITE_STATUS), out status) ? status : APIStatusEnum.NotConfigured;
                settings.IsEnabled = settings.SiteStatus == APIStatusEnum.Enabled;
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the site's API settings failed.", ex);
            }
        }

        /// <summary>
        /// Registers the site (its name and address) with the API service, under the ID it has or a new one; the
        /// settings then carry the ID and the enabled status. Unlike the other calls this answers true when it
        /// succeeded, as its caller reads it.
        /// </summary>
        public static bool EnableSiteAPI(IWin32Window owner, SAASiteAPISettings settings)
        {
            try
            {
                string id = string.IsNullOrEmpty(settings.SiteID) ? Guid.NewGuid().ToString() : settings.SiteID;
                SaveParameter(API_SITE_NAME, settings.SiteName);
                SaveParameter(API_SITE_URL, settings.SiteUrl);
                SaveParameter(API_SITE_STATUS, APIStatusEnum.Enabled.ToString());
                SaveParameter(API_SITE_ID, id);
                settings.SiteID = id;
                settings.SiteStatus = APIStatusEnum.Enabled;
                settings.IsEnabled = true;
                return true;
            }
            catch (Exception ex)
            {
                return !Failed(owner, "Enabling the site's API failed.", ex);
            }
        }

        /// <summary>Ends the site's registration with the API service.</summary>
        public static bool DisableSiteAPI(IWin32Window owner, SAASiteAPISettings settings)
        {
            try
            {
                foreach (string name in new[] { API_SITE_ID, API_SITE_NAME, API_SITE_URL, API_SITE_STATUS })
                    SaveParameter(name, string.Empty);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Disabling the site's API failed.", ex);
            }
        }

        /// <summary>Where the API service registers new users (the parameter APIAdminBaseAddress); null where not set.</summary>
        public static bool APIAdminBaseAddress(IWin32Window owner, out string address)
        {
            address = null;
            try
            {
                address = Parameters.Get("APIAdminBaseAddress");
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the API service's address failed.", ex);
            }
        }

        #endregion

        #region Office 365

        public static bool Office365IntegrationGet(IWin32Window owner, out Office365Integration integration)
        {
            integration = null;
            try
            {
                integration = Office365Integrations.Office365IntegrationGet();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the Office 365 integrations failed.", ex);
            }
        }

        public static bool Office365IntegrationGetForEditByID(IWin32Window owner, int id, out Office365Integration integration)
        {
            integration = null;
            try
            {
                integration = Office365Integrations.Office365IntegrationGet(id);
                return integration.tblOffice365Integration.Count == 0 && Failed(owner, "The Office 365 integration does not exist.", null);
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the Office 365 integration failed.", ex);
            }
        }

        public static bool Office365IntegrationGetSelectedList(IWin32Window owner, int[] ids, out Office365Integration integrations)
        {
            integrations = null;
            try
            {
                integrations = Office365Integrations.Office365IntegrationGet(ids);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the Office 365 integrations failed.", ex);
            }
        }

        /// <summary>Records the data set's first row as a new integration.</summary>
        public static bool Office365IntegrationAdd(IWin32Window owner, Office365Integration integration, out LockingInfo info)
        {
            info = null;
            try
            {
                info = Office365Integrations.Office365IntegrationAdd(integration.tblOffice365Integration[0]);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Adding the Office 365 integration failed.", ex);
            }
        }

        /// <summary>Stores the data set's first row, unless the integration changed since its OpLock was read.</summary>
        public static bool Office365IntegrationUpdate(IWin32Window owner, Office365Integration integration, out LockingInfo info)
        {
            info = null;
            try
            {
                info = Office365Integrations.Office365IntegrationUpdate(integration.tblOffice365Integration[0]);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the Office 365 integration failed.", ex);
            }
        }

        #endregion
    }
}
