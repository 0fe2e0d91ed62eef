/*
 * Tests the Functions wrapper over Sage 200 accounting against a seeded company. xUnit makes a new
 * instance of the class for each test, so every test first runs AccountsHost.Seed, then
 * AccountsHost.Connect, and Dispose disconnects at the end. Tests pass values to Functions through
 * ref parameters, then read the saved records back through the Sage collections to check what was
 * stored. The Keys helper lets the many list lookups, which share one signature, be called the
 * same way.
 */
using System;
using System.Linq;
using hit.CRM;
using Sage.Accounting.Stock;
using Xunit;

namespace hit.Cyralia.Tests
{
    public class FunctionsTests : IDisposable
    {
        /// <summary>
        /// Matches the shared signature of the code-lookup methods on Functions, so method groups
        /// such as m_sage.CustomerGetAccounts convert to it directly; the filter arguments are ref
        /// only because the targets declare them that way.
        /// </summary>
        private delegate bool GetCodes(ref string[] keys, ref string[] names, ref string field, ref string op, ref string value);

        /// <summary>
        /// Field initialisers run in textual order, so Seed always runs before Connect. The company
        /// reference is kept so tests can change ledger and system settings before they call
        /// Functions.
        /// </summary>
        private readonly Sage.Accounting.Company m_company = AccountsHost.Seed();
        private readonly Functions m_sage = AccountsHost.Connect();

        public void Dispose()
        {
            // Runs after every test and closes the session opened by the field initialiser above.
            m_sage.Disconnect();
        }

        /// <summary>
        /// With the default null value the lookup returns the whole list. The names array is
        /// dropped, and a false return becomes null, so the Nowhere warehouse filter below yields
        /// null, not an empty array.
        /// </summary>
        private static string[] Keys(GetCodes get, string field = "Name", string op = "=", string value = null)
        {
            string[] keys = null, names = null;
            return get(ref keys, ref names, ref field, ref op, ref value) ? keys : null;
        }

        // A session selects the company by name (any case) and ends with Disconnect.
        [Fact]
        public void Session_selects_the_company_and_disconnects()
        {
            string acc = "C0001";
            Assert.True(m_sage.CustomerCheckAccount(ref acc));
            Assert.True(m_sage.Disconnect());
            // Once Disconnect has run, calls that need a company throw ApplicationException
            // instead of returning false.
            var ex = Assert.Throws<ApplicationException>(() => m_sage.CustomerCheckAccount(ref acc));
            Assert.Contains("No company is active", ex.Message);
        }

        [Fact]
        public void Connect_to_an_unknown_company_throws()
        {
            string logon = "manager", password = "secret", company = "Nowhere Ltd";
            // Only Connect is expected to throw, so building a Functions with an unknown company
            // name does not fail by itself.
            var sage = new Functions(ref logon, ref password, ref company);
            bool load = true;
            var ex = Assert.Throws<ApplicationException>(() => sage.Connect(ref load));
            // The message is a fixed prefix followed by the Sage text naming the company and user.
            Assert.StartsWith("An error occurred connecting to the Sage 200 accounts.", ex.Message);
            Assert.Contains("The specified Company 'Nowhere Ltd' could not be found or the user 'manager' may not have access", ex.Message);
        }

