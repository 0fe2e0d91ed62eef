/*
 * Holds the SMTP settings edited in the snap-in. Load fills the properties from the server's
 * EmailServerConfiguration dataset. Save copies them back into the same first row and sends the
 * dataset for update. Test sends mail using the current property values, whether or not they have
 * been saved. Save without Load sends a fresh dataset containing one new row.
 */
using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Util.Helpers;

namespace CalbeLorAdmin.MMCSnapIn
{
    using CalbeLorAdmin.DBSchema.Messaging;

    public class NotificationEmailSettings : IPersistEmailSettings
    {
        private const int DEFAULT_SMTP_PORT_NUMBER = 25;
        private EmailServerConfiguration _config;
        /// <summary>
        /// Starts at 25. The setter ignores zero and negative values, so a stored port of 0 keeps
        /// the previous value.
        /// </summary>
        private int _serverPort = DEFAULT_SMTP_PORT_NUMBER;

        public string SMTPServerName { set; get; }

        public int SMTPServerPort
        {
            set
            {
                if (value > 0)
                {
                    _serverPort = value;
                }
            }
            get { return _serverPort; }
        }

        public bool UsesSSL { set; get; }

        public string UserLogin { set; get; }

        public string UserPassword { set; get; }

        public string FromEmail { set; get; }

        public string ReplyToEmail { set; get; }

        /// <summary>
        /// Created empty on first use. Load replaces it with the dataset returned by the service,
        /// and a null result is replaced by a new empty dataset on the next access.
        /// </summary>
        private EmailServerConfiguration Config
        {
            get
            {
                if (_config == null)
                {
                    _config = new EmailServerConfiguration();
                }
                return _config;
            }
            set
            {
                _config = value;
            }
        }

        private EmailServerConfiguration.EmailServerConfigurationRow Row
        {
            get
            {
                // Adds a blank row when the table is empty, so the getter can always return row 0
                // and Load and Save both work on that same row.
                if (Config._EmailServerConfiguration.Count == 0)
                {
                    EmailServerConfiguration.EmailServerConfigurationRow item = Config._EmailServerConfiguration.NewEmailServerConfigurationRow();
                    Config._EmailServerConfiguration.AddEmailServerConfigurationRow(item);
                }
                return Config._EmailServerConfiguration[0];
            }
        }

        public void Test(string toEmailAddress)
        {
            string emailBody = string.Empty;
            string emailSubject = string.Empty;

            try
            {
                emailSubject = "SAA Messaging Test Email";
                emailBody = "This message has been sent by the Sage System Administration email configuration.";

                //  check the SMTP host name, port number and user login & password combination.
                //  if one value is false the test is set to fail.

                EmailHelper.SendEmail(toEmailAddress, FromEmail, ReplyToEmail, emailSubject, emailBody, SMTPServerName, SMTPServerPort, UserLogin, UserPassword, UsesSSL, false);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool Load(IWin32Window owner)
        {
            EmailServerConfiguration config = null;
            Kernel.SrvcAcc.GetEmailNotificationConfig(owner, out config);
            Config = config;

            SMTPServerName = Row.ServerName;
            SMTPServerPort = Row.Port;
            // Only a stored value of 1 means SSL; any other value reads as false.
            UsesSSL = (Row.UseSSL == 1);
            UserLogin = Row.UserLogin;
            UserPassword = Row.UserPassword;
            FromEmail = Row.FromAddress;
            ReplyToEmail = Row.ReplyAddress;

            return true; // Continue.            
        }

        public bool Save(IWin32Window owner)
        {
            // The result is the reverse of success: true means the update reported failure.
            bool cancel = false;

            //Copy the node's EmailSettings to the Config data table
            if (Row != null)
            {
                Row.ServerName = SMTPServerName;
                Row.Port = SMTPServerPort;
                Row.UseSSL = (short)(UsesSSL ? 1 : 0);
                Row.UserLogin = UserLogin;
                Row.UserPassword = UserPassword;
                Row.FromAddress = FromEmail;
                Row.ReplyAddress = ReplyToEmail;

                cancel = !Kernel.SrvcAcc.UpdateEmailNotificationConfig(owner, Config);
            }

            return cancel; // this makes the propertypage return true on cancel.                        
        }
    }
}
