using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using CalbeLorAdmin.Controls;
using System.Linq;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Validation helpers for SQL Server settings entered on forms and property sheet pages.
    /// </summary>
    public static  class MMCFormExtensions
    {
        /// <summary>
        /// Validates that the SQl Server name setting is valid. Generates message and returns false if validation fails. 
        /// </summary>
        /// <param name="form">current form</param>
        /// <param name="control">user input control</param>
        /// <param name="parentPage">Parent page (use this to generate error messagebox when called from property sheet</param>
        public static bool ValidateSqlServerNameSetting(this System.Windows.Forms.IWin32Window form, SelectSrvAndDBControl control, PropertyPage parentPage)
        {
            // A disabled control is never checked, so the method returns true whatever the server
            // field holds.
            if (control.Enabled)
            {
                string sServerName = control.ServerName;
                // Only null or empty fails; a name of spaces passes.
                if (string.IsNullOrEmpty(sServerName))
                {
                    // With no parent page the warning is a plain message box over the form; from a
                    // property sheet it goes through the sheet's dialog instead.
                    if (parentPage == null)
                        MsgBox.Exclamation(form, txtres.Page_SiteProp_EnterSQLServerName);
                    else
                        parentPage.ReportError(txtres.Page_SiteProp_EnterSQLServerName);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates that all of the SQl Server settings values are valid. Generates message and returns false if validation fails. 
        /// </summary>
        /// <param name="form">current form</param>
        /// <param name="control">user input control</param>
        /// <param name="parentPage">Parent page (use this to generate error messagebox when called from property sheet</param>
        public static bool ValidateAllSqlServerSettings(this System.Windows.Forms.IWin32Window form, SelectSrvAndDBControl control, PropertyPage parentPage)
        {
            if (control.Enabled)
            {
                // The server name is checked first, so when both entries are missing only the
                // server warning is shown.
                if (!form.ValidateSqlServerNameSetting(control, parentPage))
                    return false;

                // Like the server name, the database name only fails when null or empty.
                string dbName = control.DatabaseName;
                if (string.IsNullOrEmpty(dbName))
                {
                    if (parentPage == null)
                        MsgBox.Exclamation(form, txtres.Page_SiteProp_EnterDBName);
                    else
                        parentPage.ReportError(txtres.Page_SiteProp_EnterDBName);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reports an error message for a property sheet page
        /// </summary>
        /// <param name="parentPage">the page displaying the error</param>
        /// <param name="message">the message</param>
        public static void ReportError(this PropertyPage parentPage, string message)
        {
            // The message box options are shown through the property sheet rather than a Windows
            // Forms message box.
            MessageBoxParameters msgBoxParams = new MessageBoxParameters();
            msgBoxParams.Icon = MessageBoxIcon.Exclamation;
            msgBoxParams.Buttons = MessageBoxButtons.OK;
            msgBoxParams.DefaultButton = MessageBoxDefaultButton.Button1;
            msgBoxParams.Text = message;
            // The caption is the application title, so these warnings look like the plain message
            // box ones.
            msgBoxParams.Caption = UITools.ApplicationTitle;
            parentPage.ParentSheet.ShowDialog(msgBoxParams);
        }
    }
}
