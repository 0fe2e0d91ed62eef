/*
 * Keeps the provider's data in memory as an XmlDocument. Writers get a MemoryStream, and the
 * provider is marked dirty. The next read or GetConfiguration call parses that stream's bytes into
 * a new document and then drops the stream. Reads serialize the current document into a new stream
 * as indented UTF-8 XML.
 */
using System;
using System.IO;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
    public class XmlDocumentPalPlusDataProvider : IPalPlusDataProvider, IDisposable
    {
        XmlDocument configuration = null;
        MemoryStream configurationStream = null;

        bool dirty;
        public XmlDocumentPalPlusDataProvider()
        {
        }

        public XmlDocumentPalPlusDataProvider(XmlDocument configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            this.configuration = configuration;
        }

        public Stream GetStreamForReading()
        {
            // If there is no document and nothing has been written, configuration stays null and
            // the method returns an empty stream.
            if (configuration == null || dirty == true)
            {
                ReloadConfiguration();
            }

            MemoryStream stream = new MemoryStream();

            if (configuration != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = System.Text.Encoding.UTF8;
                settings.Indent = true;

                XmlWriter writer = XmlWriter.Create(stream, settings);
                if (writer != null)
                {
                    configuration.Save(writer);
                }

                // Copies the serialized bytes into a new stream at position zero, so the caller
                // reads from the start.
                stream = new MemoryStream(stream.ToArray());
            }

            return stream;
        }

        public Stream GetStreamForWriting()
        {
            if (configurationStream == null)
            {
                configurationStream = new MemoryStream();
            }

            // Until a reload, repeated calls return the same stream, so later writes add to what
            // is already there.
            dirty = true;
            return configurationStream;
        }

        public XmlDocument GetConfiguration()
        {
            if (dirty == true)
            {
                ReloadConfiguration();
            }

            return configuration;
        }

        public void SetConfiguration(XmlDocument newConfiguration)
        {
            if (newConfiguration == null)
            {
                throw new ArgumentNullException("newConfiguration");
            }

            configuration = newConfiguration;
            // Setting a document directly discards any written bytes that have not been parsed
            // yet.
            dirty = false;
            configurationStream = null;
        }

        void ReloadConfiguration()
        {
            if (configurationStream != null)
            {
                // ToArray copies every byte whatever the stream's position, so the new stream
                // starts at offset zero for Load.
                configurationStream = new MemoryStream(configurationStream.ToArray());

                configuration = new XmlDocument();
                configuration.Load(configurationStream);

                configurationStream = null;
            }
        }

        public void Dispose()
        {
            configurationStream = null;
            configuration = null;
        }
    }
}
