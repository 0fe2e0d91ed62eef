using System;
using hit.CRM;

namespace hit.Document
{
    /// <summary>
    /// A quote document: header (code, dates, customer order number, tax, discounts, carriage, notes), the sold-to and
    /// ship-to contacts, and its line items.
    /// </summary>
    public class Document
    {
        private LineItem[] m_lineItems = new LineItem[0];

        public Document()
        {
            ContactSoldAddress = new Contact();
            ContactShipAddress = new Contact();
        }

        public string Code { get; set; }
        public DateTime DocumentDate { get; set; }
        public DateTime DueDate { get; set; }
        public string CustomerPO { get; set; }
        public string VATNumber { get; set; }
        public string DocTaxCode { get; set; }
        /// <summary>The document's tax rate as text.</summary>
        public string DocTaxRate { get; set; }
        public float NetPrice { get; set; }
        public float TaxPrice { get; set; }
        public float OrderDiscount { get; set; }
        public int EarlySettlementDays { get; set; }
        public float EarlySettlementDiscount { get; set; }
        public double ExchangeRate { get; set; }
        public float CarriageSales { get; set; }
        public float CarriageSalesCost { get; set; }
        public string SupplyFromWarehouse { get; set; }
        /// <summary>The number the accounts gave the document it was transferred as.</summary>
        public int SageSalesDocNo { get; set; }
        public Contact ContactSoldAddress { get; set; }
        public Contact ContactShipAddress { get; set; }
        public string SalesNotes01 { get; set; }
        public string SalesNotes02 { get; set; }
        public string SalesNotes03 { get; set; }
        public string SalesNotes04 { get; set; }
        public string SalesNotes05 { get; set; }
        public string SalesNotes06 { get; set; }
        public string PurchaseNotes01 { get; set; }
        public string PurchaseNotes02 { get; set; }
        public string PurchaseNotes03 { get; set; }
        public string PurchaseNotes04 { get; set; }
        public string PurchaseNotes05 { get; set; }
        public string PurchaseNotes06 { get; set; }

        public LineItem[] LineItems
        {
            get { return m_lineItems; }
            set { m_lineItems = value ?? new LineItem[0]; }
        }

        public LineItem get_LineItems(int index)
        {
            return m_lineItems[index];
        }

        /// <summary>The number of lines; setting it adds empty lines or drops lines at the end.</summary>
        public int NumLineItems
        {
            get { return m_lineItems.Length; }
            set
            {
                int count = m_lineItems.Length;
                Array.Resize(ref m_lineItems, value);
                for (int i = count; i < value; i++)
                    m_lineItems[i] = new LineItem();
            }
        }

        /// <summary>True when the text has a character outside printable ASCII.</summary>
        public bool HasNonStdChars(ref string text)
        {
            foreach (char c in text ?? "")
            {
                if (c < ' ' || c > '~')
                    return true;
            }
            return false;
        }

        /// <summary>Lists the product lines whose code has a non-standard character ("code{sep}name{newline}" each).</summary>
        public bool HasNonStdChars(ref string list, ref string separator, ref string newLine)
        {
            return ListProducts(l => { string code = l.CodeSales; return HasNonStdChars(ref code); }, ref list, separator, newLine);
        }

        /// <summary>Lists the product lines whose code is longer than the length given.</summary>
        public bool HasCodesLongerThan(ref int length, ref string list, ref string separator, ref string newLine)
        {
            int max = length;
            return ListProducts(l => (l.CodeSales ?? "").Length > max, ref list, separator, newLine);
        }

        /// <summary>Lists the product lines whose short name is longer than the length given.</summary>
        public bool HasShortNamesLongerThan(ref int length, ref string list, ref string separator, ref string newLine)
        {
            int max = length;
            return ListProducts(l => (l.ShortNameSales ?? "").Length > max, ref list, separator, newLine);
        }

        private bool ListProducts(Func<LineItem, bool> test, ref string list, string separator, string newLine)
        {
            bool found = false;
            foreach (LineItem line in m_lineItems)
            {
                if (line.LineType == hitLineType.Product && test(line))
                {
                    list += line.CodeSales + separator + line.ShortNameSales + newLine;
                    found = true;
                }
            }
            return found;
        }
    }
}