        // Every list, whole and filtered.
        [Fact]
        public void Lookups_list_codes_whole_and_filtered()
        {
            string[] companies = null;
            Assert.True(m_sage.CompanyGetAccounts(ref companies));
            Assert.Equal(new[] { "Lab Instruments Ltd", "Second Ltd" }, companies);

            Assert.Equal(new[] { "C0001", "C0002" }, Keys(m_sage.CustomerGetAccounts));
            // The pattern "alpha%" matches C0001, whose name is "Alpha Labs", so Like here ignores
            // case and uses % as the wildcard.
            Assert.Equal(new[] { "C0001" }, Keys(m_sage.CustomerGetAccounts, "Name", "Like", "alpha%"));
            Assert.Equal(new[] { "S0001" }, Keys(m_sage.SupplierGetCodes));
            Assert.Equal(new[] { "PIP-100" }, Keys(m_sage.StockItemGetCodes, "Code", "=", "PIP-100"));
            // The product group PIP has the description "Pipettes" (checked later through TIP-10),
            // so "<>" leaves only SRV.
            Assert.Equal(new[] { "SRV" }, Keys(m_sage.ProductGroupGetCodes, "Description", "<>", "Pipettes"));
            Assert.Equal(new[] { "CH" }, Keys(m_sage.CountryGetCodes, "Name", "=", "Switzerland"));
            // The expected order is GBP then CHF, and tax codes below are "1" then "0", so the
            // lists keep the order the lookup returns rather than being sorted.
            Assert.Equal(new[] { "GBP", "CHF" }, Keys(m_sage.CurrencyGetCodes));
            Assert.Equal(new[] { "5000" }, Keys(m_sage.NominalGetCodes, "Reference", ">", "4500"));
            Assert.Equal(new[] { "1", "0" }, Keys(m_sage.TaxCodeGetCodes));
            // "Not Like" with "E%" removes Each and leaves Box.
            Assert.Equal(new[] { "Box" }, Keys(m_sage.UnitGetCodes, "Name", "Not Like", "E%"));
            Assert.Equal(new[] { "Overflow" }, Keys(m_sage.WarehouseGetCodes, "Description", "Like", "%store"));
            Assert.Null(Keys(m_sage.WarehouseGetCodes, "Name", "=", "Nowhere"));

            double rate = 17.5;
            // The result joins the tax code and its name with a pipe: rate 17.5 gives
            // "1|Standard".
            Assert.Equal("1|Standard", m_sage.TaxCodeGetFromRate(ref rate));

            // An unknown operator is rejected inside FilterGet with an exception rather than a
            // false return.
            var ex = Assert.Throws<ApplicationException>(() => Keys(m_sage.CustomerGetAccounts, "Name", "~", "x"));
            Assert.Contains("FilterGet was passed an invalid Operator: '~'", ex.Message);
        }

        // What the wizards ask about an account.
        [Fact]
        public void Customer_and_supplier_queries()
        {
            string acc = "C0001", none = "C0009", gbp = "GBP";
            Assert.True(m_sage.CustomerCheckAccount(ref acc));
            // C0009 is not among the seeded accounts.
            Assert.False(m_sage.CustomerCheckAccount(ref none));
            Assert.True(m_sage.CustomerCheckCurrency(ref acc, ref gbp));
            Assert.Equal(100f, m_sage.CustomerBalanceGet(ref acc));
            Assert.Equal(5000f, m_sage.CustomerCreditLimitGet(ref acc));
            Assert.Equal("High", m_sage.CustomerOrderPriorityGet(ref acc));
            // An unknown account reports a balance of 0 rather than throwing.
            Assert.Equal(0f, m_sage.CustomerBalanceGet(ref none));

            string prefix = "C", format = "{0:0000}";
            int number = 1;
            // The next account is the prefix plus the number formatted with the format string,
            // starting at number. C0001 and C0002 exist, so 1 and 2 are skipped, the result is
            // "C0003", and 3 is written back into number.
            Assert.Equal("C0003", m_sage.CustomerGetNextAccount(ref prefix, ref format, ref number));
            Assert.Equal(3, number);

            var contact = new Contact { CompanyAccount = "S0001" };
            // Fills the contact from the supplier named in CompanyAccount, including both the
            // country code and the country name.
            Assert.True(m_sage.SupplierGetDetails(ref contact));
            Assert.Equal("1 Mill Lane", contact.Address1);
            Assert.Equal("Leeds", contact.Address4);
            Assert.Equal("GB", contact.CountryCode);
            Assert.Equal("United Kingdom", contact.Country);
            Assert.Equal("Gina Gamma", contact.FullName);

            Assert.True(m_sage.CanOverrideSOPPrices);
            Assert.False(m_sage.CanOverrideSOPCosts);
        }

        // New accounts and stock items, as the three wizards create them.
        [Fact]
        public void CustomerCreate_from_a_contact_numbers_the_account_and_links_the_country()
        {
            // "LINK" is not a real country code. The create resolves the country from the name
            // "Switzerland" and writes "CH" back into the contact.
            var contact = new Contact { CompanyName = "Delta Diagnostics", CountryCode = "LINK", Country = "Switzerland", Address1 = "Seestrasse 5", Address4 = "Basel", Postcode = "4051", FullName = "Ann Lee Smith", Email = "ann@delta.example", Phone = "061 555" };
            string prefix = "C", format = "{0:0000}";
            int number = 1;
            // Numbering works as in GetNextAccount, so the new account is C0003 and that reference
            // is written to contact.CompanyAccount.
            Assert.True(m_sage.CustomerCreate(ref contact, ref prefix, ref format, ref number));

            Assert.Equal("C0003", contact.CompanyAccount);
            Assert.Equal("CH", contact.CountryCode);
            var customer = new Sage.Accounting.SalesLedger.Customers()["C0003"];
            Assert.Equal("Delta Diagnostics", customer.Name);
            Assert.Equal("Basel", customer.MainAddress.AddressLine4);
            // FullName is split at its first space: "Ann Lee Smith" gives first name "Ann" and
            // last name "Lee Smith".
            Assert.Equal("Ann", customer.DefaultContact.FirstName);
            Assert.Equal("Lee Smith", customer.DefaultContact.LastName);
            Assert.Equal("ann@delta.example", customer.DefaultContact.DefaultEmail.Value);
        }

