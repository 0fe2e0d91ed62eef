using Microsoft.ManagementConsole;
using CalbeLorAdmin.Kernel;


namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Provides the views that are displayed on a page or dialog box to the user for the Add Ons node.
	/// </summary>
	public class AddOnsFormView : FormView
	{
	}
}
