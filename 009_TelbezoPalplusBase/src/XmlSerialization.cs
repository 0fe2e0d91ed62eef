using System;
using System.IO;
using System.Reflection;
using System.Xml.Schema;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    ///  Provides XML-serialization related functions
    /// </summary>
    public static class XmlSerialization
    {
        public const string PalPlusApiBaseNamespaceURI = "http://telbezo.ch/pal3/base/v1/";
        public const string PalPlusApiNamespaceURI = "http://telbezo.ch/pal3/api/v1/";
        public const string PalPlusInternalNamespaceURI = "http://telbezo.ch/pal3/internal/v1/";
        public const string MachineObjectStoreNamespaceURI = "http://telbezo.ch/pal3/objectstore/v1/";
        public const string PalPlusIntegrationNamespaceURI = "http://telbezo.ch/pal3/integration/v1/";
        public const string PalPlusDataContractNamespaceURI = "http://telbezo.ch/pal3/datacontract/v1/";

        // Further names the callers use for the namespaces above.
        public const string PalPlusApiNamespace = PalPlusApiNamespaceURI;
        public const string PalPlusApiNamespaceUri = PalPlusApiNamespaceURI;
        public const string PalPlusApiSchemaNamespace = PalPlusApiNamespaceURI;
        public const string Namespace = PalPlusApiNamespaceURI;
        public const string PalPlusApiBaseNamespace = PalPlusApiBaseNamespaceURI;
        public const string PalPlusApiBaseNamespaceUri = PalPlusApiBaseNamespaceURI;
        public const string PalBaseSchemaNamespace = PalPlusApiBaseNamespaceURI;
        public const string XsiSchemaNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Current PAL+ API level.
        /// </summary>
        /// <value><c>0.0.6</c></value>
        public static readonly Version Version = new Version(0, 0, 6);

        private static readonly XmlSchema palPlusApiSchema;
        private static readonly XmlSchema palPlusApiBaseSchema;

        /// <summary>
        /// Loads the XML schemes for PAL+
        /// </summary>
        static XmlSerialization()
        {
            // If either schema fails to load, both are replaced with empty schemas, so the
            // properties never return null from this path.
            try
            {
                palPlusApiSchema = ReadXmlSchema("PalPlusSchema.xsd");
                palPlusApiBaseSchema = ReadXmlSchema("PalPlusBaseTypes.xsd");
                if (palPlusApiSchema == null || palPlusApiBaseSchema == null)
                {
                    throw new FileNotFoundException("PAL+ XML schema not found");
                }
            }
            catch (Exception)
            {
                palPlusApiSchema = new XmlSchema();
                palPlusApiBaseSchema = new XmlSchema();
            }
        }

        /// <summary>
        /// The PAL+ XML scheme for the users (having limited data access)
        /// </summary>
        /// <value>The PAL3 API schema.</value>
        public static XmlSchema PalPlusApiSchema
        {
            get { return palPlusApiSchema; }
        }

        /// <summary>
        /// The common PAL+ XML scheme for users and integrators (having full data access)
        /// </summary>
        /// <value>The PAL3 API base schema.</value>
        public static XmlSchema PalPlusApiBaseSchema
        {
            get { return palPlusApiBaseSchema; }
        }

        /// <summary>
        /// Reads the XML schema.
        /// </summary>
        /// <param name="xmlSchemaFileName">Name of the XML schema file.</param>
        /// <returns>Returns the read schema file if it was available, else null</returns>
        private static XmlSchema ReadXmlSchema(string xmlSchemaFileName)
        {
            XmlSchema _xmlSchema = null;

            // The manifest resource name is the namespace prefix plus the file name.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Telbezo.Palplus.Base." + xmlSchemaFileName))
            {
                if (stream != null)
                {
                    _xmlSchema = XmlSchema.Read(stream, null);
                }
            }

            // Falls back to a file with that name, resolved against the current directory.
            if (_xmlSchema == null && File.Exists(xmlSchemaFileName))
            {
                using (Stream s = new FileStream(xmlSchemaFileName, FileMode.Open, FileAccess.Read))
                {
                    _xmlSchema = XmlSchema.Read(s, null);
                    s.Close();
                }
            }

            return _xmlSchema;
        }
    }
}
