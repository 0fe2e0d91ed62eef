namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>This enumeration specifies the mode in which the control will perform (Edit or Add New Office 365 Integration)</summary>
	public enum Office365IntegrationPropertyMode
	{
		/// <summary>Specifies new mode</summary>
		CreateOffice365Integration,
		/// <summary>Specifies edit mode</summary>
		UpdateOffice365Integration
	}
}
