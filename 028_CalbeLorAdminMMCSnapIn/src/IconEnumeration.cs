namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Custom enumeration of <see cref="System.Drawing.Icon "/>s.
	/// </summary>
	public enum IconEnumeration
	{
		/// <summary>
		/// A representation of a closed book.
		/// </summary>
		ClosedBookIcon,
		/// <summary>
		/// A representation of an open book.
		/// </summary>
		OpenBookIcon,
		/// <summary>
		/// A representation of an enabled tick mark.
		/// </summary>
		OK,
		/// <summary>
		/// A representation of an exclamtion mark.
		/// </summary>
		Exclamation,
		/// <summary>
		/// A representation of an error.
		/// </summary>
		Error,
		/// <summary>
		/// A representation of an 'Add New' action.
		/// </summary>
		AddNew,
		/// <summary>
		/// A representation of a user.
		/// </summary>
		User,
		/// <summary>
		/// A representation of a new feature.
		/// </summary>
		FeatureNew,
		/// <summary>
		/// A representation of a locked item.
		/// </summary>
		Locked,
		/// <summary>
		/// A representation of a root node.
		/// </summary>
		RootNode,
		/// <summary>
		/// A representation of a company.
		/// </summary>
		Company,
		/// <summary>
		/// A representation of a license.
		/// </summary>
		License,
		/// <summary>
		/// A representation of a role.
		/// </summary>
		Role,
		/// <summary>
		/// A representation of a copy operation.
		/// </summary>
		Copy,
		/// <summary>
		/// A representation of a deletion operation.
		/// </summary>
		Delete,
		/// <summary>
		/// A representation of a connection.
		/// </summary>
		Connection,
		/// <summary>
		/// A representation of a disconnection.
		/// </summary>
		Disconnect,
		/// <summary>
		/// A representation of a locked user.
		/// </summary>
		UserLocked,
		/// <summary>
		/// A representation of a disabling operation.
		/// </summary>
		Disable,
		/// <summary>
		/// A representation of a disabled user.
		/// </summary>
		UserDisabled,
		/// <summary>
		/// A representation of an audit flag.
		/// </summary>
		AuditFlag,
		/// <summary>
		/// A representation of a security setting.
		/// </summary>
		Security,
		/// <summary>
		/// A representation of an event.
		/// </summary>
		Event,
		/// <summary>
		/// A representation of a cancel action.
		/// </summary>
		Cancel,
		/// <summary>
		/// A representation of an update action.
		/// </summary>
		Update,
		/// <summary>
		/// A representation of a general info icon.
		/// </summary>
		Info,
		/// <summary>
		/// A representation of a user login.
		/// </summary>
		Logon,
		/// <summary>
		/// A representation of an enabling operation.
		/// </summary>
		Enable,
		/// <summary>
		/// A representation of an unlocked item.
		/// </summary>
		Unlocked,
		/// <summary>
		/// A representation of adding a company.
		/// </summary>
		AddCompany,
		/// <summary>
		/// A representation of deleting a company.
		/// </summary>
		DeleteCompany,
		/// <summary>
		/// A representation of adding a user.
		/// </summary>
		AddUser,
		/// <summary>
		/// A representation of delete a user.
		/// </summary>
		DeleteUser,
		/// <summary>
		/// A representation of active users.
		/// </summary>
		ActiveUsers,
		/// <summary>
		/// A representation of a root connection.
		/// </summary>
		RootConect,
		/// <summary>
		/// A representation of a restricted root.
		/// </summary>
		RootRestricted,
		/// <summary>
		/// A representation of an alert.
		/// </summary>
		Alerts,
		/// <summary>
		/// A representation of an alert to backup the database.
		/// </summary>
		AlertBackupDB,
		/// <summary>
		/// A representation of an alert to unlock a user.
		/// </summary>
		AlertUserLocked,
		/// <summary>
		/// A representation of an alert for low disk space.
		/// </summary>
		AlertLowDiskSpace,
		/// <summary>
		/// A representation of disabled alerts.
		/// </summary>
		AlertsDisabled,
		/// <summary>
		/// A representation of core components.
		/// </summary>
		CoreComponents,
		/// <summary>
		/// A representation of the action to update a component.
		/// </summary>
		UpdateComponent,
		/// <summary>
		/// A representation of the ability to add a core component.
		/// </summary>
		AddCoreComponent,
		/// <summary>
		/// A representation of the action to refresh a component.
		/// </summary>
		RefreshComponent,
		/// <summary>
		/// A representation of the ability to upgrade core components.
		/// </summary>
		UpgradeCoreComponent,
		/// <summary>
		/// A representation of a data model item.
		/// </summary>
		DataModel,
		/// <summary>
		/// A representation of a data source item.
		/// </summary>
		DataSource,
		/// <summary>
		/// A representation of online payments.
		/// </summary>
		OnlinePayments,
		/// <summary>
		/// A representation of configuration items.
		/// </summary>
		Configuration,
		/// <summary>
		/// A representation of notification items.
		/// </summary>
		Notifications,
		/// <summary>
		/// A representation of messaging items.
		/// </summary>
		Messaging,
		/// <summary>
		/// A representation of mobile items.
		/// </summary>
		Mobile,
		/// <summary>
		/// A representation of connected mobile items.
		/// </summary>
		MobileGreen,
		/// <summary>
		/// A representation of mobile items (orange).
		/// </summary>
		MobileOrange,
		/// <summary>
		/// A representation of connecting mobile items.
		/// </summary>
		MobileConnect,
		/// <summary>
		/// A representation of updating mobile content items.
		/// </summary>
		MobileUpdateMobileContent,
		/// <summary>
		/// A representation of mobile view items.
		/// </summary>
		MobileViews,
		/// <summary>
		/// A representation of editing mobile view items.
		/// </summary>
		MobileViewsEdit,
		/// <summary>
		/// A representation of mobile reverse assignment items.
		/// </summary>
		MobileReverseAssignment,
		/// <summary>
		/// A representation of a disabled survey.
		/// </summary>
		SurveyDisabled,
		/// <summary>
		/// A representation of an enabled surver.
		/// </summary>
		SurveyEnabled,
		/// <summary>
		/// A representation of an admin role.
		/// </summary>
		AdminRole,
		/// <summary>
		/// A representation of an admin user.
		/// </summary>
		AdminUser,
		/// <summary>
		/// A representation of a SagePay icon.
		/// </summary>
		SagePay,

		/// <summary>
		/// A representation of an export option.
		/// </summary>
		ExportSettings,
		/// <summary>
		/// A representation of an import option.
		/// </summary>
		ImportSettings
	}
}
