/*
 * Posts a quote document to the accounts as a sales order, pro-forma, invoice, credit note and
 * purchase order, and checks the records that come back. Quote builds a document with four lines
 * of different types, and Line fills in each line's prices. Each test gets its own instance, so
 * the seeding and connecting in the field initialisers happen once per test, and Dispose
 * disconnects afterwards. The transfer methods take long lists of ref flags, passed through the
 * shared fields T, F and E.
 */
using System;
using System.Linq;
using hit.Document;
using Sage.Accounting.POP;
using Sage.Accounting.SOP;
using Xunit;

namespace hit.Cyralia.Tests
{
    /// <summary>A quote document transferred to the accounts as order, pro-forma, invoice, credit note and purchase order.</summary>
    public class DocumentTransferTests : IDisposable
    {
        private readonly Sage.Accounting.Company m_company = AccountsHost.Seed();
        private readonly Functions m_sage = AccountsHost.Connect();
        /// <summary>
        /// These are fields and not literals because ref arguments must be variables; a call that
        /// writes through one changes it for the rest of that test.
        /// </summary>
        private bool T = true, F = false;
        private string E = "", Shipping = "SHIPPING", ShippingText = "Shipping Cost";

        public void Dispose()
        {
            m_sage.Disconnect();
        }

        /// <summary>
        /// The line nets add up to the header: 2×50 = 100, 0 for the comment, 15 for the charge and
        /// 85 for the free text, giving 200. Tax at 17.5% of 200 is 35.
        /// </summary>
        private static hit.Document.Document Quote(string code, string account = "C0001")
        {
            var doc = new hit.Document.Document { Code = code, DocumentDate = DateTime.Today, DueDate = DateTime.Today.AddDays(30), CustomerPO = "PO-77", DocTaxCode = "1", DocTaxRate = "17.5", NetPrice = 200f, TaxPrice = 35f, CarriageSales = 10f, ExchangeRate = 1 };
            doc.ContactSoldAddress.CompanyAccount = account;
            doc.ContactShipAddress.CompanyName = "Alpha Labs Stores";
            doc.ContactShipAddress.Address1 = "9 Quay";
            doc.NumLineItems = 4;
            Line(doc, 0, hitLineType.Product, "PIP-100", "Pipette", 2f, 50f);
            Line(doc, 1, hitLineType.CommentLine, "", "Handle with care", 0f, 0f);
            Line(doc, 2, hitLineType.Charge, "HANDLING", "Handling", 1f, 15f);
            Line(doc, 3, hitLineType.FreetextLine, "", "Calibration service", 1f, 85f);
            return doc;
        }

        private static void Line(hit.Document.Document doc, int i, hitLineType type, string code, string name, float quantity, float price)
        {
            // Callers set NumLineItems to cover index i before calling Line.
            LineItem line = doc.get_LineItems(i);
            line.LineType = type;
            line.CodeSales = code;
            line.ShortNameSales = name;
            line.Quantity = quantity;
            // Cost is set equal to price, so the purchase order side sees the same amounts as the
            // sales side.
            line.UnitPrice = line.UnitCost = price;
            // For a sub total line the quantity is 0, so its NetPrice is 0 whatever price is
            // passed.
            line.NetPrice = line.NetCost = price * quantity;
            line.Taxable = true;
            line.TaxRate = 17.5f;
            line.VendorName = "Gamma Supplies";
        }

        private bool SalesOrderCreate(hit.Document.Document doc)
        {
            // The flag list ends with the Shipping code and the ShippingText description; the
            // added shipping line appears later as "Shipping Cost".
            return m_sage.SalesOrderCreate(ref doc, ref F, ref F, ref T, ref T, ref F, ref F, ref F, ref F, ref F, ref F, ref F, ref F, ref E, ref F, ref F, ref F, ref E, ref E, ref F, ref F, ref F, ref F, ref F, ref F, ref F, ref T, ref Shipping, ref ShippingText);
        }

