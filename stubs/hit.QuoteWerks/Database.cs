// Stand-in for the QuoteWerks quoting program's database: vendor details (ActiveDocument.Vendors).
using System.Text.RegularExpressions;

namespace hit.QuoteWerks
{
    public class Database
    {
        public Database(ref string edition, bool rehosted, ref string server, ref string logon, ref string password, ref string dbName, ref string owner, ref int dbType)
        {
        }

        /// <summary>Replaces each %Vendor.Field% with the vendor's value from the database.</summary>
        public string ParseMacroStringSupplier(ref string vendorName, ref string template)
        {
            System.Collections.Generic.Dictionary<string, string> vendor;
            ActiveDocument.Vendors.TryGetValue(vendorName ?? "", out vendor);
            return Regex.Replace(template ?? "", "%Vendor\\.([A-Za-z0-9_]+)%", m =>
            {
                string v;
                return vendor != null && vendor.TryGetValue(m.Groups[1].Value, out v) ? v : "";
            });
        }
    }
}