        // A ledger that numbers its accounts itself: the contact gets the reference the customer was saved under.
        [Fact]
        public void CustomerCreate_hands_back_the_reference_the_ledger_generated()
        {
            // With the ledger making its own references, the account cannot be predicted from
            // prefix and number, so the test reads it from contact.CompanyAccount instead.
            m_company.SalesLedger.GenerateAccountReference = true;
            var contact = new Contact { CompanyName = "Eta Optics", CountryCode = "GB", FullName = "Eve Eta" };
            string prefix = "C", format = "{0:0000}";
            int number = 1;
            Assert.True(m_sage.CustomerCreate(ref contact, ref prefix, ref format, ref number));
            Assert.Equal("Eta Optics", new Sage.Accounting.SalesLedger.Customers()[contact.CompanyAccount].Name);
        }

        [Fact]
        public void SupplierCreate_both_forms_with_override_fields_and_segmented_address()
        {
            // With segmented addresses on, the separate city argument lands in MainAddress.City.
            m_company.SystemSetting.UseSegmentedAddress = true;
            // The currency is passed by its name, "Swiss Franc", and is stored as the CHF
            // currency.
            string reference = "S0002", name = "Epsilon Glass", country = "CH", currency = "Swiss Franc", shortName = "", a1 = "Hof 2", a2 = "", a3 = "", city = "Zug", county = "ZG", postcode = "6300";
            string e = "", contactName = "Eva Glass", tax = "1", taxNo = "CHE-123";
            // fields and values are parallel arrays: fields[i] gets values[i]. ShortName here sets
            // "EPSGLASS" even though the shortName argument is empty.
            string[] fields = { "MainWebSite", "ShortName" }, values = { "glass.example", "EPSGLASS" };
            Assert.True(m_sage.SupplierCreate(ref reference, ref name, ref country, ref currency, ref shortName, ref a1, ref a2, ref a3, ref city, ref county, ref postcode, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref contactName, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref tax, ref taxNo, ref fields, ref values));
            var epsilon = Sage.Accounting.PurchaseLedger.SuppliersFactory.Factory.CreateNew()["S0002"];
            Assert.Equal("Zug", epsilon.MainAddress.City);
            Assert.Equal("CHF", epsilon.SupplierAccount.Currency.CurrencyISOCode.Code);
            Assert.Equal("glass.example", epsilon.MainWebSite);
            Assert.Equal("EPSGLASS", epsilon.ShortName);
            // The tax code passed as the string "1" is stored as the short code 1.
            Assert.Equal((short)1, epsilon.DefaultTaxCode.Code);

            var contact = new Contact { CompanyName = "Zeta Tubes", CountryCode = "GB", Address1 = "2 Dock Road", FullName = "Zed Tube" };
            string prefix = "S", format = "{0:0000}";
            int number = 1;
            // The contact form numbers like CustomerCreate; S0001 and S0002 now exist, so the new
            // supplier becomes S0003.
            Assert.True(m_sage.SupplierCreate(ref contact, ref prefix, ref format, ref number));
            Assert.Equal("S0003", contact.CompanyAccount);
            Assert.Equal(new[] { "S0001", "S0002", "S0003" }, Keys(m_sage.SupplierGetCodes));
        }

