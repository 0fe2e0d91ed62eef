// Stand-in for the accounting host's Sage.Common.Schemas: the XML schemas of its workspace fragments. The host's
// schema files are not to be had here, so the set is read from the folder the "WorkspaceSchemaPath" setting names
// (Workspace.xsd, Controller.xsd, Flyout.xsd, Default.xsd); without it the set is empty and validation reports
// the schema as not found.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Sage.Common.Schemas
{
    public enum SchemaType
    {
        Default,
        Workspace,
        Controller,
        Flyout
    }

    public static class SchemaHelper
    {
        /// <param name="folder">where the schemas are; null reads the configured folder</param>
        public static IDictionary<SchemaType, XmlSchema> GetAllWorkspaceSchemas(string folder)
        {
            var schemas = new Dictionary<SchemaType, XmlSchema>();
            folder = folder ?? Sage.Common.Utilities.ConfigurationHelper.GetString("WorkspaceSchemaPath", null);
            if (string.IsNullOrEmpty(folder))
                return schemas;
            foreach (SchemaType type in Enum.GetValues(typeof(SchemaType)))
            {
                string path = Path.Combine(folder, type + ".xsd");
                if (!File.Exists(path))
                    continue;
                using (XmlReader reader = XmlReader.Create(path))
                    schemas[type] = XmlSchema.Read(reader, null);
            }
            return schemas;
        }
    }
}
