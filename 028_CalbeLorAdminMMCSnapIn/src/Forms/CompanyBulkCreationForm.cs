/*
 * Shows the progress of bulk company creation, run by a CompanyBulkCreationController built in the
 * constructor with this form as its view. Through the ICompanyBulkCreationView methods, the form
 * adds columns, adds one row per company and sets the status text. Creation starts in OnShown with
 * the count given to the constructor. ShowError, ShowComplete and ShowCancelled all go through
 * End, which sets Finished and enables the Close button; until then, OnFormClosing refuses to
 * close.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.MMCSnapIn.Controllers;
using CalbeLorAdmin.MMCSnapIn.Interfaces;
using CalbeLorAdmin.MMCSnapIn.Models;

namespace CalbeLorAdmin.MMCSnapIn.Forms
{
    /// <summary>
    /// The view of bulk company creation: the companies made so far, one row each with the columns the controller
    /// gives, and what the controller is doing. It starts creating the companies once it shows.
    /// </summary>
    public class CompanyBulkCreationForm : Form, ICompanyBulkCreationView
    {
        private readonly ListView companies = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        /// <summary>
        /// UseMnemonic is off so an ampersand in a company name or message shows literally instead
        /// of marking an access key.
        /// </summary>
        private readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(6), UseMnemonic = false };
        /// <summary>
        /// The button is disabled until End runs. As both CancelButton and a DialogResult.OK
        /// button, it closes the form once enabled, and by then Finished is already true.
        /// </summary>
        private readonly Button close = new Button { Text = "Close", Dock = DockStyle.Bottom, Enabled = false, DialogResult = DialogResult.OK };
        private readonly int count;

        public CompanyBulkCreationForm(int count)
        {
            this.count = count;
            Text = "Bulk Company Creation";
            ClientSize = new Size(720, 360);
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { companies, status, close });
            CancelButton = close;
            // The controller is created and initialized before the form shows, so anything
            // Initialize sends to the view lands on controls that have already been added.
            Controller = new CompanyBulkCreationController(this, new CompanyBulkCreationModel());
            Controller.Initialize();
        }

        private CompanyBulkCreationController Controller { get; set; }

        /// <summary>Whether the controller has finished, with or without an error.</summary>
        public bool Finished { get; private set; }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            Controller.CreateCompanies(count);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The companies are being created in the background until the controller has finished.
            e.Cancel = !Finished;
            base.OnFormClosing(e);
        }

        public void InitializeColumns(List<ColumnDescriptor> columns)
        {
            foreach (ColumnDescriptor column in columns)
                companies.Columns.Add(column.Title, column.Width);
        }

        public void CompanyList(List<CompanyInfo> allCompanies)
        {
            companies.Items.Clear();
            // Rows are rebuilt through CompanyCreated, so the status ends on the last company's
            // name. An empty list leaves the status as it was.
            allCompanies.ForEach(CompanyCreated);
        }

        public void CompanyCreated(CompanyInfo info)
        {
            companies.Items.Add(new ListViewItem(new[] { info.Name, info.DbKey.ToString(), info.Duration.ToString() }));
            status.Text = info.Name + " created.";
        }

        public void ShowInformation(string info)
        {
            status.Text = info;
        }

        public void ShowError(string p)
        {
            End("Stopped: " + p);
        }

        public void ShowComplete()
        {
            End(companies.Items.Count + " companies created.");
        }

        public void ShowCancelled()
        {
            End("Cancelled.");
        }

        private void End(string text)
        {
            status.Text = text;
            Finished = true;
            close.Enabled = true;
        }
    }
}
