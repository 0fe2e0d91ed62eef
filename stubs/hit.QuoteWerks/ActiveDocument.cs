// Stand-in for the QuoteWerks quoting program: the document open in it (header values, line items, contacts).
using System.Collections.Generic;

namespace hit.QuoteWerks
{
    /// <summary>The document open in QuoteWerks; a host (or test) fills it.</summary>
    public static class ActiveDocument
    {
        /// <summary>Header values by QuoteWerks field name (DocType, DocStatus, VatNoRefField...).</summary>
        public static readonly Dictionary<string, string> Values = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>The document's lines.</summary>
        public static readonly List<hit.Document.LineItem> Lines = new List<hit.Document.LineItem>();

        /// <summary>The document's contacts by type (SoldTo, ShipTo, InstallTo).</summary>
        public static readonly Dictionary<string, hit.CRM.Contact> Contacts = new Dictionary<string, hit.CRM.Contact>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>Vendor (supplier) details from the QuoteWerks database by vendor name, then field.</summary>
        public static readonly Dictionary<string, Dictionary<string, string>> Vendors = new Dictionary<string, Dictionary<string, string>>(System.StringComparer.OrdinalIgnoreCase);

        public static void Clear()
        {
            Values.Clear();
            Lines.Clear();
            Contacts.Clear();
            Vendors.Clear();
        }
    }
}