        [Fact]
        public void DocumentCheckLineItems_finds_the_codes_and_replaces_or_marks_unknown_ones()
        {
            var doc = Quote("1001");
            string taxable = "PIP-DEF-T", nonTaxable = "PIP-DEF-N", chargeT = "", chargeN = "";
            var progress = new frmProgress();
            Assert.True(m_sage.DocumentCheckLineItems(ref doc, ref T, ref taxable, ref nonTaxable, ref F, ref chargeT, ref chargeN, ref progress, ref F));
            // The progress form's sub-process value reaches the number of lines checked, here 4.
            Assert.Equal(doc.NumLineItems, progress.GetSubProcessValue());

            // Unknown products allowed: the default code is taken and the line passes; an unknown charge is not allowed here.
            doc.get_LineItems(0).CodeSales = "NOPE";
            // With unknown products allowed, the unknown code is replaced by the taxable default
            // because the line is taxable.
            Assert.True(m_sage.DocumentCheckLineItems(ref doc, ref T, ref taxable, ref nonTaxable, ref F, ref chargeT, ref chargeN, ref progress, ref F));
            Assert.Equal("PIP-DEF-T", doc.get_LineItems(0).CodeSales);
            doc.get_LineItems(2).CodeSales = "NO-CHARGE";
            // The unknown charge code fails the whole check and marks only that line with
            // LineError.
            Assert.False(m_sage.DocumentCheckLineItems(ref doc, ref T, ref taxable, ref nonTaxable, ref F, ref chargeT, ref chargeN, ref progress, ref F));
            Assert.True(doc.get_LineItems(2).LineError);
            Assert.False(doc.get_LineItems(0).LineError || doc.get_LineItems(1).LineError);

            taxable = "MISSING";
            // A default code that does not exist throws, rather than returning false.
            var ex = Assert.Throws<ApplicationException>(() => m_sage.DocumentCheckLineItems(ref doc, ref T, ref taxable, ref nonTaxable, ref F, ref chargeT, ref chargeN, ref progress, ref F));
            Assert.Contains("Product Default Taxable Stock Code 'MISSING' could not be found", ex.Message);
        }

        [Fact]
        public void SalesOrderCreate_transfers_every_line_and_can_be_counted_and_deleted()
        {
            var doc = Quote("1001");
            Assert.True(SalesOrderCreate(doc));
            // A numeric document code is written back as the accounts document number.
            Assert.Equal(1001, doc.SageSalesDocNo);

            string field = "DocumentNo", value = "1001", op = "=";
            Assert.Equal(1, m_sage.SalesOrderCount(ref field, ref value, ref op));
            SOPOrder order = new SOPOrders().First;
            Assert.Equal("PO-77", order.CustomerDocumentNo);
            Assert.Equal("Alpha Labs Stores", order.SOPDocDelAddress.PostalName);
            // The product line's description joins the name and the code, and the shipping line is
            // added last.
            Assert.Equal(new[] { "Pipette PIP-100", "Handle with care", "Handling", "Calibration service", "Shipping Cost" }, order.Lines.Cast<SOPOrderReturnLine>().Select(l => l.ItemDescription));
            var product = (SOPStandardItemLine)order.Lines[0];
            Assert.Equal(2m, product.LineQuantity);
            Assert.Equal(50m, product.UnitSellingPrice);
            Assert.Equal("Main", product.WarehouseItem.Warehouse.Name);
            Assert.Equal((short)1, product.TaxCode.Code);

            Assert.True(m_sage.SalesOrderDelete(ref field, ref value, ref op));
            Assert.Equal(0, m_sage.SalesOrderCount(ref field, ref value, ref op));
        }

        [Fact]
        public void SalesOrderCreate_refuses_unknown_customer_taken_number_and_short_stock()
        {
            var ex = Assert.Throws<ApplicationException>(() => SalesOrderCreate(Quote("1001", "C0404")));
            Assert.Contains("The Customer Account 'C0404' could not be found in Sage.", ex.Message);

            Assert.True(SalesOrderCreate(Quote("1001")));
            ex = Assert.Throws<ApplicationException>(() => SalesOrderCreate(Quote("1001")));
            // Posting a second order under a taken number throws with both the general and the
            // specific message.
            Assert.Contains("Fatal Error posting the Sales Order to Sage 200.", ex.Message);
            Assert.Contains("Document number '1001' is already in use.", ex.Message);

            // A number that is not numeric is posted and kept, only not written back.
            Assert.True(SalesOrderCreate(Quote("SO-1003")));
            string field = "DocumentNo", value = "SO-1003", op = "=";
            Assert.Equal(1, m_sage.SalesOrderCount(ref field, ref value, ref op));

            var doc = Quote("1002");
            // Raising the quantity from 2 to 80 makes the order fail with a free-stock error for
            // that item.
            doc.get_LineItems(0).Quantity = 80f;
            ex = Assert.Throws<ApplicationException>(() => SalesOrderCreate(doc));
            Assert.Contains("A Warehouse View with Free Stock Available could not be found for Stock Item 'PIP-100'.", ex.Message);
        }

