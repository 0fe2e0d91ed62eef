using Microsoft.ManagementConsole;


namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// This interface exposes the properties of the user control that is
	/// used for creating or editing company details.
	/// </summary>
	public interface ICompanyPropertiesUI
	{
		/// <summary>
		/// Each method takes the selected result node and returns a bool result; CheckValues runs
		/// separately from add and update.
		/// </summary>
		bool AddNewCompany(ResultNode rn);
		bool UpdateCompany(ResultNode rn);
		bool CheckValues();

		/// <summary>
		/// The ID of the current company
		/// </summary>
		int CompanyID
		{ get; }
	}
}
