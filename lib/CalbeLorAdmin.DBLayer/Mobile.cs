using System.Collections.Generic;
using System.Linq;
using System.Xml;
using CalbeLorAdmin.DBLayer.SAA;
using CalbeLorAdmin.DBSchema.Mobile;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>The documents the mobile clients download (tblMobileSchemaAndManifest).</summary>
    public static class Mobile
    {
        public static MobileSchemaAndManifest GetSchemaAndManifest()
        {
            MobileSchemaAndManifest ds = new MobileSchemaAndManifest();
            ConfigDb.Load(ds, ds.tblMobileSchemaAndManifest.TableName,
                @"SELECT SchemaDocument AS ""SchemaDocument"", ManifestDocument AS ""ManifestDocument"" FROM tblMobileSchemaAndManifest");
            return ds;
        }

        public static string GetMobileMappings()
        {
            return (string)ConfigDb.Scalar("SELECT MappingsDocument FROM tblMobileSchemaAndManifest");
        }

        /// <summary>
        /// The manifest as the user may use it: an element of the manifest that names a feature (a FeatureGUID attribute)
        /// is left out, with what it holds, unless the user may use that feature. Null where there is no manifest.
        /// </summary>
        public static string GetManifestForUser(int userID)
        {
            MobileSchemaAndManifest sm = GetSchemaAndManifest();
            if (sm.tblMobileSchemaAndManifest.Count != 1 || sm.tblMobileSchemaAndManifest[0].IsManifestDocumentNull())
            {
                return null;
            }
            XmlDocument manifest = new XmlDocument();
            manifest.LoadXml(sm.tblMobileSchemaAndManifest[0].ManifestDocument);
            HashSet<string> allowed = new HashSet<string>(SAAAPI.GetFeatureTargetsForUser(userID).Select(t => t.FeatureGUID.ToLowerInvariant()));
            foreach (XmlElement element in manifest.SelectNodes("//*[@FeatureGUID]").Cast<XmlElement>().ToList())
            {
                if (!allowed.Contains(element.GetAttribute("FeatureGUID").ToLowerInvariant()) && element.ParentNode != null)
                {
                    element.ParentNode.RemoveChild(element);
                }
            }
            return manifest.OuterXml;
        }
    }
}
