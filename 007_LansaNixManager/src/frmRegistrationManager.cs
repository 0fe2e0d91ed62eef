/*
 * Windows Forms dialog that moves users between an unregistered list and a registered list,
 * keeping a local license database and, unless Ctrl and Shift are held, a registration web service
 * in step. On load it builds the registration objects from the QWlicense helper. It fills the
 * registered list from the local database, then fills the other list with back-end users whose
 * names are not already in it. The arrow buttons check the license count, call the web service
 * first and then the local License store, and only then move the selected entry across. Selection
 * handlers enable only the arrow that points away from the list being clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LansaNix_Manager
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmRegistrationManager : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for designer components such as the tooltip; Dispose releases it when the form
        /// is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public frmRegistrationManager()
        {
            // Load is hooked before InitializeComponent, so RegistrationManager_Load runs only
            // once the controls exist and the form is first shown.
            Load += RegistrationManager_Load;
            // The web service proxy and the messaging helper are created here, before any handler
            // can run, so the click handlers can use them without null checks.
            ws = new RegistrationWebService.Service1();
            um = new hit.Shared.Response.UserMessaging();
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure base.Dispose runs even if disposing the component
            // container throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegistrationManager));
            tabRegistrationManager = new System.Windows.Forms.TabControl();
            tabpRegistrationManager = new System.Windows.Forms.TabPage();
            Label2 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            btnLeft = new System.Windows.Forms.Button();
            btnRight = new System.Windows.Forms.Button();
            lstQWUsers = new System.Windows.Forms.ListBox();
            lstUsers = new System.Windows.Forms.ListBox();
            btnClose = new System.Windows.Forms.Button();
            tip = new System.Windows.Forms.ToolTip(components);
            tabRegistrationManager.SuspendLayout();
            tabpRegistrationManager.SuspendLayout();
            SuspendLayout();
            // 
            // tabRegistrationManager
            // 
            tabRegistrationManager.Controls.Add(tabpRegistrationManager);
            tabRegistrationManager.Location = new System.Drawing.Point(3, 3);
            tabRegistrationManager.Name = "tabRegistrationManager";
            tabRegistrationManager.SelectedIndex = 0;
            tabRegistrationManager.Size = new System.Drawing.Size(496, 302);
            tabRegistrationManager.TabIndex = 0;
            // 
            // tabpRegistrationManager
            // 
            tabpRegistrationManager.Controls.Add(Label2);
            tabpRegistrationManager.Controls.Add(Label1);
            tabpRegistrationManager.Controls.Add(btnLeft);
            tabpRegistrationManager.Controls.Add(btnRight);
            tabpRegistrationManager.Controls.Add(lstQWUsers);
            tabpRegistrationManager.Controls.Add(lstUsers);
            tabpRegistrationManager.Location = new System.Drawing.Point(4, 22);
            tabpRegistrationManager.Name = "tabpRegistrationManager";
            tabpRegistrationManager.Padding = new System.Windows.Forms.Padding(3);
            tabpRegistrationManager.Size = new System.Drawing.Size(488, 276);
            tabpRegistrationManager.TabIndex = 1;
            tabpRegistrationManager.Text = "Register TalsaTo Users";
            tabpRegistrationManager.UseVisualStyleBackColor = true;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label2.Location = new System.Drawing.Point(283, 25);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(104, 13);
            Label2.TabIndex = 18;
            Label2.Text = "Registered Users";
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label1.Location = new System.Drawing.Point(21, 25);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(113, 13);
            Label1.TabIndex = 17;
            Label1.Text = "QuoteWerks Users";
            // 
            // btnLeft
            // 
            btnLeft.Enabled = false;
            btnLeft.Location = new System.Drawing.Point(228, 139);
            btnLeft.Name = "btnLeft";
            btnLeft.Size = new System.Drawing.Size(29, 23);
            btnLeft.TabIndex = 16;
            btnLeft.Text = "<";
            btnLeft.UseVisualStyleBackColor = true;
            // 
            // btnRight
            //
            btnRight.Enabled = false;
            btnRight.Location = new System.Drawing.Point(228, 111);
            btnRight.Name = "btnRight";
            btnRight.Size = new System.Drawing.Size(29, 23);
            btnRight.TabIndex = 15;
            btnRight.Text = ">";
            btnRight.UseVisualStyleBackColor = true;
            // 
            // lstQWUsers
            // 
            lstQWUsers.FormattingEnabled = true;
            lstQWUsers.Location = new System.Drawing.Point(24, 51);
            lstQWUsers.Name = "lstQWUsers";
            lstQWUsers.Size = new System.Drawing.Size(174, 186);
            lstQWUsers.TabIndex = 14;
            tip.SetToolTip(lstQWUsers, "List of QuoteWerks users that have not been registered");
            // 
            // lstUsers
            // 
            lstUsers.FormattingEnabled = true;
            lstUsers.Location = new System.Drawing.Point(286, 51);
            lstUsers.Name = "lstUsers";
            lstUsers.Size = new System.Drawing.Size(175, 186);
            lstUsers.TabIndex = 13;
            tip.SetToolTip(lstUsers, "List of registered users");
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(404, 311);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(84, 25);
            btnClose.TabIndex = 33;
            btnClose.Text = "&Close";
            tip.SetToolTip(btnClose, "Close the TalsaTo Registration Manager utility");
            btnClose.UseVisualStyleBackColor = true;
            //  
            // frmRegistrationManager
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 349);
            Controls.Add(btnClose);
            Controls.Add(tabRegistrationManager);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmRegistrationManager";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "TalsaTo Registration Manager utility v{0}.{1:0}.{2:0}";
            tabRegistrationManager.ResumeLayout(false);
            tabpRegistrationManager.ResumeLayout(false);
            tabpRegistrationManager.PerformLayout();
            ResumeLayout(false);

        }
        /// <summary>
        /// Designer-style property over a private backing field; the setter is synchronized and
        /// does nothing but store the control.
        /// </summary>
        internal virtual System.Windows.Forms.TabControl tabRegistrationManager
        {
            get { return _tabRegistrationManager; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _tabRegistrationManager = value; }
        }

        [AccessedThroughProperty("tabRegistrationManager")]
        private System.Windows.Forms.TabControl _tabRegistrationManager;
        internal virtual System.Windows.Forms.TabPage tabpRegistrationManager
        {
            get { return _tabpRegistrationManager; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _tabpRegistrationManager = value; }
        }

        [AccessedThroughProperty("tabpRegistrationManager")]
        private System.Windows.Forms.TabPage _tabpRegistrationManager;
        internal virtual System.Windows.Forms.Label Label2
        {
            get { return _Label2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label2 = value; }
        }

        [AccessedThroughProperty("Label2")]
        private System.Windows.Forms.Label _Label2;
        internal virtual System.Windows.Forms.Label Label1
        {
            get { return _Label1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
        }

        [AccessedThroughProperty("Label1")]
        private System.Windows.Forms.Label _Label1;
        /// <summary>
        /// Assigning the button detaches btnLeft_Click from the previous instance and attaches it
        /// to the new one, so a control swapped at runtime never fires the handler twice or keeps a
        /// stale subscription.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnLeft
        {
            get { return _btnLeft; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnLeft_Click;
                if (_btnLeft != null)
                {
                    _btnLeft.Click -= eventHandler;
                }

                _btnLeft = value;
                if (_btnLeft != null)
                {
                    _btnLeft.Click += eventHandler;
                }
            }
        }

        [AccessedThroughProperty("btnLeft")]
        private System.Windows.Forms.Button _btnLeft;
        /// <summary>
        /// Same rewiring pattern as btnLeft: Click on the current button is always routed to
        /// btnRight_Click.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnRight
        {
            get { return _btnRight; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnRight_Click;
                if (_btnRight != null)
                {
                    _btnRight.Click -= eventHandler;
                }

                _btnRight = value;
                if (_btnRight != null)
                {
                    _btnRight.Click += eventHandler;
                }
            }
        }

        [AccessedThroughProperty("btnRight")]
        private System.Windows.Forms.Button _btnRight;
        /// <summary>
        /// Selecting in this list runs lstQWUsers_SelectedIndexChanged, which arms only the
        /// register (right) arrow.
        /// </summary>
        internal virtual System.Windows.Forms.ListBox lstQWUsers
        {
            get { return _lstQWUsers; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = lstQWUsers_SelectedIndexChanged;
                if (_lstQWUsers != null)
                {
                    _lstQWUsers.SelectedIndexChanged -= eventHandler;
                }

                _lstQWUsers = value;
                if (_lstQWUsers != null)
                {
                    _lstQWUsers.SelectedIndexChanged += eventHandler;
                }
            }
        }

        [AccessedThroughProperty("lstQWUsers")]
        private System.Windows.Forms.ListBox _lstQWUsers;
        /// <summary>
        /// Selecting in this list runs lstUsers_SelectedIndexChanged, which arms only the remove
        /// (left) arrow.
        /// </summary>
        internal virtual System.Windows.Forms.ListBox lstUsers
        {
            get { return _lstUsers; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = lstUsers_SelectedIndexChanged;
                if (_lstUsers != null)
                {
                    _lstUsers.SelectedIndexChanged -= eventHandler;
                }

                _lstUsers = value;
                if (_lstUsers != null)
                {
                    _lstUsers.SelectedIndexChanged += eventHandler;
                }
            }
        }

        [AccessedThroughProperty("lstUsers")]
        private System.Windows.Forms.ListBox _lstUsers;
        /// <summary>
        /// Wires btnClose_Click so the Close button closes the form.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnClose
        {
            get { return _btnClose; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnClose_Click;
                if (_btnClose != null)
                {
                    _btnClose.Click -= eventHandler;
                }

                _btnClose = value;
                if (_btnClose != null)
                {
                    _btnClose.Click += eventHandler;
                }
            }
        }

        [AccessedThroughProperty("btnClose")]
        private System.Windows.Forms.Button _btnClose;
        internal virtual System.Windows.Forms.ToolTip tip
        {
            get { return _tip; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _tip = value; }
        }

        [AccessedThroughProperty("tip")]
        private System.Windows.Forms.ToolTip _tip;
        /// <summary>
        /// Registration control built in the Load handler; its ProductName is the key used for
        /// every query, web call and license count.
        /// </summary>
        private hit.Shared.Registration.Control reg;
        /// <summary>
        /// License helper that supplies the license key, logged user, user count, install path and
        /// the late-bound back-end API.
        /// </summary>
        private hit.Shared.Registration.QWlicense QWlic;
        /// <summary>
        /// Local license store opened from the install path; it reports whether the database exists
        /// and reads and writes licensed users.
        /// </summary>
        private hit.Shared.Registration.License lic;
        /// <summary>
        /// Web service proxy called before each online add or remove; offline (Ctrl+Shift) actions
        /// skip it.
        /// </summary>
        private RegistrationWebService.Service1 ws;
        /// <summary>
        /// Shows the error, information and yes/no dialogs used throughout the form.
        /// </summary>
        private hit.Shared.Response.UserMessaging um;
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void RegistrationManager_Load(object sender, EventArgs e)
        {
            try
            {
                {
                    // A splash form is shown and repainted at once, because the loading work below
                    // runs on the UI thread and would otherwise block its first paint.
                    var withBlock = new Splash();
                    withBlock.Show();
                    withBlock.Update();
                    QWlic = new hit.Shared.Registration.QWlicense();
                    string productName = "CYRALIA";
                    bool flag = false;
                    string licenseKey = QWlic.getLicenseKey();
                    string loggedUser = QWlic.getLoggedUser();
                    int userCount = QWlic.getQWUserCount();
                    string str = QWlic.getInstallPath();
                    // The arguments are passed by reference, so the constructor may change any of
                    // them; productName and flag are locals only because ref needs a variable.
                    reg = new hit.Shared.Registration.Control(ref productName, ref flag, ref licenseKey, ref loggedUser, ref userCount, ref str);
                    // The install path is read again rather than reusing str, since the ref call
                    // above may have changed str.
                    str = QWlic.getInstallPath();
                    lic = new hit.Shared.Registration.License(ref str);
                    // The designer title holds the placeholders {0}.{1:0}.{2:0}; version 2.3.15
                    // yields "TalsaTo Registration Manager utility v2.3.15".
                    Text = string.Format(Text, LansaNix_Manager.My.MyProject.Application.Info.Version.Major, LansaNix_Manager.My.MyProject.Application.Info.Version.Minor, LansaNix_Manager.My.MyProject.Application.Info.Version.Build);
                    // When the license database is missing, the form reports an error and closes
                    // instead of showing empty lists.
                    if (lic.getDBExists())
                    {
                        try
                        {
                            // Opens the reginfo.lic file in the install folder through the Jet OLE
                            // DB provider, as an Access database.
                            var qwConn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + QWlic.getInstallPath() + "\\reginfo.lic';User ID=;Jet OLEDB:Database Password=<license-db-password>;Persist Security Info=True");
                            string strQuery = "SELECT UserID FROM tblUserInfo WHERE RegistrationKey=? ORDER BY UserID";
                            qwConn.Open();
                            var cmd = new System.Data.OleDb.OleDbCommand(strQuery, qwConn);
                            // OLE DB binds parameters by position to the ? placeholder, so the
                            // name given here does not matter; a null ProductName is sent as
                            // DBNull.
                            cmd.Parameters.AddWithValue("@RegistrationKey", (object)reg.ProductName ?? DBNull.Value);
                            var da = new System.Data.OleDb.OleDbDataAdapter(cmd);
                            var ds = new System.Data.DataSet();
                            da.Fill(ds, "tblUsers");
                            int rdrUsers = ds.Tables[0].Rows.Count;
                            // With zero rows this is -1 and the loop body never runs; checked only
                            // guards the subtraction.
                            var loopTo = checked(rdrUsers - 1);
                            for (int i = 0, loopTo1 = loopTo; i <= loopTo1; i++)
                            {
                                var row = ds.Tables[0].Rows[i];
                                string userId = Conversions.ToString(row["UserID"]);
                                // userId is passed by reference, so the value written back into
                                // the row on the next line is whatever the call left in it; the
                                // list shows the returned identifier, not the raw UserID.
                                string identifier = lic.GetEncryptedIdentifier(ref userId);
                                row["UserID"] = userId;
                                lstUsers.Items.Add(identifier);
                            }

                            {
                                // The back-end API is reached by late binding, so member names
                                // such as Item, Security, Users and UserName are resolved only at
                                // runtime and a wrong name throws into the catch below.
                                object withBlock1 = QWlic.BackEndApi;
                                object withBlock2 = NewLateBinding.LateGet(withBlock1, null, "Item", new object[] { 1 }, null, null, null);
                                object users = NewLateBinding.LateGet(NewLateBinding.LateGet(withBlock2, null, "Security", new object[0], null, null, null), null, "Users", new object[0], null, null, null);
                                int loopTo2 = Conversions.ToInteger(NewLateBinding.LateGet(users, null, "Count", new object[0], null, null, null));
                                // The users collection is walked from index 1 through Count
                                // inclusive; a Count of 0 adds nothing.
                                for (int i = 1, loopTo3 = loopTo2; i <= loopTo3; i++)
                                {
                                    object withBlock3 = NewLateBinding.LateGet(users, null, "Item", new object[] { i }, null, null, null);
                                    object userName = NewLateBinding.LateGet(withBlock3, null, "UserName", new object[0], null, null, null);
                                    // Add user to the lstQWUser list if they haven't already been registered
                                    if (!this.UserInListBox(Conversions.ToString(userName)))
                                        lstQWUsers.Items.Add(userName);
                                }
                            }

                            // The connection is closed and disposed only after both lists are
                            // filled.
                            qwConn.Close();
                            qwConn.Dispose();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in querying or filling the lists is shown and the form
                            // closes; the splash is still closed further down because this
                            // exception is handled here.
                            string argmessage = "Error occurred while retrieving user data from the License Database.\r\n\r\n" + ex.Message;
                            um.ErrorMessage(ref argmessage);
                            Close();
                        }
                    }
                    else
                    {
                        string argmessage1 = "Error occurred connecting to the License Database.\r\n\r\n" + "Please run the " + LansaNix_Manager.My.MyProject.Application.Info.ProductName + " Registration utility.";
                        um.ErrorMessage(ref argmessage1);
                        Close();
                    }

                    // The splash is closed after both the success and the handled-error paths of
                    // the database block.
                    withBlock.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors raised outside the database block, such as building the registration
                // objects, end up here as a fatal message followed by Close.
                string argmessage = "An error occurred starting the " + LansaNix_Manager.My.MyProject.Application.Info.ProductName + " utility.\r\n\r\n" + ex.Message;
                um.FatalErrorMessage(ref argmessage);
                Close();
            }
        }

        /// <summary>
        /// Linear, case-sensitive scan of the registered list. It keeps going after a match and
        /// returns true if any entry equals the name; an empty list gives a loop bound of -1 and
        /// returns false.
        /// </summary>
        private bool UserInListBox(string username)
        {
            bool tmp = false;
            var loopTo = checked(lstUsers.Items.Count - 1);
            for (int i = 0; i <= loopTo; i++)
            {
                // The items compared are the identifiers added during load, so a name matches only
                // if it equals such an identifier under binary comparison.
                if (Operators.ConditionalCompareObjectEqual(lstUsers.Items[i], username, false))
                {
                    tmp = true;
                }
            }

            return tmp;
        }

        /// <summary>
        /// Used as an exception filter: it records the exception in the Visual Basic Err object and
        /// always returns true, so the filter outcome depends only on the Err().Number test that
        /// follows it.
        /// </summary>
        private static bool SetProjectError(Exception exception)
        {
            ProjectData.SetProjectError(exception);
            return true;
        }

        // Add user to regsitered users
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void btnRight_Click(object sender, EventArgs e)
        {
            // Under Visual Basic comparison a null selection equals the empty string, so nothing
            // happens when no unregistered user is selected.
            if (Operators.ConditionalCompareObjectNotEqual(lstQWUsers.SelectedItem, "", false))
            {
                // Hold down the shift and ctrl keys while clicking the right register button
                // to allow a user to be registered without a internet connection
                if ((LansaNix_Manager.My.MyProject.Computer.Keyboard.CtrlKeyDown & LansaNix_Manager.My.MyProject.Computer.Keyboard.ShiftKeyDown))
                {
                    try
                    {
                        // A user is added only while purchased licenses exceed used ones: with 5
                        // licenses and 4 used the add goes ahead, with 5 used the information
                        // message is shown.
                        if (lic.getLicenseCount(QWlic.getLicenseKey(), reg.ProductName) > lic.getUsedLicenseCount(reg.ProductName))
                        {
                            // The offline path writes the user to the local license store only;
                            // the web service is not told.
                            lic.WriteLicensedUser(Conversions.ToString(lstQWUsers.SelectedItem), reg.ProductName);

                            lstUsers.Items.Add(lstQWUsers.SelectedItem);
                            lstQWUsers.Items.Remove(lstQWUsers.SelectedItem);
                            // After the move no item stays selected in either list, so both arrows
                            // are disabled until the user clicks a list again.
                            btnLeft.Enabled = false;
                            btnRight.Enabled = false;
                        }
                        else
                        {
                            string argmessage = "No more licenses are available.\r\n\r\nPlease contact your software reseller to purchase additional licenses or remove users from the user list.";
                            um.InformationMessage(ref argmessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        var exn = ex;
                        {
                            string argmessage1 = exn.Message;
                            um.FatalErrorMessage(ref argmessage1);
                        }
                    }
                }
                else
                {
                    try
                    {
                        if (lic.getLicenseCount(QWlic.getLicenseKey(), reg.ProductName) > lic.getUsedLicenseCount(reg.ProductName))
                        {
                            // The web service is called before the local write; if it throws, the
                            // local store and both lists stay unchanged and one of the catches
                            // below reports the failure.
                            ws.addUser2(QWlic.getLicenseKey(), Conversions.ToString(lstQWUsers.SelectedItem), reg.ProductName);

                            lic.WriteLicensedUser(Conversions.ToString(lstQWUsers.SelectedItem), reg.ProductName);

                            lstUsers.Items.Add(lstQWUsers.SelectedItem);
                            lstQWUsers.Items.Remove(lstQWUsers.SelectedItem);
                            btnLeft.Enabled = false;
                            btnRight.Enabled = false;
                        }
                        else
                        {
                            string argmessage2 = "No more licenses are available.\r\n\r\nPlease contact your software reseller to purchase additional licenses or remove users from the user list.";
                            um.InformationMessage(ref argmessage2);
                        }
                    }
                    catch (Exception exn) when (SetProjectError(exn) && Information.Err().Number == 5)
                    {
                        string argmessage4 = LansaNix_Manager.My.MyProject.Application.Info.ProductName + " failed to connect to the Internet. An Internet connection is required for " + LansaNix_Manager.My.MyProject.Application.Info.ProductName + " to  modify the list of registered users.\r\n\r\nPlease check your internet connection or firewall and try again.";
                        um.FatalErrorMessage(ref argmessage4);
                        ProjectData.ClearProjectError();
                    }
                    catch (Exception ex)
                    {
                        var exn = ex;
                        {
                            string argmessage5 = LansaNix_Manager.My.MyProject.Application.Info.ProductName + " failed to connect to the Internet.\r\n\r\n" + exn.Message;
                            um.FatalErrorMessage(ref argmessage5);
                        }
                    }
                }
            }
        }

        // Remove user from registered users
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void btnLeft_Click(object sender, EventArgs e)
        {
            // As with registering, a null selection compares equal to "" under Visual Basic rules,
            // so nothing happens without a selected registered user.
            if (Operators.ConditionalCompareObjectNotEqual(lstUsers.SelectedItem, "", false))
            {
                // Hold down the shift and ctrl keys while clicking the left button
                // to allow a user to be removed without a internet connection
                if ((LansaNix_Manager.My.MyProject.Computer.Keyboard.CtrlKeyDown & LansaNix_Manager.My.MyProject.Computer.Keyboard.ShiftKeyDown))
                {
                    // The prompt is built with object concatenation because SelectedItem is typed
                    // as object; answering No leaves everything unchanged.
                    string argmessage = Conversions.ToString("The user " + Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(lstUsers.SelectedItem, " is about to be removed from the list of registered users."), "\r\n"), "\r\nDo you want to continue?"));
                    if (um.YesNoMessage(ref argmessage) == MsgBoxResult.Yes)
                    {
                        try
                        {
                            // The offline path removes the user only from the local license store,
                            // with no web service call.
                            lic.RemoveLicensedUser(Conversions.ToString(lstUsers.SelectedItem), reg.ProductName);

                            // The removed user goes back into the unregistered list so it can be
                            // registered again without reloading the form.
                            lstQWUsers.Items.Add(lstUsers.SelectedItem);
                            lstUsers.Items.Remove(lstUsers.SelectedItem);
                            btnLeft.Enabled = false;
                            btnRight.Enabled = false;
                        }
                        catch (Exception exn) when (SetProjectError(exn) && Information.Err().Number == 5)
                        {
                            string argmessage1 = LansaNix_Manager.My.MyProject.Application.Info.ProductName + " failed to connect to the Internet. An Internet connection is required for " + LansaNix_Manager.My.MyProject.Application.Info.ProductName + " to  modify the list of registered users.\r\n\r\nPlease check your internet connection or firewall and try again.";
                            um.FatalErrorMessage(ref argmessage1);
                            ProjectData.ClearProjectError();
                        }
                        catch (Exception ex)
                        {
                            var exn = ex;
                            {
                                string argmessage2 = LansaNix_Manager.My.MyProject.Application.Info.ProductName + " failed to connect to the Internet.\r\n\r\n" + exn.Message;
                                um.FatalErrorMessage(ref argmessage2);
                            }
                        }
                    }
                }
                else
                {
                    string argmessage = Conversions.ToString("The user " + Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(lstUsers.SelectedItem, " is about to be removed from the list of registered users."), "\r\n"), "\r\nDo you want to continue?"));
                    if (um.YesNoMessage(ref argmessage) == MsgBoxResult.Yes)
                    {
                        try
                        {
                            // Single quotes are doubled for the web service only, so O'Brien is
                            // sent as O''Brien while the local removal on the next line gets the
                            // name unchanged.
                            ws.removeUser2(QWlic.getLicenseKey(), lstUsers.SelectedItem.ToString().Replace("'", "''"), reg.ProductName);
                            lic.RemoveLicensedUser(Conversions.ToString(lstUsers.SelectedItem), reg.ProductName);

                            // The lists change only after both the web call and the local removal
                            // succeed.
                            lstQWUsers.Items.Add(lstUsers.SelectedItem);
                            lstUsers.Items.Remove(lstUsers.SelectedItem);
                            btnLeft.Enabled = false;
                            btnRight.Enabled = false;
                        }
                        catch (Exception exn) when (SetProjectError(exn) && Information.Err().Number == 5)
                        {
                            string argmessage2 = LansaNix_Manager.My.MyProject.Application.Info.ProductName + " failed to connect to the Internet. An Internet connection is required for " + LansaNix_Manager.My.MyProject.Application.Info.ProductName + " to modify the list of registered users.\r\n\r\nPlease check your internet connection or firewall and try again.";
                            um.FatalErrorMessage(ref argmessage2);
                            ProjectData.ClearProjectError();
                        }
                        catch (Exception ex)
                        {
                            var exn = ex;
                            {
                                string argmessage4 = LansaNix_Manager.My.MyProject.Application.Info.ProductName + " failed to connect to the Internet.\r\n\r\n" + exn.Message;
                                um.FatalErrorMessage(ref argmessage4);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closing here goes through the normal form close and dispose path.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection in the registered list allows only removal; the register arrow is turned
            // off so the two actions cannot both be armed.
            btnLeft.Enabled = true;
            btnRight.Enabled = false;
        }

        private void lstQWUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection in the unregistered list allows only registration and turns off the
            // remove arrow.
            btnLeft.Enabled = false;
            btnRight.Enabled = true;
        }
    }
}
