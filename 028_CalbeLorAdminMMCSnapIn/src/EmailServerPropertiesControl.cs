/*
 * Edits SMTP settings held by an injected IPersistEmailSettings object and lets the user send a
 * test message with them. Each change handler copies its control's value straight into Settings,
 * so Settings is the live model while the control is open. The host is expected to call
 * RefreshData to load values, CanApplyChanges to check them and UpdateData to save them. The Send
 * button runs the same check before calling Settings.Test. Settings must be assigned before
 * RefreshData or any user edit, since every handler dereferences it.
 */
namespace CalbeLorAdmin.MMCSnapIn
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Net.Mail;
	using CalbeLorAdmin.Controls;

	/// <summary>
	/// EmailServerPropertiesControl encapsulates the UI components and support logic 
	/// for the configuring E-Mail server settings used by CalbeLorAdmin application.  
	/// </summary>
    /// <seealso cref="UserControl" />
	public class EmailServerPropertiesControl : UserControl
	{
		#region Instance fields

        private System.ComponentModel.Container components = null;
        private GroupBox gbTestSmtpParam;
        private Label sendEmailToLabel;
        private TextBox txtSendTestMailTo;
        private Button btnSendTestEmail;
        private GroupBox emailServerGroupBox;
        private Label mailServerLabel;
        private TextBox txtMailServer;
        private GroupBox mailDetailsGroupBox;
        private CheckBox chbSSL;
        private NumericUpDown numDefaultPort;
        private Label serverPortLabel;
        private Label replyToEmailLabel;
        private TextBox txtReplyToAddress;
        private Label emailFromLabel;
        private TextBox txtFromAddress;
        private TextBox txtUserPassword;
        private Label userPasswordLabel;
        private Label userLoginLabel;
        private TextBox txtUserName;
        /// <summary>
        /// Used only for comparison with txtUserPassword in CanApplyChanges; it has no TextChanged
        /// handler, so its text never reaches Settings.
        /// </summary>
        private TextBox txtConfirmPassword;
        private Label label1;

        #endregion

        /// <summary>
        /// Constructs a new EmailServerPropertiesControl
        /// </summary>
        public EmailServerPropertiesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructs a new EmailServerPropertiesControl with the specified IPersistEmailSettings implementation
        /// </summary>
        /// <param name="settings">The E-Mail settings host</param>
       public EmailServerPropertiesControl(IPersistEmailSettings settings)
            : this()
        {
            // Set after this() has run InitializeComponent; the designer assigns
            // numDefaultPort.Value before attaching ValueChanged, so no handler touches Settings
            // while it is still null.
            Settings = settings;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the externally configured IPersistEmailSettings for this control
        /// </summary>
        public IPersistEmailSettings Settings { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Refreshes the contents of the configuration UI elements
        /// </summary>
        public void RefreshData()
        {
            try
            {
                // Load fills Settings first; each assignment below then raises the matching
                // TextChanged or ValueChanged handler, which writes the same value back into
                // Settings.
                Settings.Load(this);
                txtMailServer.Text = Settings.SMTPServerName;
                // NumericUpDown accepts only 1 to 65535; a stored port outside that range throws
                // ArgumentOutOfRangeException, which the catch reports, leaving this and the later
                // controls unchanged.
                numDefaultPort.Value = Settings.SMTPServerPort;
                chbSSL.Checked = Settings.UsesSSL;
                txtUserName.Text = Settings.UserLogin;
                txtUserPassword.Text = Settings.UserPassword;
                // Copying the password into the confirm box makes the two match, so
                // CanApplyChanges passes for untouched loaded values.
                txtConfirmPassword.Text = txtUserPassword.Text;
                txtFromAddress.Text = Settings.FromEmail;
                txtReplyToAddress.Text = Settings.ReplyToEmail;
                // Must come last: setting txtFromAddress above can enable the button through
                // OkToSendTestEmail, and this turns it off again until the user edits the From or
                // test address.
                btnSendTestEmail.Enabled = false;
            }
            catch (Exception e)
            {
                MsgBox.Exclamation(e.Message);
                return;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating wither the changes to the UI are valid to
        /// be applied by internal configuration samanticals
        /// </summary>
        /// <returns>True if changes are valid</returns>
        public bool CanApplyChanges()
        {
            bool result = true;
            try
            {
                // Checks Settings, which the TextChanged handlers keep equal to the text boxes; an
                // empty address is allowed, while a string with no @ such as 'admin' makes
                // MailAddress throw FormatException.
                if (!String.IsNullOrEmpty(Settings.FromEmail))
                    new MailAddress(Settings.FromEmail);
            }
            catch (FormatException)
            {
                MsgBox.Error("The 'From' address is not in a valid E-Mail address format");
                txtFromAddress.Focus();
                txtFromAddress.SelectAll();
                result = false;
            }

            try
            {
                // Skipped once From has failed, so at most one address error is shown per call.
                if (result && !String.IsNullOrEmpty(Settings.ReplyToEmail))
                    new MailAddress(Settings.ReplyToEmail);
            }
            catch (FormatException)
            {
                MsgBox.Error("The 'Reply to' address is not in a valid E-Mail address format");
                txtReplyToAddress.Focus();
                txtReplyToAddress.SelectAll();
                result = false;
            }

            // Runs even after an address error, so the user can see two messages, with focus
            // ending on the password box.
            if (String.Compare(txtUserPassword.Text, txtConfirmPassword.Text, StringComparison.CurrentCulture) != 0)
            {
                MsgBox.Error("The passwords you entered do not match.");
                txtUserPassword.Focus();
                txtUserPassword.SelectAll();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Permits the host window to request that any pending changes be saved
        /// </summary>
        /// <returns>boolean value indicating success or falure</returns>
        public bool UpdateData()
        {
            // Settings already holds every edit through the change handlers; Save is reached here
            // without any check, so callers are expected to call CanApplyChanges first.
            return Settings.Save(this);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Processes the 'Send Test Email' button click event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void btnSendTestEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // Test the email settings
                if (CanApplyChanges())
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Surrounding spaces are removed before Test receives the recipient; the
                    // finally block restores the cursor whether this succeeds or throws.
                    Settings.Test(this.txtSendTestMailTo.Text.Trim());
                    MsgBox.Information("A test E-Mail has been sent to the specified address.", "E-Mail Sent");
                }
            }
            catch (FormatException fex)
            {
                // If we get here, something was wrong with the test address of one the email settings 
                MsgBox.Error(fex.Message);
                txtSendTestMailTo.Focus();
                txtSendTestMailTo.SelectAll();
            }
            catch (SmtpException sex)
            {
                var sb = new System.Text.StringBuilder();
                sb.AppendFormat("There was an error while sending an E-Mail message to\n{0} using {1}.\n"
                    , txtSendTestMailTo.Text, txtMailServer.Text);
                // GeneralFailure gets a hint naming the port, e.g. 'allow E-Mail to be sent on
                // port 25'; any other status shows the status name and the exception message.
                if (sex.StatusCode == SmtpStatusCode.GeneralFailure)
                    sb.AppendFormat("Please check that your anti-virus or firewall settings\nallow E-Mail to be sent on port {0}.",
                        numDefaultPort.Value);
                else
                    sb.AppendFormat("(The E-Mail server returned\n'{0} : {1}')",
                        sex.StatusCode.ToString(),
                        sex.Message);
                MsgBox.Error(sb.ToString());
                txtSendTestMailTo.Focus();
            }
            catch (Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void txtMailServer_TextChanged(object sender, EventArgs e)
        {
            // Each handler here writes its control's value straight into Settings with nothing
            // buffered, so an edit changes Settings even if UpdateData is never called.
            Settings.SMTPServerName = txtMailServer.Text;
        }

        private void numDefaultPort_ValueChanged(object sender, EventArgs e)
        {
            // Value is kept within 1 to 65535, so it fits in an int.
            Settings.SMTPServerPort = (int)numDefaultPort.Value;
        }

        private void chbSSL_CheckedChanged(object sender, EventArgs e)
        {
            Settings.UsesSSL = chbSSL.Checked;
        }


        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            Settings.UserLogin = txtUserName.Text;
        }

        private void txtUserPassword_TextChanged(object sender, EventArgs e)
        {
            Settings.UserPassword = txtUserPassword.Text;
        }


        private void txtFromAddress_TextChanged(object sender, EventArgs e)
        {
            Settings.FromEmail = txtFromAddress.Text;
            // The test button depends on the From address, so it is re-evaluated here; Reply-To
            // edits do not affect it.
            btnSendTestEmail.Enabled = OkToSendTestEmail();
        }

        private void txtReplyToAddress_TextChanged(object sender, EventArgs e)
        {
            Settings.ReplyToEmail = txtReplyToAddress.Text;
        }

        private void txtSendTestMailTo_TextChanged(object sender, EventArgs e)
        {
            btnSendTestEmail.Enabled = OkToSendTestEmail();
        }

        #endregion

        #region Miscellaneous methods

        /// <summary>
        /// Returns a boolean value indicating whether the configuration sample can invoke a test operation
        /// </summary>
        /// <returns>True if the test is possible</returns>
        private bool OkToSendTestEmail()
        {
            bool result = false;
            // Both the trimmed From address and the trimmed test recipient must parse; MailAddress
            // throws on empty text as well as on a bad format, and the bare catch turns any of
            // these into false.
            try
            {
                // Try accessing both an address and the conetnts of the "send test to"
                //  box.
                var address = new MailAddress(txtFromAddress.Text.Trim());
                var sendTo = new MailAddress(txtSendTestMailTo.Text.Trim());
                result = true;
            }
            catch
            {
                // If there's any problem enabling testing, don't throw an exception, 
                //  just disable the button and keep processing.
                result = false;
            }
            return result;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three group boxes and wires a handler to every input except the confirm box;
        /// the port box is limited to 1 to 65535 and starts at 25.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTestSmtpParam = new System.Windows.Forms.GroupBox();
            this.sendEmailToLabel = new System.Windows.Forms.Label();
            this.txtSendTestMailTo = new System.Windows.Forms.TextBox();
            this.btnSendTestEmail = new System.Windows.Forms.Button();
            this.emailServerGroupBox = new System.Windows.Forms.GroupBox();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUserPassword = new System.Windows.Forms.TextBox();
            this.userPasswordLabel = new System.Windows.Forms.Label();
            this.userLoginLabel = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.chbSSL = new System.Windows.Forms.CheckBox();
            this.numDefaultPort = new System.Windows.Forms.NumericUpDown();
            this.serverPortLabel = new System.Windows.Forms.Label();
            this.mailServerLabel = new System.Windows.Forms.Label();
            this.txtMailServer = new System.Windows.Forms.TextBox();
            this.mailDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.replyToEmailLabel = new System.Windows.Forms.Label();
            this.txtReplyToAddress = new System.Windows.Forms.TextBox();
            this.emailFromLabel = new System.Windows.Forms.Label();
            this.txtFromAddress = new System.Windows.Forms.TextBox();
            this.gbTestSmtpParam.SuspendLayout();
            this.emailServerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDefaultPort)).BeginInit();
            this.mailDetailsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTestSmtpParam
            // 
            this.gbTestSmtpParam.Controls.Add(this.sendEmailToLabel);
            this.gbTestSmtpParam.Controls.Add(this.txtSendTestMailTo);
            this.gbTestSmtpParam.Controls.Add(this.btnSendTestEmail);
            this.gbTestSmtpParam.Location = new System.Drawing.Point(3, 378);
            this.gbTestSmtpParam.Name = "gbTestSmtpParam";
            this.gbTestSmtpParam.Size = new System.Drawing.Size(364, 105);
            this.gbTestSmtpParam.TabIndex = 2;
            this.gbTestSmtpParam.TabStop = false;
            this.gbTestSmtpParam.Text = "Test E-Mail Settings";
            // 
            // sendEmailToLabel
            // 
            this.sendEmailToLabel.AutoSize = true;
            this.sendEmailToLabel.Location = new System.Drawing.Point(8, 23);
            this.sendEmailToLabel.Name = "sendEmailToLabel";
            this.sendEmailToLabel.Size = new System.Drawing.Size(83, 13);
            this.sendEmailToLabel.TabIndex = 0;
            this.sendEmailToLabel.Text = "Send E-Mail &To:";
            // 
            // txtSendTestMailTo
            // 
            this.txtSendTestMailTo.Location = new System.Drawing.Point(11, 39);
            this.txtSendTestMailTo.Name = "txtSendTestMailTo";
            this.txtSendTestMailTo.Size = new System.Drawing.Size(341, 20);
            this.txtSendTestMailTo.TabIndex = 1;
            this.txtSendTestMailTo.TextChanged += new System.EventHandler(this.txtSendTestMailTo_TextChanged);
            // 
            // btnSendTestEmail
            // 
            this.btnSendTestEmail.Location = new System.Drawing.Point(277, 65);
            this.btnSendTestEmail.Name = "btnSendTestEmail";
            this.btnSendTestEmail.Size = new System.Drawing.Size(75, 26);
            this.btnSendTestEmail.TabIndex = 2;
            this.btnSendTestEmail.Text = "Sen&d";
            this.btnSendTestEmail.UseVisualStyleBackColor = true;
            this.btnSendTestEmail.Click += new System.EventHandler(this.btnSendTestEmail_Click);
            // 
            // emailServerGroupBox
            // 
            this.emailServerGroupBox.Controls.Add(this.txtConfirmPassword);
            this.emailServerGroupBox.Controls.Add(this.label1);
            this.emailServerGroupBox.Controls.Add(this.txtUserPassword);
            this.emailServerGroupBox.Controls.Add(this.userPasswordLabel);
            this.emailServerGroupBox.Controls.Add(this.userLoginLabel);
            this.emailServerGroupBox.Controls.Add(this.txtUserName);
            this.emailServerGroupBox.Controls.Add(this.chbSSL);
            this.emailServerGroupBox.Controls.Add(this.numDefaultPort);
            this.emailServerGroupBox.Controls.Add(this.serverPortLabel);
            this.emailServerGroupBox.Controls.Add(this.mailServerLabel);
            this.emailServerGroupBox.Controls.Add(this.txtMailServer);
            this.emailServerGroupBox.Location = new System.Drawing.Point(3, 3);
            this.emailServerGroupBox.Name = "emailServerGroupBox";
            this.emailServerGroupBox.Size = new System.Drawing.Size(364, 243);
            this.emailServerGroupBox.TabIndex = 0;
            this.emailServerGroupBox.TabStop = false;
            this.emailServerGroupBox.Text = "Server Information";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(11, 206);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Size = new System.Drawing.Size(341, 20);
            this.txtConfirmPassword.TabIndex = 10;
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 190);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "&Confirm Password:";
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.Location = new System.Drawing.Point(11, 163);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.PasswordChar = '*';
            this.txtUserPassword.Size = new System.Drawing.Size(341, 20);
            this.txtUserPassword.TabIndex = 8;
            this.txtUserPassword.UseSystemPasswordChar = true;
            this.txtUserPassword.TextChanged += new System.EventHandler(this.txtUserPassword_TextChanged);
            // 
            // userPasswordLabel
            // 
            this.userPasswordLabel.AutoSize = true;
            this.userPasswordLabel.Location = new System.Drawing.Point(8, 147);
            this.userPasswordLabel.Name = "userPasswordLabel";
            this.userPasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.userPasswordLabel.TabIndex = 7;
            this.userPasswordLabel.Text = "&Password:";
            // 
            // userLoginLabel
            // 
            this.userLoginLabel.AutoSize = true;
            this.userLoginLabel.Location = new System.Drawing.Point(8, 104);
            this.userLoginLabel.Name = "userLoginLabel";
            this.userLoginLabel.Size = new System.Drawing.Size(61, 13);
            this.userLoginLabel.TabIndex = 5;
            this.userLoginLabel.Text = "&User Login:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(11, 120);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(341, 20);
            this.txtUserName.TabIndex = 6;
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // chbSSL
            // 
            this.chbSSL.AutoSize = true;
            this.chbSSL.Location = new System.Drawing.Point(135, 80);
            this.chbSSL.Name = "chbSSL";
            this.chbSSL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chbSSL.Size = new System.Drawing.Size(217, 17);
            this.chbSSL.TabIndex = 4;
            this.chbSSL.Text = "&Server requires secure connection (SSL)";
            this.chbSSL.UseVisualStyleBackColor = true;
            this.chbSSL.CheckedChanged += new System.EventHandler(this.chbSSL_CheckedChanged);
            // 
            // numDefaultPort
            // 
            this.numDefaultPort.Location = new System.Drawing.Point(11, 79);
            this.numDefaultPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numDefaultPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDefaultPort.Name = "numDefaultPort";
            this.numDefaultPort.Size = new System.Drawing.Size(100, 20);
            this.numDefaultPort.TabIndex = 3;
            this.numDefaultPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
            this.numDefaultPort.ValueChanged += new System.EventHandler(this.numDefaultPort_ValueChanged);
            // 
            // serverPortLabel
            // 
            this.serverPortLabel.AutoSize = true;
            this.serverPortLabel.Location = new System.Drawing.Point(8, 63);
            this.serverPortLabel.Name = "serverPortLabel";
            this.serverPortLabel.Size = new System.Drawing.Size(103, 13);
            this.serverPortLabel.TabIndex = 2;
            this.serverPortLabel.Text = "Server Port &Number:";
            // 
            // mailServerLabel
            // 
            this.mailServerLabel.AutoSize = true;
            this.mailServerLabel.Location = new System.Drawing.Point(8, 24);
            this.mailServerLabel.Name = "mailServerLabel";
            this.mailServerLabel.Size = new System.Drawing.Size(73, 13);
            this.mailServerLabel.TabIndex = 0;
            this.mailServerLabel.Text = "&E-Mail Server:";
            // 
            // txtMailServer
            // 
            this.txtMailServer.Location = new System.Drawing.Point(11, 40);
            this.txtMailServer.Name = "txtMailServer";
            this.txtMailServer.Size = new System.Drawing.Size(341, 20);
            this.txtMailServer.TabIndex = 1;
            this.txtMailServer.TextChanged += new System.EventHandler(this.txtMailServer_TextChanged);
            // 
            // mailDetailsGroupBox
            // 
            this.mailDetailsGroupBox.Controls.Add(this.replyToEmailLabel);
            this.mailDetailsGroupBox.Controls.Add(this.txtReplyToAddress);
            this.mailDetailsGroupBox.Controls.Add(this.emailFromLabel);
            this.mailDetailsGroupBox.Controls.Add(this.txtFromAddress);
            this.mailDetailsGroupBox.Location = new System.Drawing.Point(3, 252);
            this.mailDetailsGroupBox.Name = "mailDetailsGroupBox";
            this.mailDetailsGroupBox.Size = new System.Drawing.Size(364, 120);
            this.mailDetailsGroupBox.TabIndex = 1;
            this.mailDetailsGroupBox.TabStop = false;
            this.mailDetailsGroupBox.Text = "E-Mail Details";
            // 
            // replyToEmailLabel
            // 
            this.replyToEmailLabel.AutoSize = true;
            this.replyToEmailLabel.Location = new System.Drawing.Point(8, 66);
            this.replyToEmailLabel.Name = "replyToEmailLabel";
            this.replyToEmailLabel.Size = new System.Drawing.Size(53, 13);
            this.replyToEmailLabel.TabIndex = 2;
            this.replyToEmailLabel.Text = "&Reply To:";
            // 
            // txtReplyToAddress
            // 
            this.txtReplyToAddress.Location = new System.Drawing.Point(11, 82);
            this.txtReplyToAddress.Name = "txtReplyToAddress";
            this.txtReplyToAddress.Size = new System.Drawing.Size(341, 20);
            this.txtReplyToAddress.TabIndex = 3;
            this.txtReplyToAddress.TextChanged += new System.EventHandler(this.txtReplyToAddress_TextChanged);
            // 
            // emailFromLabel
            // 
            this.emailFromLabel.AutoSize = true;
            this.emailFromLabel.Location = new System.Drawing.Point(8, 25);
            this.emailFromLabel.Name = "emailFromLabel";
            this.emailFromLabel.Size = new System.Drawing.Size(33, 13);
            this.emailFromLabel.TabIndex = 0;
            this.emailFromLabel.Text = "&From:";
            // 
            // txtFromAddress
            // 
            this.txtFromAddress.Location = new System.Drawing.Point(11, 41);
            this.txtFromAddress.Name = "txtFromAddress";
            this.txtFromAddress.Size = new System.Drawing.Size(341, 20);
            this.txtFromAddress.TabIndex = 1;
            this.txtFromAddress.TextChanged += new System.EventHandler(this.txtFromAddress_TextChanged);
            // 
            // EmailServerPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mailDetailsGroupBox);
            this.Controls.Add(this.gbTestSmtpParam);
            this.Controls.Add(this.emailServerGroupBox);
            this.Name = "EmailServerPropertiesControl";
            this.Size = new System.Drawing.Size(378, 493);
            this.gbTestSmtpParam.ResumeLayout(false);
            this.gbTestSmtpParam.PerformLayout();
            this.emailServerGroupBox.ResumeLayout(false);
            this.emailServerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDefaultPort)).EndInit();
            this.mailDetailsGroupBox.ResumeLayout(false);
            this.mailDetailsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

	}
}
