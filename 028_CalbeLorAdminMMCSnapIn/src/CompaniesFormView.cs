using Microsoft.ManagementConsole;
using CalbeLorAdmin.Kernel;


namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Provides the views that are displayed on a page or dialog box to the user for the company selection node.
	/// </summary>
	public class CompaniesFormView : FormView
    {
    }
}
