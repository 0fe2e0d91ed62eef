/*
 * Keeps three name-keyed collections of activity, machine-object and capability descriptions in
 * memory and stores them as one GZip-compressed XML file per description version in a folder under
 * the common application data folder. SaveCache writes a root element holding the version string,
 * then the three sections through WriteXmlData. LoadCache opens the file for a requested version,
 * compares the stored version and hands the reader to ReadXmlData. ReadXmlData deserializes each
 * section and merges it in through the Update helpers. Loading adds or replaces entries by name
 * and never clears existing ones, and the single-item Update methods let callers refresh entries
 * between saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Exceptions;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
    /// <summary>
    /// allow caching of data for offline mode
    /// </summary>
    internal class DataCache
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Each dictionary maps a description's name (ActivityName for activities) to its data; a
        /// later entry with the same name replaces the earlier one, so each name appears once.
        /// </summary>
        private Dictionary<string, ICapabilityDescriptionData> capabilityDescriptionObjects = new Dictionary<string, ICapabilityDescriptionData>();
        private Dictionary<string, IMachineObjectDescriptionData> machineObjectDescriptionObjects = new Dictionary<string, IMachineObjectDescriptionData>();
        private Dictionary<string, IActivityDescriptionData> activityDescriptionObjects = new Dictionary<string, IActivityDescriptionData>();
        private static string _dataCacheFolder;

        /// <summary>
        /// Computed on first access and kept in a static field, so every instance reads and writes
        /// the same fixed subfolder of the common application data folder.
        /// </summary>
        internal static string DataCacheFolder
        {
            get
            {
                if (_dataCacheFolder == null)
                {
                    _dataCacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "PAL3 System\\Integration\\Cache");
                }
                return _dataCacheFolder;
            }
        }

        // Build a safe filename that contains the version of the Offline Data
        // example: PAL3Descriptions.1.4.1449893169.0.cache
        private string GetDataCacheFilePath(string version)
        {
            // Every character that is not a letter, digit or dot becomes an underscore, so the
            // version can go into a file name; for example "1.4 beta/2" becomes "1.4_beta_2".
            // Different versions can map to the same file name, which is why LoadCache also
            // compares the version stored inside the file.
            var sb = new StringBuilder();
            foreach (var c in version)
            {
                if (char.IsLetterOrDigit(c) || c == '.')
                    sb.Append(c);
                else
                    sb.Append('_'); // replace invalid characters with underscore
            }
            return Path.Combine(DataCacheFolder, string.Format("PAL3Descriptions.{0}.cache", sb));
        }
        /// <summary>
        /// Creates the folder when it is missing and reports whether it exists afterwards. It does
        /// not look for any cache file, and any failure, such as missing rights, is logged and
        /// gives false.
        /// </summary>
        public bool HasValidDataCache
        {
            get
            {
                try
                {
                    if (!Directory.Exists(DataCacheFolder)) Directory.CreateDirectory(DataCacheFolder);
                    return Directory.Exists(DataCacheFolder);
                }
                catch (Exception e)
                {
                    logger.Debug("HasValidDataCache Error:",e);
                }
                return false;
            }
        }

        /// <summary>
        /// Stores the current _MachineDescription in the Cache
        /// </summary>
        internal void SaveCache(string version)
        {
            // The folder is created here as well, so saving does not depend on HasValidDataCache
            // having been read first.
            if (!Directory.Exists(DataCacheFolder)) Directory.CreateDirectory(DataCacheFolder);
   
            // FileMode.Create replaces an earlier file for the same version, and the XML passes
            // through a GZip stream, so the file on disk is compressed.
            using (var fs = File.Open(GetDataCacheFilePath(version), FileMode.Create))
            {
                using (var gz = new GZipStream(fs, CompressionMode.Compress))
                {
                    var xmlWriterSettings = new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto, Indent = true };
                    var writer = XmlWriter.Create(gz, xmlWriterSettings);
                    if (writer == null)
                        return;
                    try
                    {
                        writer.WriteStartDocument();
                        // The layout LoadCache expects: a root MachineConfiguration element, a
                        // DescriptionVersion element holding the unsanitized version string, then
                        // the three description sections.
                        writer.WriteStartElement("MachineConfiguration", "http://telbezo.ch/pal3/api/v1/");
                        writer.WriteStartElement("DescriptionVersion", "http://telbezo.ch/pal3/api/v1/");
                        writer.WriteString(version);
                        writer.WriteEndElement();
                        WriteXmlData(writer);
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                        writer.Close();
                    }
                    catch (XmlException ex)
                    {
                        // Only XML errors are wrapped in PalPlusApiException; IO errors and cast
                        // errors from WriteXmlData reach the caller unchanged.
                        throw new PalPlusApiException("Error while writing Offline Data", ex);
                    }
                    finally
                    {
                        writer.Close();
                    }
                }
            }

        }
        /// <summary>
        /// Loads the cached descriptions for the requested version.
        /// </summary>
        /// <returns><c>true</c> if the cache was loaded; otherwise <c>false</c>.</returns>
        internal bool LoadCache(string requestedVersion)
        {
            try
            {
                // When the file is missing the method returns false before opening anything, and
                // the dictionaries stay as they are.
                var path = GetDataCacheFilePath(requestedVersion);
                if (!File.Exists(path)) return false;
                using (var fs = File.Open(path, FileMode.Open, FileAccess.Read))
                using (var gz = new GZipStream(fs, CompressionMode.Decompress))
                {
                    var xmlReaderSettings = new XmlReaderSettings
                    {
                        ConformanceLevel = ConformanceLevel.Auto,
                        IgnoreWhitespace = true // little give on performance even when indention is off
                    };
                    var reader = XmlReader.Create(gz, xmlReaderSettings);
                    try
                    {
                        try
                        {
                            // MoveToContent skips the XML declaration so the root element can be
                            // checked; a file whose root is not MachineConfiguration is rejected.
                            reader.MoveToContent();
                            // read version 
                            if (reader.NodeType != XmlNodeType.Element || reader.Name != "MachineConfiguration")
                                return false;
                            // Reads forward node by node to the version element; reaching the end
                            // of the stream without finding it rejects the file.
                            while (reader.NodeType != XmlNodeType.Element || reader.Name != "DescriptionVersion")
                            {
                                if (!reader.Read())
                                {
                                    logger.Debug("DataCache Version XML invalid:DescriptionVersion Tag missing");
                                    return false;
                                }
                            }
                            var description = reader.ReadString();
                            // The stored and requested strings must match exactly. For example, a
                            // request for "1.4/2" opens the file written for "1.4_2" but is
                            // refused here because the stored text differs.
                            if (!requestedVersion.Equals(description))
                            {
                                logger.Debug("DataCache Version invalid: Ask={0} Persisted={1} ", requestedVersion, description);
                                return false;
                            }
                            reader.Read();
                            // Sections are merged as each one is read, so an XmlException in a
                            // later section still returns false but leaves the earlier sections
                            // merged into the dictionaries.
                            ReadXmlData(reader);
                        }
                        catch (XmlException)
                        {
                            return false;
                        }
                    }
                    finally
                    {
                        reader.Close();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as a corrupt GZip stream or an unreadable file, is
                // logged as a warning and treated like a missing cache.
                logger.WarnException("Could not load the Description caches", ex);
                return false;
            }
        }

        /// <summary>
        ///  Generates the object from its XML representation.
        /// </summary>
        /// <param name="reader"> stream from which object is deserialized.</param>
        private void ReadXmlData(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            // An empty root element carries no sections, so the reader steps past it and nothing
            // is merged.
            if (reader.IsEmptyElement && reader.Name == "MachineConfiguration")
            {
                reader.Read();
                return;
            }

            // seek for activity descriptions
            while (reader.NodeType != XmlNodeType.Element || reader.Name != "ActivityDescriptions")
                if (!reader.Read())
                    throw new XmlException("missing element ActivityDescriptions");

            // A self-closing ActivityDescriptions element has no children; stepping past it puts
            // the reader on the next sibling.
            if (reader.IsEmptyElement)
            {
                reader.Read();
            }
            else
            {
                reader.Read();   // skip open tag
                // The condition is false when the node after the open tag is an end element or is
                // named ActivityDescriptions, which is the case for a section written with
                // separate open and close tags but no children.
                if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ActivityDescriptions") // has contents
                {
                    var activityDescriptions = new List<IActivityDescriptionData>();
                    while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ActivityDescriptions")
                    {
                        // Any element whose name ends with ActivityDescription is accepted; text
                        // or any other node between items aborts the load with an XmlException.
                        if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("ActivityDescription"))
                        {
                            throw new XmlException("Expected ActivityDescription element");
                        }
                        // An XmlSerializer for the concrete class reads each item. It consumes the
                        // whole item element and leaves the reader on the node after it, so the
                        // loop advances without an explicit Read.
                        var serializer = new XmlSerializer(typeof(ActivityDescriptionData));
                        activityDescriptions.Add((ActivityDescriptionData)serializer.Deserialize(reader));
                        // this serializer skipps the end element
                    }
                    // The finished list is merged in one pass, so if a name occurs twice in the
                    // file, the last item wins.
                    UpdateActivityDescriptions(activityDescriptions);
                }
            }

            // Covers both reader positions. After an empty activity section the reader already
            // sits on this start tag. After a filled one it still rests on the activity end tag,
            // so ReadToFollowing searches forward.
            if ((reader.NodeType != XmlNodeType.Element || reader.Name != "MachineObjectDescriptions") && !reader.ReadToFollowing("MachineObjectDescriptions"))
                throw new XmlException("missing element MachineObjectDescriptions");


            if (reader.IsEmptyElement)
            {
                reader.Read();
            }
            else
            {
                reader.Read();   // skip open tag
                if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "MachineObjectDescriptions") // has contents
                {
                    var machineObjectDescriptions = new List<IMachineObjectDescriptionData>();
                    while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "MachineObjectDescriptions")
                    {
                        // Same item rule as the activity section: each element name must end with
                        // MachineObjectDescription.
                        if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("MachineObjectDescription"))
                        {
                            throw new XmlException("Expected MachineObjectDescriptions element");
                        }
                        var serializer = new XmlSerializer(typeof(MachineObjectDescriptionData));
                        var description = serializer.Deserialize(reader) as MachineObjectDescriptionData;
                        machineObjectDescriptions.Add(description);
                        // this serializer skipps the end element
                    }
                    UpdateMachineObjectDescriptions(machineObjectDescriptions);
                }
            }

            // Found the same way as the machine-object section, from either reader position.
            if ((reader.NodeType != XmlNodeType.Element || reader.Name != "CapabilityDescriptions") && !reader.ReadToFollowing("CapabilityDescriptions"))
                throw new XmlException("missing element CapabilityDescriptions");

            var capabilityDescriptions = new List<ICapabilityDescriptionData>();
            // When this section is self-closing the reader is not advanced, since nothing after it
            // is read; the empty list then leaves the capability dictionary unchanged.
            if (!reader.IsEmptyElement)
            {
                reader.Read();   // skip open tag
                while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "CapabilityDescriptions")
                {
                    if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("CapabilityDescription"))
                    {
                        throw new XmlException("Expected MachineObjectDescriptions element");
                    }
                    var serializer = new XmlSerializer(typeof(CapabilityDescriptionData));
                    var description = serializer.Deserialize(reader) as CapabilityDescriptionData;
                    // Items that the serializer returns as null are left out of the list.
                    if (description != null)
                        capabilityDescriptions.Add(description);

                    // this serializer skipps the end element
                }
            }
            UpdateCapabilityDescriptions(capabilityDescriptions);
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// See http://msdn2.microsoft.com/en-US/library/3yey1hbf.aspx
        /// </summary>
        /// <param name="writer">The stream to which the object is serialized.</param>
        private void WriteXmlData(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            // Each section element is written even when its dictionary is empty, because
            // ReadXmlData throws when a section is missing.
            writer.WriteStartElement("ActivityDescriptions");
            if (activityDescriptionObjects != null)
            {
                // The foreach casts each stored value to ActivityDescriptionData, so a value of
                // another class implementing the interface makes the save throw
                // InvalidCastException. Each item is wrapped in its own element and writes its
                // content through IXmlSerializable.
                foreach (ActivityDescriptionData d in activityDescriptionObjects.Values)
                {
                    writer.WriteStartElement("ActivityDescription");
                    ((IXmlSerializable)d).WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            // Flushing after each section pushes the buffered XML into the compression stream
            // before the next section starts.
            writer.Flush();

            writer.WriteStartElement("MachineObjectDescriptions");
            if (machineObjectDescriptionObjects != null)
            {
                foreach (MachineObjectDescriptionData d in machineObjectDescriptionObjects.Values)
                {
                    writer.WriteStartElement("MachineObjectDescription");
                    ((IXmlSerializable)d).WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            writer.Flush();

            writer.WriteStartElement("CapabilityDescriptions");
            if (capabilityDescriptionObjects != null)
            {
                foreach (CapabilityDescriptionData d in capabilityDescriptionObjects.Values)
                {
                    writer.WriteStartElement("CapabilityDescription");
                    ((IXmlSerializable)d).WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            writer.Flush();
        }

        /// <summary>
        /// Insert-or-replace by name. The three bulk helpers and the single-item Update methods
        /// below all follow this rule.
        /// </summary>
        private void UpdateCapabilityDescriptions(IEnumerable<ICapabilityDescriptionData> capabilityDescriptions)
        {
            foreach (ICapabilityDescriptionData description in capabilityDescriptions)
            {
                if (!capabilityDescriptionObjects.ContainsKey(description.Name))
                    capabilityDescriptionObjects.Add(description.Name, description);
                else
                    capabilityDescriptionObjects[description.Name] = description;
            }
        }
        private void UpdateActivityDescriptions(IEnumerable<IActivityDescriptionData> activityDescription)
        {
            foreach (IActivityDescriptionData description in activityDescription)
            {
                if (!activityDescriptionObjects.ContainsKey(description.ActivityName))
                    activityDescriptionObjects.Add(description.ActivityName, description);
                else
                    activityDescriptionObjects[description.ActivityName] = description;
            }
        }
        private void UpdateMachineObjectDescriptions(IEnumerable<IMachineObjectDescriptionData> machineObjectDescription)
        {
            foreach (var description in machineObjectDescription)
            {
                if (!machineObjectDescriptionObjects.ContainsKey(description.Name))
                    machineObjectDescriptionObjects.Add(description.Name, description);
                else
                    machineObjectDescriptionObjects[description.Name] = description;
            }
        }

        /// <summary>
        /// Returns null when no description has that name; a null name throws from the dictionary
        /// lookup.
        /// </summary>
        internal IMachineObjectDescriptionData GetMachineObjectDescription(string name)
        {
            IMachineObjectDescriptionData description;
            machineObjectDescriptionObjects.TryGetValue(name, out description);
            return description;
        }


        #region Description

        /// <summary>
        /// Returns an Activity Description
        /// </summary>
        /// <param name="name">name.</param>
        /// <param name="includeUnavailable"></param>
        /// <returns></returns>
        internal IActivityDescriptionData GetActivityDescription(string name, bool includeUnavailable)
        {
            IActivityDescriptionData description;
            // Returns null when no activity has that name.
            activityDescriptionObjects.TryGetValue(name, out description);
           return description;
        }

        /// <summary>
        /// Returns all  ActivityDescriptionData.
        /// </summary>
        /// <param name="includeUnavailable"></param>
        /// <returns></returns>
        internal IEnumerable<IActivityDescriptionData> GetActivityDescriptions(bool includeUnavailable)
        {
            // Returns the dictionary's live value collection, so later updates show through it.
            // Changing the dictionary while a caller enumerates the collection throws
            // InvalidOperationException.
            return activityDescriptionObjects.Values;
        }

        /// <summary>
        /// Returns array containing all Machine Object Descriptions
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IMachineObjectDescriptionData> GetMachineObjectDescriptions()
        {
            return machineObjectDescriptionObjects.Values;
          
        }

        /// <summary>
        /// Returns array containing all Capability Descriptions
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ICapabilityDescriptionData> GetCapabilityDescriptions()
        {
            return capabilityDescriptionObjects.Values;
        }

        public ICapabilityDescriptionData GetCapabilityDescription(string name)
        {
            ICapabilityDescriptionData description;
            capabilityDescriptionObjects.TryGetValue(name, out description);
            return description;
        }


        #endregion

        #region Timestamps
        /// <summary>
        /// These take a whole object and key it by its own name, replacing any existing entry with
        /// that name.
        /// </summary>
        internal void UpdateCapabilityDescription(CapabilityDescriptionData dataObject)
        {
            if (!capabilityDescriptionObjects.ContainsKey(dataObject.Name))
                capabilityDescriptionObjects.Add(dataObject.Name, dataObject);
            else
                capabilityDescriptionObjects[dataObject.Name] = dataObject;
        }


        internal void UpdateMachineObjectDescription(IMachineObjectDescriptionData dataObject)
        {
            if (!machineObjectDescriptionObjects.ContainsKey(dataObject.Name))
                machineObjectDescriptionObjects.Add(dataObject.Name, dataObject);
            else
                machineObjectDescriptionObjects[dataObject.Name] = dataObject;
        }


        internal void UpdateActivityDescription(IActivityDescriptionData dataObject)
        {
            if (!activityDescriptionObjects.ContainsKey(dataObject.ActivityName))
                activityDescriptionObjects.Add(dataObject.ActivityName, dataObject);
            else
                activityDescriptionObjects[dataObject.ActivityName] = dataObject;
        }
        #endregion
    }
}
