/*
 * A read-only panel that shows the SMTP server and sender-address settings loaded through
 * IPersistEmailSettings. An Edit button opens ConfigureEmailServerSettingsForm and reloads the
 * labels only when that dialog returns OK. InitializeComponent lays out the panel and also moves
 * and hides the inherited title label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class EmailSettingsControl:BaseControl
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Button editButton;
        private Label txtEmailServerPort;
        private Label txtEmailServerName;
        private Label txtUsesSSLConnection;
        private Label txtUserLoginName;
        private Label lblUserName;
        private Label lblSSLConnection;
        private Label lblServerPort;
        private Label lblEmailServerName;
        private Label txtReplyToEmailAccount;
        private Label txtFromEmailAccount;
        private Label lblReplyToEmailAccount;
        private Label lblFromEmailAccount;
        public  Label  lblEmailDetails;
        public  Label  lblServerInformation;
    
        public EmailSettingsControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because RefreshData writes into labels that are
            // created there.
            RefreshData();
        }
        private void RefreshData()
        {
            // Any exception is swallowed. Labels set before the failure keep their new text, and
            // the rest keep their old text, which is "<not set>" on first load.
            try
            {
                IPersistEmailSettings s = new NotificationEmailSettings();
                s.Load(this);
                txtEmailServerName.Text= s.SMTPServerName;
                txtEmailServerPort.Text= s.SMTPServerPort.ToString();
                txtUserLoginName.Text= s.UserLogin;
                txtUsesSSLConnection.Text = s.UsesSSL ? "Yes" : "No";
                txtFromEmailAccount.Text= s.FromEmail;
                txtReplyToEmailAccount.Text = s.ReplyToEmail;
            }
            catch
            {

            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
           ConfigureEmailServerSettingsForm form = new ConfigureEmailServerSettingsForm();
           // Cancelling leaves the displayed values unchanged, since nothing is reloaded.
           if(DialogResult.OK==form.ShowDialog())
           {
              RefreshData();
           }
        }

        protected  override  void  Dispose(bool disposing)
        {
            if  (disposing  &&  (components  !=  null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        

        /// <summary>
        /// lblTitle and pbLogo are inherited from BaseControl; the final SetChildIndex calls bring
        /// panel1 to the front.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.editButton = new System.Windows.Forms.Button();
            this.txtEmailServerPort = new System.Windows.Forms.Label();
            this.txtEmailServerName = new System.Windows.Forms.Label();
            this.txtUsesSSLConnection = new System.Windows.Forms.Label();
            this.txtUserLoginName = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblSSLConnection = new System.Windows.Forms.Label();
            this.lblServerPort = new System.Windows.Forms.Label();
            this.lblEmailServerName = new System.Windows.Forms.Label();
            this.txtReplyToEmailAccount = new System.Windows.Forms.Label();
            this.txtFromEmailAccount = new System.Windows.Forms.Label();
            this.lblReplyToEmailAccount = new System.Windows.Forms.Label();
            this.lblFromEmailAccount = new System.Windows.Forms.Label();
            this.lblEmailDetails = new System.Windows.Forms.Label();
            this.lblServerInformation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(3, 450);
            this.lblTitle.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.editButton);
            this.panel1.Controls.Add(this.txtEmailServerPort);
            this.panel1.Controls.Add(this.txtEmailServerName);
            this.panel1.Controls.Add(this.txtUsesSSLConnection);
            this.panel1.Controls.Add(this.txtUserLoginName);
            this.panel1.Controls.Add(this.lblUserName);
            this.panel1.Controls.Add(this.lblSSLConnection);
            this.panel1.Controls.Add(this.lblServerPort);
            this.panel1.Controls.Add(this.lblEmailServerName);
            this.panel1.Controls.Add(this.txtReplyToEmailAccount);
            this.panel1.Controls.Add(this.txtFromEmailAccount);
            this.panel1.Controls.Add(this.lblReplyToEmailAccount);
            this.panel1.Controls.Add(this.lblFromEmailAccount);
            this.panel1.Controls.Add(this.lblEmailDetails);
            this.panel1.Controls.Add(this.lblServerInformation);
            this.panel1.Location = new System.Drawing.Point(0, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(363, 281);
            this.panel1.TabIndex = 4;
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(14, 233);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 20;
            this.editButton.Text = "Edit...";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // txtEmailServerPort
            // 
            this.txtEmailServerPort.AutoSize = true;
            this.txtEmailServerPort.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtEmailServerPort.Location = new System.Drawing.Point(169, 64);
            this.txtEmailServerPort.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.txtEmailServerPort.Name = "txtEmailServerPort";
            this.txtEmailServerPort.Size = new System.Drawing.Size(51, 13);
            this.txtEmailServerPort.TabIndex = 19;
            this.txtEmailServerPort.Text = "<not set>";
            // 
            // txtEmailServerName
            // 
            this.txtEmailServerName.AutoSize = true;
            this.txtEmailServerName.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtEmailServerName.Location = new System.Drawing.Point(169, 45);
            this.txtEmailServerName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.txtEmailServerName.Name = "txtEmailServerName";
            this.txtEmailServerName.Size = new System.Drawing.Size(51, 13);
            this.txtEmailServerName.TabIndex = 18;
            this.txtEmailServerName.Text = "<not set>";
            // 
            // txtUsesSSLConnection
            // 
            this.txtUsesSSLConnection.AutoSize = true;
            this.txtUsesSSLConnection.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtUsesSSLConnection.Location = new System.Drawing.Point(169, 83);
            this.txtUsesSSLConnection.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.txtUsesSSLConnection.Name = "txtUsesSSLConnection";
            this.txtUsesSSLConnection.Size = new System.Drawing.Size(51, 13);
            this.txtUsesSSLConnection.TabIndex = 17;
            this.txtUsesSSLConnection.Text = "<not set>";
            // 
            // txtUserLoginName
            // 
            this.txtUserLoginName.AutoSize = true;
            this.txtUserLoginName.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtUserLoginName.Location = new System.Drawing.Point(169, 102);
            this.txtUserLoginName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.txtUserLoginName.Name = "txtUserLoginName";
            this.txtUserLoginName.Size = new System.Drawing.Size(51, 13);
            this.txtUserLoginName.TabIndex = 16;
            this.txtUserLoginName.Text = "<not set>";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblUserName.Location = new System.Drawing.Point(11, 102);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(61, 13);
            this.lblUserName.TabIndex = 15;
            this.lblUserName.Text = "User Login:";
            // 
            // lblSSLConnection
            // 
            this.lblSSLConnection.AutoSize = true;
            this.lblSSLConnection.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSSLConnection.Location = new System.Drawing.Point(11, 83);
            this.lblSSLConnection.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblSSLConnection.Name = "lblSSLConnection";
            this.lblSSLConnection.Size = new System.Drawing.Size(101, 13);
            this.lblSSLConnection.TabIndex = 14;
            this.lblSSLConnection.Text = "Secure Connection:";
            // 
            // lblServerPort
            // 
            this.lblServerPort.AutoSize = true;
            this.lblServerPort.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblServerPort.Location = new System.Drawing.Point(11, 64);
            this.lblServerPort.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Size = new System.Drawing.Size(63, 13);
            this.lblServerPort.TabIndex = 13;
            this.lblServerPort.Text = "Server Port:";
            // 
            // lblEmailServerName
            // 
            this.lblEmailServerName.AutoSize = true;
            this.lblEmailServerName.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblEmailServerName.Location = new System.Drawing.Point(11, 45);
            this.lblEmailServerName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblEmailServerName.Name = "lblEmailServerName";
            this.lblEmailServerName.Size = new System.Drawing.Size(73, 13);
            this.lblEmailServerName.TabIndex = 12;
            this.lblEmailServerName.Text = "E-Mail Server:";
            // 
            // txtReplyToEmailAccount
            // 
            this.txtReplyToEmailAccount.AutoSize = true;
            this.txtReplyToEmailAccount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtReplyToEmailAccount.Location = new System.Drawing.Point(169, 189);
            this.txtReplyToEmailAccount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.txtReplyToEmailAccount.Name = "txtReplyToEmailAccount";
            this.txtReplyToEmailAccount.Size = new System.Drawing.Size(51, 13);
            this.txtReplyToEmailAccount.TabIndex = 11;
            this.txtReplyToEmailAccount.Text = "<not set>";
            // 
            // txtFromEmailAccount
            // 
            this.txtFromEmailAccount.AutoSize = true;
            this.txtFromEmailAccount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtFromEmailAccount.Location = new System.Drawing.Point(169, 170);
            this.txtFromEmailAccount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.txtFromEmailAccount.Name = "txtFromEmailAccount";
            this.txtFromEmailAccount.Size = new System.Drawing.Size(51, 13);
            this.txtFromEmailAccount.TabIndex = 10;
            this.txtFromEmailAccount.Text = "<not set>";
            // 
            // lblReplyToEmailAccount
            // 
            this.lblReplyToEmailAccount.AutoSize = true;
            this.lblReplyToEmailAccount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblReplyToEmailAccount.Location = new System.Drawing.Point(11, 189);
            this.lblReplyToEmailAccount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblReplyToEmailAccount.Name = "lblReplyToEmailAccount";
            this.lblReplyToEmailAccount.Size = new System.Drawing.Size(53, 13);
            this.lblReplyToEmailAccount.TabIndex = 9;
            this.lblReplyToEmailAccount.Text = "Reply To:";
            // 
            // lblFromEmailAccount
            // 
            this.lblFromEmailAccount.AutoSize = true;
            this.lblFromEmailAccount.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblFromEmailAccount.Location = new System.Drawing.Point(11, 170);
            this.lblFromEmailAccount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblFromEmailAccount.Name = "lblFromEmailAccount";
            this.lblFromEmailAccount.Size = new System.Drawing.Size(33, 13);
            this.lblFromEmailAccount.TabIndex = 8;
            this.lblFromEmailAccount.Text = "From:";
            // 
            // lblEmailDetails
            // 
            this.lblEmailDetails.AutoSize = true;
            this.lblEmailDetails.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblEmailDetails.ForeColor = System.Drawing.Color.SlateGray;
            this.lblEmailDetails.Location = new System.Drawing.Point(11, 143);
            this.lblEmailDetails.Margin = new System.Windows.Forms.Padding(3, 25, 3, 8);
            this.lblEmailDetails.Name = "lblEmailDetails";
            this.lblEmailDetails.Size = new System.Drawing.Size(105, 16);
            this.lblEmailDetails.TabIndex = 7;
            this.lblEmailDetails.Text = "E-Mail Details";
            // 
            // lblServerInformation
            // 
            this.lblServerInformation.AutoSize = true;
            this.lblServerInformation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblServerInformation.ForeColor = System.Drawing.Color.SlateGray;
            this.lblServerInformation.Location = new System.Drawing.Point(11, 18);
            this.lblServerInformation.Margin = new System.Windows.Forms.Padding(3, 25, 3, 8);
            this.lblServerInformation.Name = "lblServerInformation";
            this.lblServerInformation.Size = new System.Drawing.Size(134, 16);
            this.lblServerInformation.TabIndex = 6;
            this.lblServerInformation.Text = "Server Information";
            // 
            // EmailSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "EmailSettingsControl";
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
    }
    }
}
