using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The checks the console's database forms run before they hand work to the admin service.
    /// </summary>
    public static class DBCommonCode
    {
        /// <summary>Whether the database server can be reached; where not, the user has been told why.</summary>
        public static bool CheckServerAccess(IWin32Window owner, string serverName)
        {
            return !SrvcAcc.VerifyServerAccess(owner, serverName);
        }

        /// <summary>Tests the configuration database and tells the user how it went.</summary>
        public static void ConfigDBTestConnection(IWin32Window owner, string serverName, string databaseName)
        {
            string reason;
            if (SrvcAcc.ConfigDBTestConnection(owner, serverName, databaseName, out reason))
                MsgBox.Exclamation(owner, "The connection test failed.\r\n\r\n" + reason);
            else
                MsgBox.Information(owner, "The configuration database \"" + databaseName + "\" on server \"" + serverName + "\" was reached.");
        }

        /// <summary>
        /// Tests the configuration database without a message where it is reached; <paramref name="reason"/> says
        /// why it is not, and the user is told.
        /// </summary>
        public static bool ConfigDBTestConnectionSilent(IWin32Window owner, string serverName, string databaseName, out string reason)
        {
            if (!SrvcAcc.ConfigDBTestConnection(owner, serverName, databaseName, out reason))
                return true;
            MsgBox.Exclamation(owner, "The configuration database cannot be used.\r\n\r\n" + reason);
            return false;
        }
    }
}
