/*
 * Edits the remote authorisation settings held in the first row of a RemoteAuthorisationConfig
 * dataset. Load gets the dataset from the service and reads IncludeLink and WebSite. Save writes
 * IncludeLink back into that row and sends the dataset for update. Config and Row create an empty
 * dataset and a blank first row on demand, so both methods always have a row.
 */
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.RemoteAuthorisation;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class RemoteAuthorisationConfiguration
    {
        private const string HTTP_SCHEME = "http";
        private const string HTTPS_SCHEME = "https";
        private const string SOAPTCP_SCHEME = "soap.tcp";

        private RemoteAuthorisationConfig _config;

        public RemoteAuthorisationConfiguration()
        {
        }

        private RemoteAuthorisationConfig Config
        {
            get
            {
                if (_config == null)
                {
                    _config = new RemoteAuthorisationConfig();
                }
                return _config;
            }
            set
            {
                _config = value;
            }
        }

        private RemoteAuthorisationConfig.RemoteAuthorisationConfigurationRow Row
        {
            get
            {
                if (Config.RemoteAuthorisationConfiguration.Count == 0)
                {
                    RemoteAuthorisationConfig.RemoteAuthorisationConfigurationRow item = Config.RemoteAuthorisationConfiguration.NewRemoteAuthorisationConfigurationRow();
                    Config.RemoteAuthorisationConfiguration.AddRemoteAuthorisationConfigurationRow(item);
                }
                return Config.RemoteAuthorisationConfiguration[0];
            }
        }

        public bool IncludeLink { set; get; }

        public string WebSite { set; get; }

        public bool Load(IWin32Window owner)
        {
            RemoteAuthorisationConfig config = null;
            SrvcAcc.GetRemoteAuthorisationConfig(owner, out config);
            Config = config;

            // Only a stored value of 1 means true.
            IncludeLink = (Row.IncludeLink == 1);
            WebSite = Row.WebSite;

            return true; // Continue.            
        }

        public bool Save(IWin32Window owner)
        {
            bool cancel = false;

            if (Row != null)
            {
                // Only IncludeLink is copied back into the row; WebSite is not written by Save.
                Row.IncludeLink = (short)(IncludeLink ? 1 : 0);

                cancel = !SrvcAcc.UpdateRemoteAuthorisationConfig(owner, Config);
            }

            // True means the update reported failure, matching NotificationEmailSettings.Save.
            return cancel; // this makes the propertypage return true on cancel.                        
        }

        public void ValidateConfig()
        {

        }
    }
}
