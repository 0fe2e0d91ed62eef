/*
 * Runs the supplier wizard through WizardHost, checking Messages and the suppliers in the
 * accounts. BulkOptions keeps the code-exists warning on. It maps MainWebSite to the %Vendor.Web%
 * value of each line's vendor. Start requires Initialise to succeed before any test goes on.
 * Suppliers are read back through SuppliersFactory.Factory.CreateNew(), whose indexer takes a
 * supplier reference.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Sage.Accounting.PurchaseLedger;
using TalsaTo_Create_Supplier_Wizard;
using Xunit;

namespace TalsaTo.Wizards.Tests
{
    public class SupplierWizardTests
    {
        /// <summary>
        /// The override value is looked up per vendor, so only vendors whose document entry has a
        /// Web value get a MainWebSite.
        /// </summary>
        private const string BulkOptions =
            "<option name=\"QWRehosted\">False</option><option name=\"WizardSuppressCodeExists\">False</option>" +
            "<option name=\"WizardOverrideFieldsSupp\">MainWebSite</option><option name=\"WizardOverrideValuesSupp\">%Vendor.Web%</option>";

        private static WizardHost Start()
        {
            var host = new WizardHost(typeof(frmSupplierWizard), BulkOptions);
            Assert.True((bool)host.Call("Initialise"));
            return host;
        }

        // The user fills in the supplier's steps and presses Finish: the supplier is in the accounts.
        [Fact]
        public void Finish_creates_the_supplier_entered()
        {
            using (var host = Start())
            {
                // GB is the default country after Initialise. The test then picks CH to prove the
                // picked value is used.
                Assert.Equal("GB - United Kingdom", host.Get<ComboBox>("cboCountry").Text);
                host.Set("txtCode", "s0002");
                host.Call("txtAccountRef_Leave", host.Get<TextBox>("txtCode"), System.EventArgs.Empty);
                host.Set("txtName", "Epsilon Glass");
                host.Set("txtAddress1", "Hof 2");
                host.Set("txtCity", "Zug");
                host.Pick("cboCountry", "CH");
                host.Set("txtContactName", "Eva Glass");
                host.Pick("cboCurrency", "GBP");
                host.Call("btnFinish_Click");

                Assert.StartsWith("The new Supplier was successfully created", host.Messages.Single());
                Supplier supplier = host.Read(() => SuppliersFactory.Factory.CreateNew()["S0002"]);
                Assert.Equal("Epsilon Glass", supplier.Name);
                Assert.Equal("Zug", supplier.MainAddress.AddressLine4);
                Assert.Equal("CH", supplier.CountryCode.Code);
                // Only a full contact name is entered. For this input FirstName holds the part
                // before the space.
                Assert.Equal("Eva", supplier.DefaultContact.FirstName);
            }
        }

        // Create All makes a supplier for each selected line's vendor of the QuoteWerks document; the user types each reference asked for.
        [Fact]
        public void Create_all_makes_a_supplier_per_selected_document_line()
        {
            using (var host = Start())
            {
                hit.QuoteWerks.ActiveDocument.Values["DocType"] = "Quote";
                // Every line has CodeSales "X" and a vendor name. The second vendor is not
                // selected, so only two lines count.
                foreach (var line in new[] { ("Zeta Tubes", true), ("Eta Tips", false), ("Gamma Supplies", true) })
                    hit.QuoteWerks.ActiveDocument.Lines.Add(new hit.Document.LineItem { CodeSales = "X", VendorName = line.Item1, IsSelected = line.Item2 });
                // Only the first vendor gets a Web value, and the assertion on MainWebSite below
                // depends on it.
                hit.QuoteWerks.ActiveDocument.Vendors["Zeta Tubes"] = new System.Collections.Generic.Dictionary<string, string> { { "Web", "zeta.example" } };
                // Answers and input boxes are used in order. Yes starts the run, and ZT01 is typed
                // for the first vendor. S0001 is typed for Gamma Supplies, which already exists,
                // and Yes goes on. The final No ends the run.
                host.Answers.Enqueue(MsgBoxResult.Yes);   // continue
                host.Answers.Enqueue(MsgBoxResult.Yes);   // S0001 exists: go on
                host.Answers.Enqueue(MsgBoxResult.No);    // no more
                host.AnswerInputBoxes("ZT01", "S0001");
                host.Call("btnCreateAll_Click");

                Assert.Contains("A Supplier already exists in Sage 200 with the reference 'S0001'", host.Messages[1]);
                // The summary counts 3 lines, 2 selected, and 1 supplier created, because the
                // reference S0001 was refused.
                Assert.Contains("3 line items on the Document.\r\n\t2 line items selected.\r\n\t1 Suppliers created.", host.Messages[2]);
                Supplier zeta = host.Read(() => SuppliersFactory.Factory.CreateNew()["ZT01"]);
                Assert.Equal("Zeta Tubes", zeta.Name);
                Assert.Equal("zeta.example", zeta.MainWebSite);
                // Nothing on the line gives a country, so the new supplier gets the GB default.
                Assert.Equal("GB", zeta.CountryCode.Code);
            }
        }

        // Finish refuses a reference the accounts already hold and a supplier without name or country.
        [Fact]
        public void Finish_refuses_a_used_reference_and_missing_fields()
        {
            using (var host = Start())
            {
                // Three Finish attempts, each refused for one reason, and each adds one message in
                // order.
                host.Set("txtCode", "S0001");
                host.Set("txtName", "Gamma Again");
                host.Call("btnFinish_Click");
                host.Set("txtCode", "S0009");
                host.Set("txtName", "");
                host.Call("btnFinish_Click");
                host.Set("txtName", "Nine");
                host.Get<ComboBox>("cboCountry").SelectedIndex = -1;
                host.Call("btnFinish_Click");
                Assert.Equal(new[]
                {
                    "A Supplier already exists in Sage 200 with the reference 'S0001'.\r\nThis Supplier will not be created in Sage 200.",
                    "A Name must be entered for the Supplier.",
                    "A Country must be entered for the Supplier.",
                }, host.Messages);
                // The existing supplier keeps its name, and S0009 was never created.
                Assert.Equal("Gamma Supplies", host.Read(() => SuppliersFactory.Factory.CreateNew()["S0001"].Name));
                Assert.Null(host.Read(() => SuppliersFactory.Factory.CreateNew()["S0009"]));
            }
        }

        // Started without QuoteWerks (no licence to check against), the wizard refuses to run and closes.
        [Fact]
        public void Start_is_refused_without_a_registration()
        {
            // Without options or a connection to check against, showing the form is enough to be
            // refused.
            using (var host = new WizardHost(typeof(frmSupplierWizard)))
            {
                host.Form.Show();
                Application.DoEvents();
                Assert.Contains("Registration check failed, could not connect to QuoteWerks.", host.Messages.Single());
                Assert.False(host.Form.Visible);
            }
        }
    }
}
