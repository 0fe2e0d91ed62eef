/*
 * Shows a fixed-size registration window for the add-on and drives its licence set-up. On load it
 * reads the host application's licence through QWlicense and shows the key as the registration
 * seed. Only while that host reports IsRunning does it enable the three action buttons and build a
 * License over the host install path. Create Menu rewrites the host menuopts.add file, Reset
 * deletes and recopies the registration info file through lic, and Get License Info asks a
 * hit.Shared.Registration.Control to fetch licence details. Each control sits behind a property
 * whose setter wires its event handler, and every outcome is reported through UserMessaging.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using hit.Shared.Response;
using hit.Shared.Registration;
using LansaNix.My;

namespace LansaNix
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class frmRegistration : Form
	{
		

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Only a real Dispose call (disposing true) releases the container, which owns the
			// ToolTip created with it; the finalizer path skips managed objects.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Backing fields for the designer properties below; code should assign through the
		/// properties, because only their setters attach the event handlers.
		/// </summary>
		private TabControl _tabRegistration;
		private TabPage _tabpTalsaTo;
		private Label _Label1;
		private Label _Label2;
		private Label _Label7;
		private Label _Label5;
		private Label _Label6;
		private LinkLabel _lblRegDoc;
		private Label _Label3;
		private Button _btnClipboard;
		private LinkLabel _lblEmail;
		private TextBox _txtSeed;
		private Label _lblSeed;
		private Button _btnClose;
		private Button _btnCreateMenu;
		private ToolTip _tip;
		private Label _Label4;
		private Label _Label8;
		private Button _btnReset;
		private Button _btnUpdateLic;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegistration));
			this.tabRegistration = new System.Windows.Forms.TabControl();
			this.tabpTalsaTo = new System.Windows.Forms.TabPage();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label8 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.lblRegDoc = new System.Windows.Forms.LinkLabel();
			this.Label3 = new System.Windows.Forms.Label();
			this.btnClipboard = new System.Windows.Forms.Button();
			this.lblEmail = new System.Windows.Forms.LinkLabel();
			this.txtSeed = new System.Windows.Forms.TextBox();
			this.lblSeed = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnCreateMenu = new System.Windows.Forms.Button();
			this.tip = new System.Windows.Forms.ToolTip(this.components);
			this.btnUpdateLic = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.tabRegistration.SuspendLayout();
			this.tabpTalsaTo.SuspendLayout();
			this.SuspendLayout();
			//tabRegistration
			this.tabRegistration.Controls.Add(this.tabpTalsaTo);
			this.tabRegistration.Location = new System.Drawing.Point(1, 1);
			this.tabRegistration.Name = "tabRegistration";
			this.tabRegistration.SelectedIndex = 0;
			this.tabRegistration.Size = new System.Drawing.Size(580, 317);
			this.tabRegistration.TabIndex = 0;
			//tabpTalsaTo
			this.tabpTalsaTo.Controls.Add(this.Label7);
			this.tabpTalsaTo.Controls.Add(this.Label4);
			this.tabpTalsaTo.Controls.Add(this.Label8);
			this.tabpTalsaTo.Controls.Add(this.Label1);
			this.tabpTalsaTo.Controls.Add(this.Label2);
			this.tabpTalsaTo.Controls.Add(this.Label5);
			this.tabpTalsaTo.Controls.Add(this.Label6);
			this.tabpTalsaTo.Controls.Add(this.lblRegDoc);
			this.tabpTalsaTo.Controls.Add(this.Label3);
			this.tabpTalsaTo.Controls.Add(this.btnClipboard);
			this.tabpTalsaTo.Controls.Add(this.lblEmail);
			this.tabpTalsaTo.Controls.Add(this.txtSeed);
			this.tabpTalsaTo.Controls.Add(this.lblSeed);
			this.tabpTalsaTo.Location = new System.Drawing.Point(4, 22);
			this.tabpTalsaTo.Name = "tabpTalsaTo";
			this.tabpTalsaTo.Padding = new System.Windows.Forms.Padding(3);
			this.tabpTalsaTo.Size = new System.Drawing.Size(572, 291);
			this.tabpTalsaTo.TabIndex = 0;
			this.tabpTalsaTo.Text = "Register TalsaTo";
			this.tabpTalsaTo.UseVisualStyleBackColor = true;
			//Label7
			this.Label7.AutoSize = true;
			this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.Label7.Location = new System.Drawing.Point(46, 189);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(48, 13);
			this.Label7.TabIndex = 33;
			this.Label7.Text = "Step 4:";
			//Label4
			this.Label4.Location = new System.Drawing.Point(46, 248);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(519, 35);
			this.Label4.TabIndex = 37;
			this.Label4.Text = "Connect to the internet and click the Create Menu button below; the appropriate " + "menu items will be added to the Tools menu in QuoteWerks and your TalsaTo soft" + "ware will be ready to use!";
			//Label8
			this.Label8.AutoSize = true;
			this.Label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.Label8.Location = new System.Drawing.Point(46, 235);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(48, 13);
			this.Label8.TabIndex = 36;
			this.Label8.Text = "Step 5:";
			//Label1
			this.Label1.Location = new System.Drawing.Point(46, 200);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(519, 35);
			this.Label1.TabIndex = 35;
			this.Label1.Text = "We will validate the registration information and send you email notification th" + "at your details have been activated on the TalsaTo License Server (usually with" + "in 1 working day).";
			//Label2
			this.Label2.AutoSize = true;
			this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.Label2.Location = new System.Drawing.Point(46, 143);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(48, 13);
			this.Label2.TabIndex = 34;
			this.Label2.Text = "Step 3:";
			//Label5
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(46, 117);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(251, 13);
			this.Label5.TabIndex = 32;
			this.Label5.Text = "Complete the details on the online Registration form.";
			//Label6
			this.Label6.AutoSize = true;
			this.Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.Label6.Location = new System.Drawing.Point(46, 104);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(48, 13);
			this.Label6.TabIndex = 31;
			this.Label6.Text = "Step 2:";
			//lblRegDoc
			this.lblRegDoc.ActiveLinkColor = System.Drawing.Color.Purple;
			this.lblRegDoc.AutoSize = true;
			this.lblRegDoc.LinkArea = new System.Windows.Forms.LinkArea(66, 4);
			this.lblRegDoc.Location = new System.Drawing.Point(49, 78);
			this.lblRegDoc.Name = "lblRegDoc";
			this.lblRegDoc.Size = new System.Drawing.Size(363, 17);
			this.lblRegDoc.TabIndex = 30;
			this.lblRegDoc.TabStop = true;
			this.lblRegDoc.Text = "Connect to the internet and go to the TalsaTo Registration page here.";
			this.lblRegDoc.UseCompatibleTextRendering = true;
			//Label3
			this.Label3.AutoSize = true;
			this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.Label3.Location = new System.Drawing.Point(46, 65);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(48, 13);
			this.Label3.TabIndex = 29;
			this.Label3.Text = "Step 1:";
			//btnClipboard
			this.btnClipboard.Location = new System.Drawing.Point(352, 30);
			this.btnClipboard.Name = "btnClipboard";
			this.btnClipboard.Size = new System.Drawing.Size(119, 23);
			this.btnClipboard.TabIndex = 25;
			this.btnClipboard.Text = "&Copy to Clipboard";
			this.tip.SetToolTip(this.btnClipboard, "Copy the Registration Seed to the Windows clipboard");
			this.btnClipboard.UseVisualStyleBackColor = true;
			//lblEmail
			this.lblEmail.ActiveLinkColor = System.Drawing.Color.Purple;
			this.lblEmail.LinkArea = new System.Windows.Forms.LinkArea(143, 30);
			this.lblEmail.Location = new System.Drawing.Point(49, 156);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(516, 33);
			this.lblEmail.TabIndex = 24;
			this.lblEmail.TabStop = true;
			this.lblEmail.Text = "You will be emailed confirming that the registration process has been completed" + " successfully. If you experience any problems then please email support@vendor" + "-support.example.";
			this.lblEmail.UseCompatibleTextRendering = true;
			//txtSeed
			this.txtSeed.Location = new System.Drawing.Point(181, 33);
			this.txtSeed.Name = "txtSeed";
			this.txtSeed.ReadOnly = true;
			this.txtSeed.Size = new System.Drawing.Size(165, 20);
			this.txtSeed.TabIndex = 22;
			this.txtSeed.TabStop = false;
			//lblSeed
			this.lblSeed.AutoSize = true;
			this.lblSeed.Location = new System.Drawing.Point(46, 36);
			this.lblSeed.Name = "lblSeed";
			this.lblSeed.Size = new System.Drawing.Size(91, 13);
			this.lblSeed.TabIndex = 20;
			this.lblSeed.Text = "Registration Seed";
			//btnClose
			this.btnClose.Location = new System.Drawing.Point(486, 324);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(84, 25);
			this.btnClose.TabIndex = 32;
			this.btnClose.Text = "C&lose";
			this.tip.SetToolTip(this.btnClose, "Close the TalsaTo Registration utility");
			this.btnClose.UseVisualStyleBackColor = true;
			//btnCreateMenu
			this.btnCreateMenu.Enabled = false;
			this.btnCreateMenu.Location = new System.Drawing.Point(396, 324);
			this.btnCreateMenu.Name = "btnCreateMenu";
			this.btnCreateMenu.Size = new System.Drawing.Size(84, 25);
			this.btnCreateMenu.TabIndex = 31;
			this.btnCreateMenu.Text = "Create &Menu";
			this.tip.SetToolTip(this.btnCreateMenu, "Create QuoteWerks Tools menu items");
			this.btnCreateMenu.UseVisualStyleBackColor = true;
			//btnUpdateLic
			this.btnUpdateLic.Enabled = false;
			this.btnUpdateLic.Location = new System.Drawing.Point(292, 324);
			this.btnUpdateLic.Name = "btnUpdateLic";
			this.btnUpdateLic.Size = new System.Drawing.Size(98, 25);
			this.btnUpdateLic.TabIndex = 36;
			this.btnUpdateLic.Text = "&Get License Info";
			this.tip.SetToolTip(this.btnUpdateLic, "Refresh license information from the TalsaTo License Server");
			this.btnUpdateLic.UseVisualStyleBackColor = true;
			//btnReset
			this.btnReset.Enabled = false;
			this.btnReset.Location = new System.Drawing.Point(211, 324);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(75, 25);
			this.btnReset.TabIndex = 35;
			this.btnReset.Text = "&Reset";
			this.tip.SetToolTip(this.btnReset, "Clear existing TalsaTo License information – please use with caution as this w" + "ill stop TalsaTo software working on all users machines");
			this.btnReset.UseVisualStyleBackColor = true;
			//frmRegistration
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(582, 361);
			this.Controls.Add(this.btnUpdateLic);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnCreateMenu);
			this.Controls.Add(this.tabRegistration);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmRegistration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TalsaTo Registration utility v{0}.{1:0}.{2:0}";
			this.tabRegistration.ResumeLayout(false);
			this.tabpTalsaTo.ResumeLayout(false);
			this.tabpTalsaTo.PerformLayout();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Synchronized setters lock on the form instance, so two threads cannot swap the same
		/// control at once.
		/// </summary>
		internal virtual TabControl tabRegistration {
			get { return _tabRegistration; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tabRegistration = value; }
		}

		internal virtual TabPage tabpTalsaTo {
			get { return _tabpTalsaTo; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tabpTalsaTo = value; }
		}
		internal virtual Label Label1 {
			get { return _Label1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label1 = value; }
		}
		internal virtual Label Label2 {
			get { return _Label2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label2 = value; }
		}
		internal virtual Label Label7 {
			get { return _Label7; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label7 = value; }
		}
		internal virtual Label Label5 {
			get { return _Label5; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label5 = value; }
		}
		internal virtual Label Label6 {
			get { return _Label6; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label6 = value; }
		}
		internal virtual LinkLabel lblRegDoc {
			get { return _lblRegDoc; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				// Unhooks the handler from the old control before storing the new one, so
				// reassigning the property never leaves the handler attached to both controls or
				// attached twice.
				LinkLabelLinkClickedEventHandler value_LinkClicked = lblRegDoc_LinkClicked;
				if (_lblRegDoc != null) {
					_lblRegDoc.LinkClicked -= value_LinkClicked;
				}
				_lblRegDoc = value;
				if (_lblRegDoc != null) {
					_lblRegDoc.LinkClicked += value_LinkClicked;
				}
			}
		}
		internal virtual Label Label3 {
			get { return _Label3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label3 = value; }
		}
		internal virtual Button btnClipboard {
			get { return _btnClipboard; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnClipboard_Click;
				if (_btnClipboard != null) {
					_btnClipboard.Click -= value_Click;
				}
				_btnClipboard = value;
				if (_btnClipboard != null) {
					_btnClipboard.Click += value_Click;
				}
			}
		}
		internal virtual LinkLabel lblEmail {
			get { return _lblEmail; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				LinkLabelLinkClickedEventHandler value_LinkClicked = lblEmail_LinkClicked;
				if (_lblEmail != null) {
					_lblEmail.LinkClicked -= value_LinkClicked;
				}
				_lblEmail = value;
				if (_lblEmail != null) {
					_lblEmail.LinkClicked += value_LinkClicked;
				}
			}
		}
		internal virtual TextBox txtSeed {
			get { return _txtSeed; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _txtSeed = value; }
		}
		internal virtual Label lblSeed {
			get { return _lblSeed; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _lblSeed = value; }
		}
		internal virtual Button btnClose {
			get { return _btnClose; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnClose_Click;
				if (_btnClose != null) {
					_btnClose.Click -= value_Click;
				}
				_btnClose = value;
				if (_btnClose != null) {
					_btnClose.Click += value_Click;
				}
			}
		}
		internal virtual Button btnCreateMenu {
			get { return _btnCreateMenu; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnCreateMenu_Click;
				if (_btnCreateMenu != null) {
					_btnCreateMenu.Click -= value_Click;
				}
				_btnCreateMenu = value;
				if (_btnCreateMenu != null) {
					_btnCreateMenu.Click += value_Click;
				}
			}
		}
		internal virtual ToolTip tip {
			get { return _tip; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _tip = value; }
        }
		internal virtual Label Label4 {
			get { return _Label4; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label4 = value; }
		}
		internal virtual Label Label8 {
			get { return _Label8; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label8 = value; }
		}
		internal virtual Button btnReset {
			get { return _btnReset; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnReset_Click;
				if (_btnReset != null) {
					_btnReset.Click -= value_Click;
				}
				_btnReset = value;
				if (_btnReset != null) {
					_btnReset.Click += value_Click;
				}
			}
		}
		internal virtual Button btnUpdateLic {
			get { return _btnUpdateLic; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler value_Click = btnUpdateLic_Click;
				if (_btnUpdateLic != null) {
					_btnUpdateLic.Click -= value_Click;
				}
				_btnUpdateLic = value;
				if (_btnUpdateLic != null) {
					_btnUpdateLic.Click += value_Click;
				}
			}
		}
        
		/// <summary>
		/// Reads and writes the host licence; set in the Load handler and used later by every
		/// action button.
		/// </summary>
		private QWlicense QWlic;

		/// <summary>
		/// Created only when the host was running at load time; Reset is the only handler that uses
		/// it, and that button stays disabled otherwise.
		/// </summary>
		private License lic;
		private UserMessaging um;
		/// <summary>
		/// um is created before InitializeComponent so that any handler or error path can already
		/// show messages.
		/// </summary>
		public frmRegistration()
		{
			this.Load += frmRegistration_Load;
			um = new UserMessaging();
			InitializeComponent();
		}

		private void frmRegistration_Load(System.Object sender, System.EventArgs e)
		{
			// The splash stays visible while the licence is read and is closed in finally whether
			// loading succeeds or fails.
			Splash Spl = null;
			try {
				Spl = new Splash();
				Spl.Show();
				Spl.Update();
				// The designer caption holds format placeholders, so version 2.3.15 gives "TalsaTo
				// Registration utility v2.3.15". This must run once, before anything else changes
				// Text.
				Text = string.Format(Text, MyProject.Application.Info.Version.Major, MyProject.Application.Info.Version.Minor, MyProject.Application.Info.Version.Build);
				// If the host is not running, the seed box stays empty, lic stays null and Create
				// Menu, Reset and Get License Info stay disabled, leaving only Copy and Close
				// usable.
				QWlic = new QWlicense();
				if (QWlic.IsRunning) {
					txtSeed.Text = QWlic.getLicenseKey();
					btnCreateMenu.Enabled = true;
					btnReset.Enabled = true;
					btnUpdateLic.Enabled = true;
					string arg0 = QWlic.getInstallPath();
					// License takes the path by ref, so a local copy is passed rather than the
					// call result.
					lic = new License(ref arg0);
				}
			} catch (Exception ex) {
                // SetProjectError and ClearProjectError keep the Visual Basic Err object in step
                // with the caught exception, a pattern repeated in every handler.
                ProjectData.SetProjectError(ex);
				Exception e2err = ex;
				string arg0 = "An error occurred starting the " + MyProject.Application.Info.ProductName + " utility.\r\n\r\n" + e2err.Message;
				um.FatalErrorMessage(ref arg0);
                ProjectData.ClearProjectError();
			} finally {
				Spl.Close();
			}
		}

		private void lblEmail_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try {
				lblEmail.LinkVisited = true;
				// Process.Start hands the mailto URI to the shell, which opens the default mail
				// client with the subject already filled in.
				Process.Start("mailto:support@vendor-support.example?subject=TalsaTo-Cyralia%20Registration");
			} catch (Exception ex) {
                ProjectData.SetProjectError(ex);
				Exception e2err = ex;
				string arg0 = "Starting your email failed.\r\n\r\n" + e2err.Message;
				um.ErrorMessage(ref arg0);
                ProjectData.ClearProjectError();
			}
		}

		private void btnClipboard_Click(System.Object sender, System.EventArgs e)
		{
			try {
				// Clipboard.SetText throws on an empty string, so an empty seed (host not running)
				// or a busy clipboard ends in the catch below, which shows no message.
				Clipboard.SetText(txtSeed.Text);
			} catch (Exception ex) {
                ProjectData.SetProjectError(ex);
				Exception e2err = ex;
                ProjectData.ClearProjectError();
			}
		}

		private void btnCreateMenu_Click(System.Object sender, System.EventArgs e)
		{
			// WriteQWToolsMenu reports its own errors, so only success needs a message here.
			if (WriteQWToolsMenu()) {
				string arg0 = "TalsaTo menu options successfully added!\r\nNext time users start QuoteWerks, the new TalsaTo menu options will appear on the Tools menu.\r\n\r\n";
				um.InformationMessage(ref arg0);
			}
		}

        /// <summary>
        /// Rewrites the host menu file so it keeps all foreign entries and ends with exactly one
        /// fresh copy of the add-on's six Tools entries. The new content goes to a .new file first
        /// and is then swapped in, so the original is only replaced after the whole file is
        /// written. Returns true only after the swap. It returns false silently when the install
        /// path is empty or the file is missing, and returns false after an error message when any
        /// file step throws.
        /// </summary>
        private bool WriteQWToolsMenu()
        {
            string QWConfigMenu = null;
            bool WriteQWToolsMenu = false;

            int cnt;
            try
            {
                WriteQWToolsMenu = false;
                string arg0 = QWlic.getInstallPath();
                // The backslash is appended before the path is checked, so the message in the
                // catch still shows a usable file name.
                QWConfigMenu = arg0 + @"\menuopts.add";
                if (Operators.CompareString(arg0, "", false) != 0 && File.Exists(QWConfigMenu))
                {
                    cnt = 0;

                    // read the configureQWMenu and save the contents to the array, such that we can recreate the configureQWMenu file.
                    // ignore the existing CIT related menuitems
                    string[] configureQWMenu = null;

                    string currLine;
                    using (StreamReader configureQWMenuStreamReader = new StreamReader(QWConfigMenu))
                    {
                        do
                        {
                            currLine = configureQWMenuStreamReader.ReadLine();
                            // Keeps every non-empty line except those starting,
                            // case-insensitively, with one of the six names written below, so
                            // running this again replaces old entries instead of duplicating them.
                            // Strings.Left returns the whole string when it is shorter than the
                            // count. The final null from ReadLine fails the IsNullOrEmpty test and
                            // is not stored.
                            if ((!string.IsNullOrEmpty(currLine)) & (!(string.Compare(Strings.Left(currLine, 23), "Create Document in Sage", true) == 0)) & (!(string.Compare(Strings.Left(currLine, 25), "Create Product(s) in Sage", true) == 0)) & (!(string.Compare(Strings.Left(currLine, 26), "Create Customer(s) in Sage", true) == 0)) & (!(string.Compare(Strings.Left(currLine, 26), "Create Supplier(s) in Sage", true) == 0)) & (!(string.Compare(Strings.Left(currLine, 20), "TalsaTo Offline Help", true) == 0)) & (!(string.Compare(Strings.Left(currLine, 19), "TalsaTo Online Help", true) == 0)))
                            {
                                // Grows the array by one for every kept line, preserving earlier
                                // items, so cnt always equals the array length.
                                configureQWMenu = (string[])Utils.CopyArray((Array)configureQWMenu, new string[cnt + 1]);
                                configureQWMenu[cnt] = currLine; cnt = checked(cnt + 1);
                            }
                        } while (currLine != null);
                        configureQWMenuStreamReader.Close();
                    }

                    // add the default '[Menu]' entry if no entry exists
                    if (cnt == 0)
                    {
                        // With nothing kept, an empty or fully filtered file restarts as a lone
                        // [Menu] header, so the array is never empty when written.
                        configureQWMenu = (string[])Utils.CopyArray((Array)configureQWMenu, new string[cnt + 1]);
                        configureQWMenu[cnt] = "[Menu]"; cnt = (cnt + 1);
                    }

                    // remove trailing separators from the existing configureQWMenu
                    for (int i = checked(cnt - 1); i >= 1; i = (i + -1))
                    {
                        // Walks back from the last line and stops at the first line that is
                        // neither empty nor a "-=" separator. Index 0 is never examined, so the
                        // first line, normally the header, always survives.
                        if (!(string.IsNullOrEmpty(configureQWMenu[i]) | string.Compare(configureQWMenu[i], "-=", false) == 0))
                        {
                            break;
                        }
                        // Shrinks the array to length i, dropping the trailing separator at index
                        // i. For example, kept lines [Menu], Foo=x, -= give cnt 3; i=2 is "-=" so
                        // cnt becomes 2, and i=1 is Foo=x so the loop stops.
                        configureQWMenu = (string[])Utils.CopyArray((Array)configureQWMenu, new string[checked(i - 1 + 1)]);
                        cnt = (cnt - 1);
                    }

                    // overwrite the configureQWMenu
                    using (StreamWriter configureQWMenuStreamWriter = File.CreateText(QWConfigMenu + ".new"))
                    {
                        // Writes the kept lines in order. A "-=" separator is then added unless
                        // the last kept line is the [Menu] header; in the example above Foo=x is
                        // last, so one separator goes before the new entries.
                        int k = cnt - 1;
                        for (int l = 0; l <= k; l += 1)
                            configureQWMenuStreamWriter.WriteLine(configureQWMenu[l]);

                        // add a separator at the end if not exists
                        if (checked(!(string.Compare(configureQWMenu[cnt - 1], "-=", false) == 0) & !(string.Compare(configureQWMenu[cnt - 1], "[Menu]", false) == 0)))
                            configureQWMenuStreamWriter.WriteLine("-=");

                        // Each entry is name=command. The executables are taken from this
                        // utility's own directory, and every name matches one of the prefixes
                        // filtered out while reading.
                        configureQWMenuStreamWriter.WriteLine("Create Document in Sage=" + My.MyProject.Application.Info.DirectoryPath + @"\TalsaTo.exe &DH_DocNo");
                        configureQWMenuStreamWriter.WriteLine("Create Product(s) in Sage=" + My.MyProject.Application.Info.DirectoryPath + @"\CITProdWiz.exe &DH_DocNo");
                        configureQWMenuStreamWriter.WriteLine("Create Customer(s) in Sage=" + My.MyProject.Application.Info.DirectoryPath + @"\CITCustWiz.exe &DH_DocNo");
                        configureQWMenuStreamWriter.WriteLine("Create Supplier(s) in Sage=" + My.MyProject.Application.Info.DirectoryPath + @"\CITSuppWiz.exe &DH_DocNo");
                        configureQWMenuStreamWriter.WriteLine("TalsaTo Offline Help=" + My.MyProject.Application.Info.DirectoryPath + @"\Documentation\");
                        configureQWMenuStreamWriter.WriteLine("TalsaTo Online Help=http://www.vendor-web.example/support/");
                        configureQWMenuStreamWriter.Flush();
                        configureQWMenuStreamWriter.Close();
                    }

                    // overwrite the existing configureQWMenu file with the new one
                    if (File.Exists(QWConfigMenu + ".old"))
                        File.Delete(QWConfigMenu + ".old");
                    // The previous .old backup was deleted just above, because File.Move fails
                    // when the target exists. The current file becomes the new backup, then the
                    // .new file takes its name.
                    File.Move(QWConfigMenu, QWConfigMenu + ".old");
                    // If this second move throws, the original survives only as .old, and the
                    // catch reports the error.
                    File.Move(QWConfigMenu + ".new", QWConfigMenu);
                    WriteQWToolsMenu = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e2err = ex;
                string arg0 = "An error occurred reading from or writing to the QuoteWerks menu file '" + QWConfigMenu + "'.\r\nPlease check that this file exists and that it is not in use and try again.\r\n\r\n" + e2err.Message;
                um.ErrorMessage(ref arg0);
                ProjectData.ClearProjectError();
            }
            // Stays false unless every step up to the swap succeeded.
            return WriteQWToolsMenu;
        }

        private void btnClose_Click(System.Object sender, System.EventArgs e)
		{
			// Closing the main form ends the utility, so no licence state has to be saved here.
			Close();
		}

		private void lblRegDoc_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try {
				lblRegDoc.LinkVisited = true;
				// The browser is opened through the shell. The message after it is shown even when
				// the call succeeds, because a blocked page raises no exception.
				Process.Start("http://www.vendor-web.example/registration/register.aspx?p=CITCYRALIA");
				string arg0 = "If your download does not open within the next few seconds then a pop-up blocker or firewall may be stopping it.\r\nPlease go to http://www.vendor-web.example/ and click Register to complete the online registration form.";
				um.InformationMessage(ref arg0);
			} catch (Exception ex) {
                ProjectData.SetProjectError(ex);
				Exception e2err = ex;
				string arg0 = "Starting your internet browser failed.\r\n\r\nPlease download the registration form from http://www.vendor-docs.example/support/TalsaTo%20Registration%20Information.doc";
				um.ErrorMessage(ref arg0);
                ProjectData.ClearProjectError();
			}
		}

		private void btnReset_Click(System.Object sender, System.EventArgs e)
		{
			try {
				// && short-circuits, so the info file is recopied only after the delete returns
				// true; a false from either call shows no message at all.
				if (lic.deleteRegInfoFile() && lic.copyRegInfoFile()) {
					string arg0 = MyProject.Application.Info.ProductName + " license details successfully reset!\r\n\r\nPlease now click the Get License Info button to refresh the license information from the TalsaTo License Server.";
					um.InformationMessage(ref arg0);
				}
			} catch (Exception ex) {
                ProjectData.SetProjectError(ex);
				Exception e2err = ex;
				string arg0 = "Reseting the license information failed.\r\n\r\n" + e2err.Message;
				um.FatalErrorMessage(ref arg0);
                ProjectData.ClearProjectError();
			}
		}

		private void btnUpdateLic_Click(System.Object sender, System.EventArgs e)
		{
			hit.Shared.Registration.Control cc;
			try {
				string PackageName = "CYRALIA";
				bool ThinClientOption = false;
				// Every value is read fresh from the host rather than from load-time state, and
				// each is passed by ref to the Control constructor.
				string LicenseKey = QWlic.getLicenseKey();
				string CurrentUser = QWlic.getLoggedUser();
				int QWUserCount = QWlic.getQWUserCount();
				string InstallPath = QWlic.getInstallPath();

				// The result of getLicenseInfo is only read in the else-if branch below, after the
				// Ctrl+Shift check.
				cc = new hit.Shared.Registration.Control(ref PackageName, ref ThinClientOption, ref LicenseKey, ref CurrentUser, ref QWUserCount, ref InstallPath);

				// Holding Ctrl and Shift while clicking skips the licence server and only shows
				// the key. InstallPath is reused from here on to carry the message text.
				if (MyProject.Computer.Keyboard.CtrlKeyDown & MyProject.Computer.Keyboard.ShiftKeyDown) {
					// user has the Ctrl and SHift keys down - display the regkey
					InstallPath = "The primary License Key for this instance of QuoteWerks is '" + QWlic.getLicenseKey() + "'.\r\n\r\nWould you like to copy this information to Windows to clipboard?";
					// The key is copied only when the user answers Yes.
					if (um.YesNoMessage(ref InstallPath) == MsgBoxResult.Yes) {
						Clipboard.SetText(QWlic.getLicenseKey());
					}
				} else if (cc.getLicenseInfo() < 10) {
					// Reached when getLicenseInfo returns a value below 10; any result from 10
					// upward takes the failure branch below.
					InstallPath = "TalsaTo was registered successfully!\r\n\r\nClick the Create Menu button to add the TalsaTo menu items to the QuoteWerks Tools menu or the Close button to end.";
					um.InformationMessage(ref InstallPath);
				} else {
					InstallPath = "TalsaTo failed to register correctly.\r\n\r\nPlease contact your software reseller or see the TalsaTo Knowledgebase at http://www.vendor-web.example/support/ for help on how to correct this problem.";
					um.ErrorMessage(ref InstallPath);
				}
			} catch (Exception ex) {
                ProjectData.SetProjectError(ex);
				Exception e2err = ex;
				string arg0 = "Updating the license information failed.\r\n\r\n" + e2err.Message;
				// Any exception from the QWlicense readers, the Control constructor or
				// getLicenseInfo ends here and is shown with its message.
				um.FatalErrorMessage(ref arg0);
                ProjectData.ClearProjectError();
			}
		}
	}
}