        [Fact]
        public void SalesProFormaInvoiceCreate_posts_with_the_document_number()
        {
            var doc = Quote("2001");
            Assert.True(m_sage.SalesProFormaInvoiceCreate(ref doc, ref F, ref F, ref T, ref T, ref F, ref F, ref F, ref F, ref F, ref F, ref F, ref F, ref E, ref F, ref F, ref F, ref E, ref E, ref F, ref F, ref F, ref F, ref T, ref Shipping, ref ShippingText));
            Assert.Equal(2001, doc.SageSalesDocNo);
            string field = "DocumentNo", value = "2001", op = "=";
            // A pro-forma is not counted as a sales order under the same number.
            Assert.Equal(0, m_sage.SalesOrderCount(ref field, ref value, ref op));

            // Only sub totals asked for, of a sub total and a running sub total; a number that is not numeric is kept.
            doc = Quote("PF-2002");
            doc.NumLineItems = 6;
            Line(doc, 4, hitLineType.SubTotal, "", "Sub total", 0f, 100f);
            Line(doc, 5, hitLineType.RunningSubTotal, "", "Running total", 0f, 200f);
            // This call differs from the one above only in the sixth flag.
            Assert.True(m_sage.SalesProFormaInvoiceCreate(ref doc, ref F, ref F, ref T, ref T, ref F, ref T, ref F, ref F, ref F, ref F, ref F, ref F, ref E, ref F, ref F, ref F, ref E, ref E, ref F, ref F, ref F, ref F, ref T, ref Shipping, ref ShippingText));
            var comments = new Proformas().Cast<SOPProforma>().Last().Lines.Cast<SOPOrderReturnLine>().Select(l => l.ItemDescription).ToList();
            Assert.Contains(comments, c => c.StartsWith("Sub total ("));
            Assert.DoesNotContain(comments, c => c.StartsWith("Running total"));
        }

        /// <summary>
        /// An empty subclass gives the generic collection a concrete type to enumerate pro-formas
        /// with.
        /// </summary>
        private class Proformas : Sage.ObjectStore.PersistentObjectCollection<SOPProforma>
        {
        }

        [Fact]
        public void SalesInvoiceCreate_and_SalesCreditNoteCreate_post_to_the_customer_balance()
        {
            string account = "C0001";
            var doc = Quote("3001");
            Assert.True(m_sage.SalesInvoiceCreate(ref doc, ref F));
            // Invoice and credit note numbers come from the accounts in sequence, 1 and then 2,
            // not from the Code 3001.
            Assert.Equal(1, doc.SageSalesDocNo);
            Assert.Equal(335f, m_sage.CustomerBalanceGet(ref account));

            Assert.True(m_sage.SalesCreditNoteCreate(ref doc, ref F));
            Assert.Equal(2, doc.SageSalesDocNo);
            // The credit note lowers the balance from 335 to 100. The drop of 235 is the net 200
            // plus tax 35.
            Assert.Equal(100f, m_sage.CustomerBalanceGet(ref account));

            var unknown = Quote("3002", "C0404");
            // For an unknown customer, invoice creation returns false instead of throwing.
            Assert.False(m_sage.SalesInvoiceCreate(ref unknown, ref F));
        }

        [Fact]
        public void PurchaseOrderCreate_transfers_the_suppliers_lines_and_can_be_counted_and_deleted()
        {
            var doc = Quote("NEW");
            // Only lines whose VendorName matches the supplier are transferred, so the free-text
            // line drops out and no shipping line is added.
            doc.get_LineItems(3).VendorName = "Other Vendor";
            string supplier = "Gamma Supplies", documentNo = "";
            Assert.True(m_sage.PurchaseOrderCreate(ref doc, ref supplier, ref documentNo, ref F, ref F, ref T, ref T, ref F, ref F, ref F, ref T, ref F, ref F, ref F, ref F, ref F, ref F, ref E, ref F, ref F));
            // The new purchase order's number is written back into documentNo, and the count and
            // delete calls below use it.
            Assert.Equal("1", documentNo);

            POPOrder order = new POPOrders().First;
            Assert.Equal("Gamma Supplies", order.Supplier.Name);
            Assert.Equal(new[] { "Pipette PIP-100", "Handle with care", "Handling" }, order.Lines.Cast<POPOrderReturnLine>().Select(l => l.ItemDescription));

            string field = "DocumentNo", op = "=";
            Assert.Equal(1, m_sage.PurchaseOrderCount(ref field, ref documentNo, ref op));
            Assert.True(m_sage.PurchaseOrderDelete(ref field, ref documentNo, ref op));
            Assert.Equal(0, m_sage.PurchaseOrderCount(ref field, ref documentNo, ref op));

            supplier = "Nobody Ltd";
            // An unknown supplier name throws, with the name in the message.
            var ex = Assert.Throws<ApplicationException>(() => m_sage.PurchaseOrderCreate(ref doc, ref supplier, ref documentNo, ref F, ref F, ref T, ref T, ref F, ref F, ref F, ref T, ref F, ref F, ref F, ref F, ref F, ref F, ref E, ref F, ref F));
            Assert.Contains("The Supplier Account for 'Nobody Ltd' could not be found in Sage.", ex.Message);
        }
    }
}
