namespace Telbezo.Palplus.PalPlusApi
{
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;

/// <summary>
/// Data object for a backup archive. The file itself may a valid (a complete) archive, or also just a single
/// entry inside a combining archive, which is to be handled during a restore.
/// </summary>
[XmlSchemaProvider("GenerateSchema")]
[XmlRoot(ElementName = "BackupArchive", Namespace = "http://telbezo.ch/pal3/api/v1/")]
public class BackupArchiveData : IXmlSerializable
{
    private string fileName;
    private string comment;
    private DateTime created;
    private BackupTypes backupType;
    private Version version;

    /// <summary>
    /// Initializes a new instance of the <see cref="BackupArchiveData" /> class for de-serialization.
    /// </summary>
    public BackupArchiveData()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BackupArchiveData" /> class. 
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="backupType">Type of the backup.</param>
    /// <param name="created">When the backup was created (UTC time)</param>
    /// <param name="comment">The comment.</param>
    /// <param name="version">The version.</param>
    public BackupArchiveData(string fileName, BackupTypes backupType, DateTime created, string comment, Version version)
    {
        // Throws ArgumentNullException even for an empty name.
        if (string.IsNullOrEmpty(fileName))
        {
            throw new ArgumentNullException("fileName");
        }

        // An empty comment is allowed, only null is rejected, since the comment attribute is
        // always written.
        if (comment == null)
        {
            throw new ArgumentNullException("comment");
        }

        this.fileName = fileName;
        this.comment = comment;
        this.created = created;
        this.backupType = backupType;
        // Version may be null here, but WriteXml would then throw.
        this.version = version;
    }

    /// <summary>
    /// Possible values for the type of the backup.
    /// </summary>
    public enum BackupTypes
    {
        /// <summary>
        /// Backup of the user data.
        /// </summary>
        User,

        /// <summary>
        /// Backup of the installation data.
        /// </summary>
        Installation,

        /// <summary>
        /// Backup of external data. Not supported yet.
        /// </summary>
        External,

        /// <summary>
        /// Backup kept on the machine itself.
        /// </summary>
        Internal
    }

    /// <summary>
    /// Gets the name of the file which is described by this object. This might not always be
    /// the complete file path e.g. to a local file - for meth file transfers, the name is also used
    /// as a part of the user visible message to give the user hints on the context.
    /// </summary>
    public string FileName
    {
        get { return this.fileName; }
    }

    /// <summary>
    /// Gets the comment associated with the backup archive.
    /// </summary>
    public string Comment
    {
        get { return this.comment; }
    }

    /// <summary>
    /// Gets the creation time of the backup archive.
    /// </summary>
    public DateTime Created
    {
        get { return this.created; }
    }

    /// <summary>
    /// Gets the type of the backup.
    /// </summary>
    public BackupTypes BackupType
    {
        get { return this.backupType; }
    }

    /// <summary>
    /// Gets the version of the backup archive.
    /// </summary>
    public Version Version
    {
        get { return this.version; }
    }

    /// <summary>
    /// Reads the backup archive data from its XML representation.
    /// </summary>
    /// <param name="reader">The XML reader.</param>
    public void ReadXml(XmlReader reader)
    {
        // Reading starts on the element with attributes only; all five attributes are required.
        try
        {
            if (!reader.MoveToAttribute("filename"))
            {
                throw new XmlException("missing filename attribute.");
            }

            this.fileName = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("comment"))
            {
                throw new XmlException("missing comment attribute.");
            }

            this.comment = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("created"))
            {
                throw new XmlException("missing created attribute.");
            }

            // Parsed as an xs:dateTime, matching the WriteValue(DateTime) output below.
            this.created = reader.ReadContentAsDateTime();

            if (!reader.MoveToAttribute("backupType"))
            {
                throw new XmlException("missing backupType attribute.");
            }

            this.backupType = (BackupTypes)Enum.Parse(typeof(BackupTypes), reader.ReadContentAsString());

            if (!reader.MoveToAttribute("version"))
            {
                throw new XmlException("missing version attribute.");
            }

            // Version text like "1.2.3" parses; malformed text throws ArgumentException or
            // FormatException, mapped to XmlException below.
            this.version = new Version(reader.ReadContentAsString());

            reader.MoveToElement();
            reader.Skip();
        }
        catch (FormatException)
        {
            throw new XmlException("invalid xml data");
        }
        catch (ArgumentException)
        {
            throw new XmlException("invalid xml data");
        }
    }

    /// <summary>
    /// Writes the backup archive data to its XML representation.
    /// </summary>
    /// <param name="writer">The XML writer.</param>
    public void WriteXml(XmlWriter writer)
    {
        writer.WriteStartAttribute("filename");
        writer.WriteValue(this.fileName);
        writer.WriteEndAttribute();
        writer.WriteStartAttribute("comment");
        writer.WriteValue(this.comment);
        writer.WriteEndAttribute();
        writer.WriteStartAttribute("created");
        writer.WriteValue(this.created);
        writer.WriteEndAttribute();
        writer.WriteStartAttribute("backupType");
        // Written as the enum name, e.g. "User", which Enum.Parse in ReadXml expects.
        writer.WriteValue(this.backupType.ToString());
        writer.WriteEndAttribute();
        writer.WriteStartAttribute("version");
        writer.WriteValue(this.version.ToString());
        // No child content is written, and ReadXml skips past the element.
        writer.WriteEndAttribute();
    }

    /// <summary>This method is a schema generator for BackupArchive XML serialization.</summary>
    public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
    {
        schemaSet.Add(XmlSerialization.PalPlusApiSchema);
        if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
        }

        return new XmlQualifiedName("BackupArchiveType", "http://telbezo.ch/pal3/api/v1/");
    }

    /// <summary>
    /// The schema is provided by <see cref="GenerateSchema"/>.
    /// </summary>
    /// <returns>Always <c>null</c>.</returns>
    public XmlSchema GetSchema()
    {
        return null;
    }
}
}
