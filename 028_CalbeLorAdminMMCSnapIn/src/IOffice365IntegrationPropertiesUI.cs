using Microsoft.ManagementConsole;


namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// This interface exposes the properties of the user control that is
	/// used for creating or editing Office 365 integration details.
	/// </summary>
	internal interface IOffice365IntegrationPropertiesUI
	{
		/// <summary>
		/// Each method takes the selected result node and returns a bool result; CheckValues is a
		/// separate check, not called by these signatures.
		/// </summary>
		bool AddNewOffice365Integration(ResultNode rn);
		bool UpdateOffice365Integration(ResultNode rn);
		bool CheckValues();

		/// <summary>
		/// The ID of the current office365 config
		/// </summary>
		int Office365IntegrationID
		{ get; }
	}
}
