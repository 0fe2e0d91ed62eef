/*
 * Shows a heading and a link label for online card provider information. The constructor stores
 * the target address in the link's data. Clicking the link opens that address through the system,
 * and any failure to launch it is shown as a warning message.
 */
using System;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Util;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class SagePayControl : BaseControl
    {
        public SagePayControl() 
        {
            this.InitializeComponent();
            System.Windows.Forms.LinkLabel.Link link = new System.Windows.Forms.LinkLabel.Link();
            // Keeping the address in LinkData lets the click handler read it from the clicked link
            // rather than from a field.
            link.LinkData = "https://www.opayo.co.uk/our-payment-solutions/einvoice-payments";
            this.linkSagePay.Links.Add(link);
        }

        private void linkSagePay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start with an address string hands it to the system's default handler
                // for that address.
                System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
            }
            catch (Exception ex)
            {
                // Launch errors, such as no registered handler, are reported instead of escaping
                // the event handler.
                MsgBox.Exclamation(ex.Message);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Label lblSystemUsageInfo;
        private Panel pnlConfiguration;
        private LinkLabel linkSagePay;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSystemUsageInfo = new System.Windows.Forms.Label();
            this.pnlConfiguration = new System.Windows.Forms.Panel();
            this.linkSagePay = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).BeginInit();
            this.pnlConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(38750, 47);
            this.lblDescription.Text = "Welcome to System Administration Application. ";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(32, 569);
            this.lblTitle.Size = new System.Drawing.Size(71, 16);
            this.lblTitle.Text = "Online Card Provider";
            this.lblTitle.Visible = false;
            // 
            // pbLogo
            // 
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbLogo.MinimumSize = new System.Drawing.Size(378, 0);
            this.pbLogo.Size = new System.Drawing.Size(654, 55);
            // 
            // pbLogoRight
            // 
            this.pbLogoRight.Location = new System.Drawing.Point(654, 0);
            // 
            // lblSystemUsageInfo
            // 
            this.lblSystemUsageInfo.AutoSize = true;
            this.lblSystemUsageInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSystemUsageInfo.ForeColor = System.Drawing.Color.SlateGray;
            this.lblSystemUsageInfo.Location = new System.Drawing.Point(3, 80);
            this.lblSystemUsageInfo.Margin = new System.Windows.Forms.Padding(3, 25, 3, 5);
            this.lblSystemUsageInfo.Name = "lblSystemUsageInfo";
            this.lblSystemUsageInfo.Size = new System.Drawing.Size(159, 16);
            this.lblSystemUsageInfo.TabIndex = 14;
            this.lblSystemUsageInfo.Text = "Online Card Provider Configuration";
            // 
            // pnlConfiguration
            // 
            this.pnlConfiguration.Controls.Add(this.linkSagePay);
            this.pnlConfiguration.Location = new System.Drawing.Point(6, 104);
            this.pnlConfiguration.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pnlConfiguration.Name = "pnlConfiguration";
            this.pnlConfiguration.Size = new System.Drawing.Size(467, 35);
            this.pnlConfiguration.TabIndex = 0;
            // 
            // linkSagePay
            // 
            this.linkSagePay.AutoSize = true;
            this.linkSagePay.Location = new System.Drawing.Point(12, 9);
            this.linkSagePay.Name = "linkSagePay";
            this.linkSagePay.Size = new System.Drawing.Size(118, 13);
            this.linkSagePay.TabIndex = 3;
            this.linkSagePay.TabStop = true;
            this.linkSagePay.Text = "Click to go to Online Card Provider information";
            this.linkSagePay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSagePay_LinkClicked);
            // 
            // SagePayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSystemUsageInfo);
            this.Controls.Add(this.pnlConfiguration);
            this.Name = "SagePayControl";
            this.Size = new System.Drawing.Size(821, 783);
            this.Controls.SetChildIndex(this.pnlConfiguration, 0);
            this.Controls.SetChildIndex(this.lblSystemUsageInfo, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).EndInit();
            this.pnlConfiguration.ResumeLayout(false);
            this.pnlConfiguration.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
