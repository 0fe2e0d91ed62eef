using System;
using System.Xml;

namespace hit.Shared.Config
{
    /// <summary>
    /// One options file (cit_main.xml, cit_doc.xml):
    /// &lt;options&gt;&lt;option name="SageLogon"&gt;...&lt;/option&gt;
    /// &lt;document type="Quote" status="Open"&gt;&lt;option name="..."&gt;...&lt;/option&gt;&lt;/document&gt;&lt;/options&gt;.
    /// An option that is not there reads as "".
    /// </summary>
    public class Settings
    {
        private readonly XmlDocument xml = new XmlDocument();

        public Settings(ref string file)
        {
            try
            {
                xml.Load(file);
                Initialised = xml.DocumentElement != null;
            }
            catch (Exception)
            {
                Initialised = false;
            }
        }

        /// <summary>True when the file was read.</summary>
        public bool Initialised { get; private set; }

        public string GetOption(ref string name)
        {
            return Read(xml.DocumentElement, name);
        }

        /// <summary>The option for one document type and status; where the file has none there, the general one.</summary>
        public string GetOption(ref string docType, ref string docStatus, ref string name)
        {
            if (!Initialised) return "";
            foreach (XmlElement doc in xml.DocumentElement.SelectNodes("document"))
            {
                if (string.Compare(doc.GetAttribute("type"), docType, true) == 0 &&
                    (doc.GetAttribute("status") == "" || string.Compare(doc.GetAttribute("status"), docStatus, true) == 0))
                {
                    var node = doc.SelectSingleNode("option[@name='" + name + "']");
                    if (node != null) return node.InnerText;
                }
            }
            return GetOption(ref name);
        }

        private string Read(XmlElement parent, string name)
        {
            if (!Initialised) return "";
            var node = parent.SelectSingleNode("option[@name='" + name + "']");
            return node == null ? "" : node.InnerText;
        }
    }
}
