/*
 * Drives the customer wizard form through WizardHost with no user at the keyboard. Each test
 * builds a host from an options XML string, sets controls, and calls the form's handlers by name.
 * It then checks two things: the message texts the wizard showed, collected in host.Messages, and
 * the customer it left in the accounts. Start is the shared setup for the default company. It
 * writes the tax number into the document before Initialise. Tests that need other options, a
 * user-picked company or no options at all build their own host.
 */
using System.Linq;
using System.Windows.Forms;
using Sage.Accounting.SalesLedger;
using TalsaTo_Create_Customer_Wizard;
using Xunit;

namespace TalsaTo.Wizards.Tests
{
    public class CustomerWizardTests
    {
        /// <summary>
        /// VatRefinQW and VatNoRefField make the wizard take the tax number from the document value
        /// CustomText04, which Start fills. The first test expects the new account in GBP even
        /// though its country is CH, so the currency comes from DefaultCurrencyCode and not from
        /// the country.
        /// </summary>
        private const string Options =
            "<option name=\"SageVersion\">6</option><option name=\"WizardSuppressDescNonStd\">False</option><option name=\"WizardSuppressTooLong\">False</option>" +
            "<option name=\"DefaultCurrencyCode\">GBP</option><option name=\"VatRefinQW\">True</option><option name=\"VatNoRefField\">CustomText04</option>";

        private static WizardHost Start()
        {
            var host = new WizardHost(typeof(frmCustomerWizard), Options);
            // This must be set before Initialise, because the first test finds the number already
            // in txtTaxNumber without any further call.
            hit.QuoteWerks.ActiveDocument.Values["CustomText04"] = "GB123456789";
            Assert.True((bool)host.Call("Initialise"));
            // Initialise on the configured company must show nothing; any message here would also
            // break the Single() checks that later tests make on Messages.
            Assert.Empty(host.Messages);
            return host;
        }

        // The user fills in the customer's steps (the VAT number comes from the QuoteWerks document) and presses Finish.
        [Fact]
        public void Finish_creates_the_customer_entered()
        {
            using (var host = Start())
            {
                Assert.Equal("GB - United Kingdom", host.Get<ComboBox>("cboCountry").Text);
                Assert.Equal("GB123456789", host.Get<TextBox>("txtTaxNumber").Text);
                // The reference is typed in lower case and then run through the Leave handler, as
                // focus loss would run it. The lookup below uses C0002, so the account is stored
                // under the upper-case reference.
                host.Set("txtCode", "c0002");
                host.Call("txtAccountRef_Leave", host.Get<TextBox>("txtCode"), System.EventArgs.Empty);
                host.Set("txtName", "Delta Diagnostics");
                host.Set("txtAddress1", "Seestrasse 5");
                host.Set("txtCity", "Basel");
                // This replaces the GB default shown above, so the assertions prove the picked
                // country is used and not the default.
                host.Pick("cboCountry", "CH");
                host.Set("txtContactName", "Ann Lee");
                host.Set("txtContactEmail", "ann@delta.example");
                host.Call("btnFinish_Click");

                // Single() also proves Finish raised no warning before its success text.
                Assert.StartsWith("The new Customer was successfully created", host.Messages.Single());
                Customer customer = host.Read(() => new Customers()["C0002"]);
                Assert.Equal("Delta Diagnostics", customer.Name);
                // The city box ends up in AddressLine4 of the main address, not in a field of its
                // own.
                Assert.Equal("Basel", customer.MainAddress.AddressLine4);
                Assert.Equal("CH", customer.CountryCode.Code);
                Assert.Equal("GBP", customer.CustomerAccount.Currency.CurrencyISOCode.Code);
                Assert.Equal("ann@delta.example", customer.DefaultContact.DefaultEmail.Value);
            }
        }

        // The user picks the company at start: Finish creates the customer there, not in the configured company.
        [Fact]
        public void Finish_creates_the_customer_in_the_company_the_user_picked()
        {
            // The third argument is the configured company. With SageCompanyUserSelect on,
            // Initialise opens a modal company selector, and the customer must go to the company
            // picked there.
            using (var host = new WizardHost(typeof(frmCustomerWizard), Options + "<option name=\"SageCompanyUserSelect\">True</option>", "Old Ltd"))
            {
                // Initialise does not return while the selector is modal, so the pick is made from
                // a WinForms timer whose ticks run on the dialog's message loop. Every 100 ms it
                // looks for a visible modal form. Once it finds one, it stops itself so it acts
                // only once, ticks the first list entry and presses the form's accept button.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    Form selector = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (selector == null) return;
                    timer.Stop();
                    selector.Controls.OfType<ListView>().Single().Items[0].Checked = true;
                    selector.AcceptButton.PerformClick();
                };
                timer.Start();
                // The timer has to be running before this call, since nothing after it runs until
                // the selector has closed.
                Assert.True((bool)host.Call("Initialise"));
                host.Set("txtCode", "C0002");
                host.Set("txtName", "Delta Diagnostics");
                host.Call("btnFinish_Click");

                Assert.StartsWith("The new Customer was successfully created", host.Messages.Single());
                Assert.Equal("Delta Diagnostics", host.Read(() => new Customers()["C0002"]).Name);
            }
        }

