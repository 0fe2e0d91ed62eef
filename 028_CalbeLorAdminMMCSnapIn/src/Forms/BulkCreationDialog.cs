/*
 * Shows a small modal dialog that asks how many companies to create. Each edit of the text box is
 * parsed into NumberOfCompanies, and the button closes the form with DialogResult.OK. The caller
 * reads NumberOfCompanies after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn.Forms
{
    public class BulkCreationDialog: Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox numberOfCompaniesTextBox;
        private System.Windows.Forms.Label numberOfCompaniesLabel;
        private System.Windows.Forms.Button createCompanyButton;

        /// <summary>
        /// Form for creating a bulk set of companies
        /// </summary>
        public BulkCreationDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Set defaults
            numberOfCompaniesTextBox.Text = "1";
            // Matches the default text, so the property is valid even if the user never edits the
            // box.
            NumberOfCompanies = 1;

            // The handler is attached after the default text is set, so that assignment does not
            // pass through it.
            numberOfCompaniesTextBox.TextChanged += new EventHandler(numberOfCompaniesTextBox_TextChanged);
        }

        /// <summary>
        /// Number of companies to be created
        /// </summary>
        public int NumberOfCompanies { get; private set; }

        private void numberOfCompaniesTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A failed parse leaves the previous value. For example, typing "12" and then
                // deleting both digits leaves 1, not 0. A negative or zero entry such as "-5" or
                // "0" parses and is stored. MaxLength 3 caps typed input at values like "999".
                int result =  Int32.Parse(numberOfCompaniesTextBox.Text);
                NumberOfCompanies = result;
            }
            catch
            {
            }
        }

        private void createCompanyButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close is what lets a ShowDialog caller see OK.
            this.DialogResult = DialogResult.OK;
            this.Close(); 
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.numberOfCompaniesTextBox = new System.Windows.Forms.TextBox();
            this.numberOfCompaniesLabel = new System.Windows.Forms.Label();
            this.createCompanyButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // numberOfCompaniesTextBox
            // 
            this.numberOfCompaniesTextBox.Location = new System.Drawing.Point(202, 16);
            this.numberOfCompaniesTextBox.MaxLength = 3;
            this.numberOfCompaniesTextBox.Name = "numberOfCompaniesTextBox";
            this.numberOfCompaniesTextBox.Size = new System.Drawing.Size(100, 20);
            this.numberOfCompaniesTextBox.TabIndex = 2;
            // 
            // numberOfCompaniesLabel
            // 
            this.numberOfCompaniesLabel.AutoSize = true;
            this.numberOfCompaniesLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberOfCompaniesLabel.Location = new System.Drawing.Point(12, 19);
            this.numberOfCompaniesLabel.Name = "numberOfCompaniesLabel";
            this.numberOfCompaniesLabel.Size = new System.Drawing.Size(184, 13);
            this.numberOfCompaniesLabel.TabIndex = 3;
            this.numberOfCompaniesLabel.Text = "Number of companies to create";
            // 
            // createCompanyButton
            // 
            this.createCompanyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.createCompanyButton.Location = new System.Drawing.Point(15, 87);
            this.createCompanyButton.Name = "createCompanyButton";
            this.createCompanyButton.Size = new System.Drawing.Size(98, 31);
            this.createCompanyButton.TabIndex = 4;
            this.createCompanyButton.Text = "Create Companies";
            this.createCompanyButton.UseVisualStyleBackColor = true;
            this.createCompanyButton.Click += new System.EventHandler(this.createCompanyButton_Click);
            // 
            // BulkCreationDialog
            // 
            this.AcceptButton = this.createCompanyButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 142);
            this.Controls.Add(this.createCompanyButton);
            this.Controls.Add(this.numberOfCompaniesTextBox);
            this.Controls.Add(this.numberOfCompaniesLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BulkCreationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulk Company Creation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
