/*
 * Holds the WSDL and XSD documents of a service and looks them up by a query key. Init gathers the
 * documents from a MetadataSet, which is read from XML, exported from a contract or given
 * directly. It gives each document a key such as wsdl=wsdl0 or xsd=xsd1 and keeps maps in both
 * directions between keys and documents. It then rewrites each import that has no location so that
 * it points at baseAddress plus the key of the document it refers to. WriteMetadata later writes
 * the document for a key.
 */
using System.Collections.Generic;
using System.ServiceModel.Description;
using System.Xml;
using System.Xml.Schema;
using System.Web.Services.Description;
using System.Globalization;
using ServiceDescription = System.Web.Services.Description.ServiceDescription;

namespace Sysalin.WCFX.Behaviors
{
    sealed class ServiceMetadataInfo
    {
        Dictionary<string, object> _metadataParts = new Dictionary<string, object>();
        /// <summary>
        /// Key to document; one WSDL can sit here twice, under its numbered key and under the plain
        /// key wsdl.
        /// </summary>
        Dictionary<string, object> _docFromQuery = new Dictionary<string, object>();
        /// <summary>
        /// Document to its numbered key, keyed by the document object itself; the import rewriting
        /// reads it.
        /// </summary>
        Dictionary<object, string> _queryFromDoc = new Dictionary<object, string>();
        ServiceDescriptionCollection _wsdls;
        XmlSchemaSet _xsds;
        string _baseAddress;

        public ServiceMetadataInfo(string baseAddress)
        {
            _baseAddress = baseAddress;
        }

        public void Init(XmlReader reader)
        {
            MetadataSet metadataSet = MetadataSet.ReadFrom(reader);
            Init(metadataSet);
        }

        public void Init(ContractDescription contractDescription)
        {
            // Fresh maps, so this overload can run on an instance that was initialized before; the
            // other overloads add to the existing maps, where Dictionary.Add throws
            // ArgumentException on a repeated key.
            _docFromQuery = new Dictionary<string, object>();
            _queryFromDoc = new Dictionary<object, string>();

            WsdlExporter exporter = new WsdlExporter();

            exporter.ExportContract(contractDescription);
            MetadataSet metadataSet = exporter.GetGeneratedMetadata();
            Init(metadataSet);
        }

        public void Init(MetadataSet metadataSet)
        {
            _wsdls = CollectWsdls(metadataSet);
            _xsds = CollectXsds(metadataSet);

            // Keys follow collection order: the first WSDL gets wsdl=wsdl0, the second wsdl=wsdl1,
            // and so on; schemas are numbered separately from xsd=xsd0.
            int i = 0;
            bool specialWsdl = true;
            foreach (ServiceDescription wsdl in _wsdls)
            {
                // Only the first WSDL that declares services also gets the key wsdl; if none does,
                // that key is absent and WriteMetadata returns false for it.
                if (specialWsdl == true && wsdl.Services.Count > 0)
                {
                    specialWsdl = false;
                    _docFromQuery.Add("wsdl", wsdl);
                }

                string query = "wsdl=wsdl" + i.ToString(CultureInfo.InvariantCulture);
                ++i;
                _docFromQuery.Add(query, wsdl);
                _queryFromDoc.Add(wsdl, query);
            }

            i = 0;
            foreach (XmlSchema xsd in _xsds.Schemas())
            {
                string query = "xsd=xsd" + i.ToString(CultureInfo.InvariantCulture);
                ++i;
                _docFromQuery.Add(query, xsd);
                _queryFromDoc.Add(xsd, query);
            }

            // Rewriting runs after every key exists because ChangeImportUrl looks the referred
            // document up in _queryFromDoc.
            foreach (ServiceDescription wsdl in _wsdls)
            {
                ChangeImportUrl(wsdl, _baseAddress);
            }

            foreach (XmlSchema xsd in _xsds.Schemas())
            {
                ChangeImportUrl(xsd, _baseAddress);
            }
        }

        /// <summary>
        /// Returns false for an unknown key; otherwise writes the matching WSDL or schema to writer
        /// and returns true.
        /// </summary>
        public bool WriteMetadata(string key, XmlWriter writer)
        {
            object doc;
            if (_docFromQuery.TryGetValue(key, out doc))
            {
                if (doc is ServiceDescription)
                {
                    ServiceDescription wsdl = (ServiceDescription)doc;
                    wsdl.Write(writer);
                }
                else if (doc is XmlSchema)
                {
                    XmlSchema xsd = (XmlSchema)doc;
                    xsd.Write(writer);
                }
                return true;
            }
            else return false;
        }

        ServiceDescriptionCollection CollectWsdls(MetadataSet metadata)
        {
            ServiceDescriptionCollection wsdls = new ServiceDescriptionCollection();

            foreach (MetadataSection section in metadata.MetadataSections)
            {
                if (section.Metadata is ServiceDescription)
                {
                    wsdls.Add((ServiceDescription)section.Metadata);
                }
            }
            return wsdls;
        }

        XmlSchemaSet CollectXsds(MetadataSet metadata)
        {
            XmlSchemaSet xsds = new XmlSchemaSet();

            foreach (MetadataSection section in metadata.MetadataSections)
            {
                if (section.Metadata is XmlSchema)
                {
                    xsds.Add((XmlSchema)section.Metadata);
                }
            }
            return xsds;
        }
        /// <summary>
        /// Imports that already carry a Location are kept; the others are matched by namespace
        /// against the collected WSDLs, so with baseAddress B and a match keyed wsdl=wsdl1 the
        /// location becomes B?wsdl=wsdl1. Schemas embedded in the WSDL's types section are
        /// rewritten as well.
        /// </summary>
        void ChangeImportUrl(ServiceDescription wsdlDoc, string baseAddress)
        {
            foreach (Import import in wsdlDoc.Imports)
            {
                if (!string.IsNullOrEmpty(import.Location))
                    continue;

                // A null namespace is looked up as the empty one; a null result leaves the import
                // without a location.
                ServiceDescription referred = _wsdls[import.Namespace ?? string.Empty];
                if (referred != null)
                {
                    string query = _queryFromDoc[referred];
                    import.Location = baseAddress + "?" + query;
                }
            }

            if (wsdlDoc.Types != null)
            {
                foreach (XmlSchema xsd in wsdlDoc.Types.Schemas)
                {
                    ChangeImportUrl(xsd, baseAddress);
                }
            }
        }

        /// <summary>
        /// Handles imports, includes and redefines that lack a schemaLocation: an import names its
        /// own namespace, and the others use this schema's target namespace.
        /// </summary>
        void ChangeImportUrl(XmlSchema xsdDoc, string baseAddress)
        {
            foreach (XmlSchemaObject o in xsdDoc.Includes)
            {
                XmlSchemaExternal external = o as XmlSchemaExternal;
                if (external != null && string.IsNullOrEmpty(external.SchemaLocation))
                {
                    string schemaNamespace = external is XmlSchemaImport ? ((XmlSchemaImport)external).Namespace : xsdDoc.TargetNamespace;

                    // Takes the first schema in the set with that namespace other than this one;
                    // if there is none, the location stays empty.
                    foreach (XmlSchema referred in _xsds.Schemas(schemaNamespace ?? string.Empty))
                    {
                        if (referred == xsdDoc)
                            continue;

                        string query = _queryFromDoc[referred];
                        external.SchemaLocation = baseAddress + "?" + query;
                        break;
                    }
                }
            }
        }
    }
}
