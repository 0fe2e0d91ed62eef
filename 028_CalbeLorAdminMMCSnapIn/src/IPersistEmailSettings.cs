using System.Windows.Forms;


namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Interface which defines the standard email settings that can be persisted.
	/// </summary>
	public interface IPersistEmailSettings
	{
		/// <summary>
		/// SMTP server name.
		/// </summary>
		string SMTPServerName
		{ get; set; }

		/// <summary>
		/// SMTP server port.
		/// </summary>
		int SMTPServerPort
		{ get; set; }

		/// <summary>
		/// SMTP server uses SSL.
		/// </summary>
		bool UsesSSL
		{ get; set; }

		/// <summary>
		/// SMTP server login.
		/// </summary>
		string UserLogin
		{ get; set; }

		/// <summary>
		/// SMTP server password.
		/// </summary>
		string UserPassword
		{ get; set; }

		/// <summary>
		/// From email address.
		/// </summary>
		string FromEmail
		{ get; set; }

		/// <summary>
		/// Reply to email address.
		/// </summary>
		string ReplyToEmail
		{ get; set; }

		/// <summary>
		/// Test sending an email using the email settings.
		/// </summary>
		/// <param name="toEmailAddress">The email address to send the email to.</param>
		void Test(string toEmailAddress);

		/// <summary>
		/// Load the email settings.
		/// </summary>
		/// <returns>Returns true if the password decrypted successfully, false if the passwrd failed to load.</returns>
		bool Load(IWin32Window owner);

		/// <summary>
		/// Save the email settings.
		/// </summary>
		/// <returns>Returns true is the settings saved successfully, false otherwise.</returns>
		bool Save(IWin32Window owner);
	}
}
