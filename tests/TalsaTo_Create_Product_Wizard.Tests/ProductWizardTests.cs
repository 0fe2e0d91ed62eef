/*
 * Runs the product wizard through WizardHost in the same way as the customer tests, checking
 * Messages and the stock items left in the accounts. BulkOptions turns every suppress flag off, so
 * each warning reaches Messages. It also maps the StandardCost field to each document line's unit
 * cost for bulk creation. Start takes the options, BulkOptions by default, and requires Initialise
 * to succeed. The tests cover a single Finish, Create All across the document lines, refused
 * input, and two failed starts.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Sage.Accounting.Stock;
using TalsaTo_Create_Product_Wizard;
using Xunit;

namespace TalsaTo.Wizards.Tests
{
    public class ProductWizardTests
    {
        /// <summary>
        /// The override field and value lists pair up by position, so StandardCost is filled from
        /// %Item.UnitCost% of each line. The Create All test checks this with 1.5 and 4.
        /// </summary>
        private const string BulkOptions =
            "<option name=\"QWRehosted\">False</option><option name=\"WizardSuppressDescNonStd\">False</option>" +
            "<option name=\"WizardSuppressTooLong\">False</option><option name=\"WizardSuppressCodeExists\">False</option>" +
            "<option name=\"WizardOverrideFieldsProd\">StandardCost</option><option name=\"WizardOverrideValuesProd\">%Item.UnitCost%</option>";

        private static WizardHost Start(string options = BulkOptions)
        {
            var host = new WizardHost(typeof(frmProductWizard), options);
            Assert.True((bool)host.Call("Initialise"));
            return host;
        }

        // The user steps through the wizard, fills in a product and presses Finish: the stock item is in the accounts.
        [Fact]
        public void Finish_creates_the_stock_item_entered()
        {
            using (var host = Start())
            {
                // After Initialise the product group combo already shows a default, which Finish
                // uses.
                Assert.Equal("PIP - Pipettes", host.Get<ComboBox>("cboProductGroup").Text);
                host.Set("txtCode", "tip-10");
                // As in the customer wizard, the lower-case code typed here is found later as
                // TIP-10.
                host.Call("txtCode_Leave", host.Get<TextBox>("txtCode"), System.EventArgs.Empty);
                host.Set("txtName", "Tips 10ul");
                host.Pick("cboWarehouse", "Main");
                host.Set("txtReOrderLevel", "5");
                host.Pick("cboSupplier", "S0001");
                // Picking a supplier ticks Preferred Supplier by itself; the test never sets the
                // checkbox.
                Assert.True(host.Get<CheckBox>("chkPreferredSupplier").Checked);
                host.Set("txtSupplierStockCode", "G-TIP10");
                host.Pick("cboUnitOfMeasure", "Each");
                host.Call("btnFinish_Click");

                Assert.StartsWith("The new Product was successfully created", host.Messages.Single());
                StockItem item = host.Read(() => new StockItems()["TIP-10"]);
                Assert.Equal("Tips 10ul", item.Name);
                Assert.Equal("Pipettes", item.ProductGroup.Description);
                // The text "5" becomes a decimal reorder level on the item's only warehouse
                // record.
                Assert.Equal(5m, item.WarehouseItems.Single().ReorderLevel);
                Assert.Equal("G-TIP10", item.Suppliers.First.SupplierStockCode);
            }
        }

        // Create All makes a stock item for each selected product line of the QuoteWerks document, with the override fields filled per line.
        [Fact]
        public void Create_all_makes_a_stock_item_per_selected_document_line()
        {
            using (var host = Start())
            {
                hit.QuoteWerks.ActiveDocument.Values["DocType"] = "Quote";
                // Each tuple is (code, selected, unit cost). TIP-30 is not selected, and PIP-100
                // already exists in the accounts.
                foreach (var line in new[] { ("TIP-20", true, 1.5f), ("PIP-100", true, 2f), ("TIP-30", false, 3f), ("TIP-40", true, 4f) })
                    hit.QuoteWerks.ActiveDocument.Lines.Add(new hit.Document.LineItem { CodeSales = line.Item1, ShortNameSales = "Item " + line.Item1, IsSelected = line.Item2, UnitCost = line.Item3 });
                host.Pick("cboWarehouse", "Main");
                // The trace runs like this. Yes starts the run and TIP-20 is created. PIP-100
                // exists, and Yes goes on. TIP-30 is skipped because it is not selected. TIP-40 is
                // created. The final No ends the run.
                host.Answers.Enqueue(MsgBoxResult.Yes);   // continue
                host.Answers.Enqueue(MsgBoxResult.Yes);   // PIP-100 exists: go on with the rest
                host.Answers.Enqueue(MsgBoxResult.No);    // no more
                host.Call("btnCreateAll_Click");

                Assert.Contains("already exists in Sage 200 with the code 'PIP-100'", host.Messages[1]);
                // The summary counts 4 lines, 3 of them selected (not TIP-30) and 2 created, since
                // PIP-100 was refused as existing.
                Assert.Contains("4 line items on the Document.\r\n\t3 line items selected.\r\n\t2 Products created.", host.Messages[2]);
                var items = host.Read(() => new StockItems().Cast<StockItem>().ToDictionary(i => i.Code));
                // The float unit cost 1.5f of the line arrives as the decimal StandardCost 1.5
                // through the override mapping.
                Assert.Equal(1.5m, items["TIP-20"].StandardCost);
                Assert.Equal(4m, items["TIP-40"].StandardCost);
                Assert.False(items.ContainsKey("TIP-30"));
                // PIP-100 keeps the name it already had and not "Item PIP-100", so the existing
                // item was not overwritten.
                Assert.Equal("Pipette 100", items["PIP-100"].Name);
            }
        }

        // Finish refuses what the accounts or the checks would not take, and says why.
        [Fact]
        public void Finish_refuses_a_used_code_and_missing_fields_and_an_unknown_company_fails_the_start()
        {
            using (var host = Start())
            {
                host.Set("txtCode", "PIP-100");
                host.Set("txtName", "Again");
                host.Pick("cboWarehouse", "Main");
                host.Call("btnFinish_Click");
                host.Set("txtCode", "TIP-50");
                host.Set("txtName", "");
                host.Call("btnFinish_Click");
                host.Set("txtName", "Tips 50");
                // A non-numeric lead time is refused. It is reset to "0" below so the next attempt
                // gets past this check and reaches the warehouse check.
                host.Set("txtLeadTime", "soon");
                host.Call("btnFinish_Click");
                host.Set("txtLeadTime", "0");
                host.Get<ComboBox>("cboWarehouse").SelectedIndex = -1;
                host.Call("btnFinish_Click");   // no warehouse: the user answers No to the inactive warning
                Assert.Equal(new[]
                {
                    "A Stock Item already exists in Sage 200 with the code 'PIP-100'.\r\n\r\nThis Stock Item will not be created in Sage 200.",
                    "A Name must be entered for the Product.",
                    "Lead Time must be numeric.",
                    "A Warehouse Location has not been selected, so the Product will be flagged as 'Inactive'.\r\n\r\nDo you want to continue?",
                    "A Warehouse must be selected for the Product.",
                }, host.Messages);
                // None of the four refused attempts created TIP-50.
                Assert.Null(host.Read(() => new StockItems()["TIP-50"]));
            }
            // With a company the accounts do not hold, Initialise returns false and the logon
            // failure is its only message.
            using (var host = new WizardHost(typeof(frmProductWizard), BulkOptions, "Nowhere Ltd"))
            {
                Assert.False((bool)host.Call("Initialise"));
                Assert.StartsWith("Logon to Sage 200 failed", host.Messages.Single());
            }
        }

        // Started without QuoteWerks (no licence to check against), the wizard refuses to run and closes.
        [Fact]
        public void Start_is_refused_without_a_registration()
        {
            using (var host = new WizardHost(typeof(frmProductWizard)))
            {
                host.Form.Show();
                Application.DoEvents();
                Assert.Contains("Registration check failed, could not connect to QuoteWerks.", host.Messages.Single());
                Assert.False(host.Form.Visible);
                string product = "CYRALIA", key = "KEY-1", user = "manager", path = "";
                bool reset = false;
                int seats = 1;
                // Besides the refused start, the registration control is called directly with ref
                // arguments, as its constructor takes them. Its status must be at least 10.
                Assert.True(new hit.Shared.Registration.Control(ref product, ref reset, ref key, ref user, ref seats, ref path).getRegistrationStatus() >= 10);
            }
        }
    }
}
