/*
 * Puts two companies in the accounting library's installed-company list and fills the first with
 * the records the document transfer tests look up, then gives those tests a link signed in to it.
 * Seed must run before Connect, since Connect signs in by the company's name. Parallel runs are
 * turned off for the assembly because every seed clears the shared company list.
 */
using System;
using Sage.Accounting;
using Sage.Accounting.NominalLedger;
using Sage.Accounting.POP;
using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.SalesLedger;
using Sage.Accounting.SOP;
using Sage.Accounting.Stock;
using Sage.Accounting.SystemManager;
using Sage.Accounting.TaxModule;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace hit.Cyralia.Tests
{
    /// <summary>Sets up the stand-in accounting host the way its administrator would: two companies, the first with its lists and accounts.</summary>
    internal static class AccountsHost
    {
        public const string CompanyName = "Lab Instruments Ltd";

        public static Company Seed()
        {
            var company = new Company(CompanyName);
            // Clearing the list first means every call starts over with exactly these two
            // companies, so each test instance can seed again.
            Application.InstalledCompanies.Clear();
            Application.InstalledCompanies.Add(company);
            Application.InstalledCompanies.Add(new Company("Second Ltd"));
            company.SOPUserPermission.OverridePricesDiscounts = true;

            // Records are saved while the application is connected with this company active.
            // Disconnect at the end closes that connection before the link signs in.
            var app = new Application();
            app.Connect();
            app.ActiveCompany = company;
            var gb = Save(new CountryCode { Code = "GB", Name = "United Kingdom" });
            Save(new CountryCode { Code = "CH", Name = "Switzerland" });
            var gbp = Save(new FinancialCurrency { Name = "Pound Sterling" });
            gbp.CurrencyISOCode.Code = "GBP";
            Save(new FinancialCurrency { Name = "Swiss Franc" }).CurrencyISOCode.Code = "CHF";
            // Tax code 1 at 17.5% matches the rate on the quote documents and is the default for
            // both accounts that use it.
            var standard = Save(new TaxCode { Code = 1, Name = "Standard", TaxRate = 17.5m });
            Save(new TaxCode { Code = 0, Name = "Zero rated", TaxRate = 0m });
            Save(new NominalCode { Reference = "4000", Name = "Sales" });
            Save(new NominalCode { Reference = "5000", Name = "Purchases" });
            Save(new Unit { Name = "Each" });
            Save(new Unit { Name = "Box" });
            var main = Save(new Warehouse { Name = "Main", Description = "Main warehouse" });
            Save(new Warehouse { Name = "Overflow", Description = "Overflow store", UseForSalesTrading = false });
            var pipettes = Save(new ProductGroup { Code = "PIP", Description = "Pipettes" });
            Save(new ProductGroup { Code = "SRV", Description = "Services" });

            // Alpha starts with a balance of 100 and a credit limit of 5000. The invoice test adds
            // to that balance.
            var alpha = new Customer { Reference = "C0001", Name = "Alpha Labs", CountryCode = gb, DefaultTaxCode = standard, AccountBalance = 100m, OrderPriority = "High" };
            alpha.CustomerAccount.Currency = gbp;
            alpha.CustomerAccount.CreditLimit = 5000m;
            Save(alpha);
            Save(new Customer { Reference = "C0002", Name = "Beta Bio", CountryCode = gb });
            var gamma = new Supplier { Reference = "S0001", Name = "Gamma Supplies", CountryCode = gb, DefaultTaxCode = standard };
            gamma.MainAddress.AddressLine1 = "1 Mill Lane";
            gamma.MainAddress.AddressLine4 = "Leeds";
            gamma.MainAddress.PostCode = "LS1 1AA";
            gamma.DefaultContact.FirstName = "Gina";
            gamma.DefaultContact.LastName = "Gamma";
            Save(gamma);

            foreach (string code in new[] { "PIP-100", "PIP-DEF-T", "PIP-DEF-N" })
            {
                var item = new StockItem { Code = code, Name = "Pipette " + code, ProductGroup = pipettes };
                // Each item has 50 free in Main. A sales line asking for 80 is refused for short
                // stock.
                item.AddWarehouse(main).FreeStockAvailable = 50m;
                Save(item);
            }
            Save(new SOPAdditionalCharge { Code = "SHIPPING", Name = "Shipping" });
            Save(new SOPAdditionalCharge { Code = "HANDLING", Name = "Handling" });
            Save(new POPAdditionalCharge { Code = "HANDLING", Name = "Handling" });
            app.Disconnect();
            return company;
        }

        /// <summary>
        /// Update persists the record. Returning the same object lets callers keep a reference to
        /// it, as with gb and standard.
        /// </summary>
        private static T Save<T>(T item) where T : Sage.ObjectStore.PersistentObject
        {
            item.Update();
            return item;
        }

        /// <summary>The accounts link signed in to the seeded company.</summary>
        public static Functions Connect()
        {
            // The company is given in upper case. The values are variables because the Functions
            // constructor takes them by ref.
            string logon = "manager", password = "secret", company = CompanyName.ToUpperInvariant();
            var functions = new Functions(ref logon, ref password, ref company);
            bool load = true;
            // Asserting the connection makes a failed sign-in stop the test at setup.
            Assert.True(functions.Connect(ref load));
            return functions;
        }
    }
}