        // Create from the document's Sold To contact: the user types the account reference asked for, the rest comes from QuoteWerks.
        [Fact]
        public void Create_from_the_documents_contact_makes_the_customer()
        {
            using (var host = Start())
            {
                // The contact gives the country as a full name and the phone as number plus
                // extension. The assertions expect the code CH and the joined form "041 555 x12".
                hit.QuoteWerks.ActiveDocument.Contacts["SoldTo"] = new hit.CRM.Contact { CompanyName = "Epsilon Glass", Address1 = "Hof 2", Address4 = "Zug", Country = "Switzerland", FullName = "Eva Glass", Phone = "041 555", PhoneExt = "12" };
                // Answers are used in the order queued. The one Yes confirms creation from the
                // Sold To contact, and the input box then receives the reference in lower case,
                // which is stored as EPS01.
                host.Answers.Enqueue(Microsoft.VisualBasic.MsgBoxResult.Yes);   // create from the Sold To contact
                host.AnswerInputBoxes("eps01");
                // The button is passed as the sender, as its Click event would pass it to this
                // shared handler.
                host.Call("CreateFromQW", host.Get<Button>("btnCreateSoldTo"), System.EventArgs.Empty);

                // Last() rather than Single(), because Messages also holds the entries from the
                // prompts answered above.
                Assert.StartsWith("The new Customer was successfully created", host.Messages.Last());
                Customer customer = host.Read(() => new Customers()["EPS01"]);
                Assert.Equal("Epsilon Glass", customer.Name);
                Assert.Equal("Zug", customer.MainAddress.AddressLine4);
                Assert.Equal("CH", customer.CountryCode.Code);
                Assert.Equal("041 555 x12", customer.MainTelephoneSubscriberNumber);
            }
        }

        // Finish refuses an account the accounts already hold and a customer without a name or country.
        [Fact]
        public void Finish_refuses_a_used_account_and_missing_fields()
        {
            using (var host = Start())
            {
                // Three Finish attempts, each failing one different check. Each refusal adds
                // exactly one message, so the whole sequence is compared at the end in order.
                host.Set("txtCode", "C0001");
                host.Set("txtName", "Alpha Again");
                host.Call("btnFinish_Click");
                host.Set("txtCode", "C0009");
                host.Set("txtName", "");
                host.Call("btnFinish_Click");
                host.Set("txtName", "Nine");
                // SelectedIndex -1 leaves the combo with no country, which is the case the third
                // message covers.
                host.Get<ComboBox>("cboCountry").SelectedIndex = -1;
                host.Call("btnFinish_Click");
                Assert.Equal(new[]
                {
                    "A Customer already exists in Sage 200 with the reference 'C0001'.\r\nThis Customer will not be created in Sage 200.",
                    "A Name must be entered for the Customer.",
                    "A Country must be entered for the Customer.",
                }, host.Messages);
                // The refused Finish left the existing account's name untouched.
                Assert.Equal("Alpha Labs", host.Read(() => new Customers()["C0001"].Name));
                // The Customers indexer gives null for a reference that does not exist, so this
                // proves C0009 was never created.
                Assert.Null(host.Read(() => new Customers()["C0009"]));
            }
        }

        // Started without QuoteWerks (no licence to check against), the wizard refuses to run and closes.
        [Fact]
        public void Start_is_refused_without_a_registration()
        {
            // No options string is given. The refusal happens when the form is shown, not through
            // Initialise.
            using (var host = new WizardHost(typeof(frmCustomerWizard)))
            {
                host.Form.Show();
                // DoEvents pumps the pending window messages, so the refusal message and the
                // closing have both taken effect before Visible is read.
                Application.DoEvents();
                Assert.Contains("Registration check failed, could not connect to QuoteWerks.", host.Messages.Single());
                Assert.False(host.Form.Visible);
            }
        }
    }
}
