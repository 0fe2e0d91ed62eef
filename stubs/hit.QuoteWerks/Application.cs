// Stand-in for the QuoteWerks quoting program's automation link: reads the active document (ActiveDocument).
using System.Text.RegularExpressions;

namespace hit.QuoteWerks
{
    public class Application
    {
        public string GetActiveDocValue(ref string name)
        {
            string value;
            return ActiveDocument.Values.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>Copies the active document's lines and header into doc.</summary>
        public bool LoadDocument(ref hit.Document.Document doc, ref string[] overrides, ref string selectedOnly, hit.Shared.Config.Settings confMain, string source, string source2,
            ref string billTo, ref string shipTo, ref string installTo, ref string codeSales, ref string descSales, ref string codePurchase, ref string descPurchase, ref string vendorField,
            ref string arg1, ref string arg2, ref string arg3, ref string arg4, ref string arg5, ref bool flag1, ref bool flag2)
        {
            if (doc == null) doc = new hit.Document.Document();
            string name = "DocNo";
            doc.Code = GetActiveDocValue(ref name);
            doc.LineItems = ActiveDocument.Lines.ToArray();
            hit.CRM.Contact contact;
            if (ActiveDocument.Contacts.TryGetValue("SoldTo", out contact)) doc.ContactSoldAddress = contact;
            if (ActiveDocument.Contacts.TryGetValue("ShipTo", out contact)) doc.ContactShipAddress = contact;
            return true;
        }

        /// <summary>Replaces each %Field% with the active document's value.</summary>
        public string ParseMacroString(ref string text)
        {
            return Regex.Replace(text ?? "", "%([A-Za-z0-9_]+)%", m => { string n = m.Groups[1].Value; return ActiveDocument.Values.ContainsKey(n) ? GetActiveDocValue(ref n) : m.Value; });
        }

        /// <summary>Replaces each %Item.Property% with that property of line item (0-based).</summary>
        public string ParseMacroStringItem(ref string text, ref int line)
        {
            var item = ActiveDocument.Lines[line];
            return Regex.Replace(text ?? "", "%Item\\.([A-Za-z0-9_]+)%", m =>
            {
                var p = item.GetType().GetProperty(m.Groups[1].Value);
                return p == null ? m.Value : System.Convert.ToString(p.GetValue(item, null));
            });
        }

        public bool GetContactInfo(ref hit.CRM.Contact contact, ref string contactType)
        {
            hit.CRM.Contact found;
            if (!ActiveDocument.Contacts.TryGetValue(contactType ?? "", out found)) return false;
            contact = found;
            return true;
        }
    }
}
