namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>This enumeration specifies the mode in which the control will perform (Edit or Add New Company)</summary>
	public enum CompanyPropertyMode
	{
		/// <summary>Specifies new mode</summary>
		CreateCompany,
		/// <summary>Specifies edit mode</summary>
		EditCompany
	}
}