        [Fact]
        public void StockItemCreate_sets_warehouse_supplier_options_and_override_fields()
        {
            string code = "TIP-10", name = "Tips 10ul", group = "PIP", warehouse = "Main", bin = "A1", supplier = "S0001", supplierCode = "G-TIP10", leadUnit = "Week", expiry = "", bom = "BOM Component", tax = "1", label = "Label Required Per Item", unit = "Each", description = "Filter tips", maker = "Gamma", part = "GT10", pick = "", despatch = "";
            float reorder = 5, min = 2, max = 20, minOrder = 10, usualOrder = 50, listPrice = 4.5f, precision = 1;
            bool preferred = true, salesOrder = false;
            int leadTime = 2, months = 12;
            // Override paths may be dotted. "TaxCode.Code" = "0" replaces the tax argument "1",
            // and the revenue nominal path sets reference 4000.
            string[] fields = { "AllowSalesOrder", "StandardCost", "TaxCode.Code", "StockItemNominalCodes.Revenue.Reference" };
            string[] values = { "True", "12.5", "0", "4000" };
            // Text options map to enums: "Week" to TimeUnitEnum.Week, "BOM Component" to
            // Component, and "Label Required Per Item" to LabelRequiredPerItem.
            Assert.True(m_sage.StockItemCreate(ref code, ref name, ref group, ref warehouse, ref bin, ref reorder, ref min, ref max, ref supplier, ref supplierCode, ref preferred, ref leadTime, ref leadUnit, ref minOrder, ref usualOrder, ref listPrice, ref months, ref bom, ref tax, ref label, ref unit, ref precision, ref description, ref salesOrder, ref maker, ref part, ref pick, ref despatch, ref fields, ref values));

            StockItem item = new StockItems()["TIP-10"];
            Assert.Equal("Pipettes", item.ProductGroup.Description);
            Assert.Equal("A1", item.WarehouseItems.Single().Bins.Single());
            // The float maximum of 20 is stored as the decimal level 20m.
            Assert.Equal(20m, item.WarehouseItems[0].MaximumLevel);
            Assert.Equal("G-TIP10", item.Suppliers.First.SupplierStockCode);
            Assert.Equal(TimeUnitEnum.Week, item.Suppliers.First.LeadTimeUnit);
            Assert.Equal(BOMItemTypeEnum.Component, item.BOMItemType);
            Assert.Equal(LabelPrintingOptionTypeEnum.LabelRequiredPerItem, item.LabelPrintingOptionType);
            Assert.Equal("Each", item.StockUnitOfMeasure.Unit.Name);
            Assert.True(item.AllowSalesOrder);
            Assert.Equal(12.5m, item.StandardCost);
            Assert.Equal((short)0, item.TaxCode.Code);
            Assert.Equal("4000", item.StockItemNominalCodes[1].NominalCode.Reference);

            // Without a warehouse the item is saved with no location: the code allows the host's warning.
            code = "SVC-CAL"; name = "Calibration"; group = "SRV"; warehouse = ""; supplier = ""; bom = ""; label = ""; unit = ""; fields = null;
            Assert.True(m_sage.StockItemCreate(ref code, ref name, ref group, ref warehouse, ref bin, ref reorder, ref min, ref max, ref supplier, ref supplierCode, ref preferred, ref leadTime, ref leadUnit, ref minOrder, ref usualOrder, ref listPrice, ref months, ref bom, ref tax, ref label, ref unit, ref precision, ref description, ref salesOrder, ref maker, ref part, ref pick, ref despatch, ref fields, ref values));
            // Empty warehouse, supplier, BOM, label and unit values, with no override fields,
            // still save the item, and its status is NoLocation.
            Assert.Equal(StockItemStatusEnum.NoLocation, new StockItems()["SVC-CAL"].StockItemStatus);
        }

        [Fact]
        public void A_duplicate_account_or_stock_code_is_refused()
        {
            string reference = "C0001", name = "Alpha Again", country = "GB", currency = "", e = "", contactName = "Al Pha";
            string[] none = null;
            // The explicit-reference form of CustomerCreate throws InvalidOperationException for
            // an existing reference, while the stock create below throws ApplicationException.
            var ex = Assert.Throws<InvalidOperationException>(() => m_sage.CustomerCreate(ref reference, ref name, ref country, ref currency, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref contactName, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref e, ref none, ref none));
            Assert.Contains("Reference 'C0001' already exists", ex.Message);
            // The refused create leaves the existing customer's name unchanged.
            Assert.Equal("Alpha Labs", new Sage.Accounting.SalesLedger.Customers()["C0001"].Name);

            string code = "PIP-100", group = "PIP", warehouse = "Main", leadUnit = "Day";
            float zero = 0, precision = 1;
            bool no = false;
            int nought = 0;
            var stockEx = Assert.Throws<ApplicationException>(() => m_sage.StockItemCreate(ref code, ref name, ref group, ref warehouse, ref e, ref zero, ref zero, ref zero, ref e, ref e, ref no, ref nought, ref leadUnit, ref zero, ref zero, ref zero, ref nought, ref e, ref e, ref e, ref e, ref precision, ref e, ref no, ref e, ref e, ref e, ref e, ref none, ref none));
            // The stock error wraps the Sage message "Code 'PIP-100' already exists" after a fixed
            // prefix.
            Assert.Contains("Fatal Error creating Stock Item in Sage 200.", stockEx.Message);
            Assert.Contains("Code 'PIP-100' already exists", stockEx.Message);
            // The existing stock item keeps its seeded name after the refused create.
            Assert.Equal("Pipette PIP-100", new StockItems()["PIP-100"].Name);
        }
    }
}
