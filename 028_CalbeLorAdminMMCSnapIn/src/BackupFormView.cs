using Microsoft.ManagementConsole;
using CalbeLorAdmin.Kernel;


namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Provides the views that are displayed on a page or dialog box to the user for the Backup node.
	/// </summary>
	public class BackupFormView : FormView
    {
    }
}
