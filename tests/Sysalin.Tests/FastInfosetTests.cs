/*
 * Tests Fast Infoset XML encoding with XmlFastInfosetWriter and XmlFastInfosetReader. The Write
 * and Read helpers move a document through a memory stream, and Canonical reloads the XML through
 * XmlDocument so layout differences don't affect comparisons. The tests cover round trips in every
 * writer profile, both text and typed values, and several reader edge cases. They also check
 * external vocabularies shared between documents through an IVocabularyProvider, and a schema
 * vocabulary sent as the initial vocabulary. Truncated input, plain XML and an external vocabulary
 * with no provider must all be refused.
 */
using System;
using System.IO;
using System.Xml;
using Sysalin.FastInfoset;
using Xunit;

namespace Sysalin.Tests
{
    public class FastInfosetTests
    {
        /// <summary>
        /// The document mixes a default and a prefixed namespace, namespaced attributes, a comment
        /// and an escaped ampersand, so each profile has to encode all of them.
        /// </summary>
        const string Document =
            "<order xmlns=\"urn:shop\" xmlns:p=\"urn:price\" id=\"42\" p:currency=\"CHF\">" +
            "<item sku=\"A-1\"><name>Pipette</name><p:price>12.50</p:price><qty>3</qty></item>" +
            "<item sku=\"B-2\"><name>Rack</name><p:price>7</p:price><qty>1</qty></item>" +
            "<!--checked--><note>Fragile &amp; cold</note></order>";

        /// <summary>
        /// A null vocabulary leaves the writer's own default. WriteNode with true copies the whole
        /// source document.
        /// </summary>
        static byte[] Write(XmlFastInfosetWriterProfile profile, WriterVocabulary vocabulary, string xml)
        {
            var factory = new XmlFastInfosetFactory();
            var ms = new MemoryStream();
            using (XmlFastInfosetWriter writer = factory.CreateWriter(ms))
            {
                writer.Profile = profile;
                if (vocabulary != null)
                    writer.Vocabulary = vocabulary;
                using (XmlReader source = XmlReader.Create(new StringReader(xml)))
                    writer.WriteNode(source, true);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// The provider must be set before the first read, because it is asked for the vocabulary
        /// when the document names an external one.
        /// </summary>
        static string Read(byte[] data, IVocabularyProvider provider)
        {
            var factory = new XmlFastInfosetFactory();
            var text = new StringWriter();
            XmlFastInfosetReader reader = factory.CreateReader(new MemoryStream(data));
            reader.VocabularyProvider = provider;
            using (XmlWriter target = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                target.WriteNode(reader, true);
            return text.ToString();
        }

        static string Canonical(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.OuterXml;
        }

        [Fact]
        public void DocumentRoundTripsInEveryProfile()
        {
            foreach (XmlFastInfosetWriterProfile profile in new[] { XmlFastInfosetWriterProfile.Basic, XmlFastInfosetWriterProfile.Literal, XmlFastInfosetWriterProfile.Compact, XmlFastInfosetWriterProfile.DotNet })
            {
                byte[] data = Write(profile, null, Document);
                // Every profile must begin its output with the same four header bytes.
                Assert.Equal(new byte[] { 0xE0, 0, 0, 1 }, new[] { data[0], data[1], data[2], data[3] });
                Assert.Equal(Canonical(Document), Canonical(Read(data, null)));
            }
        }

        [Fact]
        public void TypedValuesRoundTripInEveryProfile()
        {
            var when = new DateTime(2024, 2, 29, 13, 45, 7, DateTimeKind.Utc);
            // 2.5e10 is expected as the plain integer text 25000000000. Adding 2500000 ticks to
            // the time gives 0.25 s, shown as 07.25Z. The bytes 1 to 5 give AQIDBAU= in base64,
            // and the int array becomes a space-separated list.
            const string expected = "<run xmlns=\"urn:lab\" temp=\"36.5\"><i>123456</i><l>-9876543210</l><d>25000000000</d>" +
                "<b>true</b><m>12.75</m><t>2024-02-29T13:45:07.25Z</t><g>00112233-4455-6677-8899-aabbccddeeff</g>" +
                "<x>AQIDBAU=</x><a>1 -2 3</a></run>";
            foreach (XmlFastInfosetWriterProfile profile in new[] { XmlFastInfosetWriterProfile.Basic, XmlFastInfosetWriterProfile.Literal, XmlFastInfosetWriterProfile.Compact, XmlFastInfosetWriterProfile.DotNet })
            {
                var factory = new XmlFastInfosetFactory();
                var ms = new MemoryStream();
                using (XmlFastInfosetWriter w = factory.CreateWriter(ms))
                {
                    w.Profile = profile;
                    w.WriteStartElement("run", "urn:lab");
                    w.WriteStartAttribute("temp"); w.WriteValue(36.5); w.WriteEndAttribute();
                    w.WriteStartElement("i"); w.WriteValue(123456); w.WriteEndElement();
                    w.WriteStartElement("l"); w.WriteValue(-9876543210L); w.WriteEndElement();
                    w.WriteStartElement("d"); w.WriteValue(2.5e10); w.WriteEndElement();
                    w.WriteStartElement("b"); w.WriteValue(true); w.WriteEndElement();
                    w.WriteStartElement("m"); w.WriteValue(12.75m); w.WriteEndElement();
                    w.WriteStartElement("t"); w.WriteValue(when.AddTicks(2500000)); w.WriteEndElement();
                    w.WriteStartElement("g"); w.WriteGuid(new Guid("00112233-4455-6677-8899-aabbccddeeff")); w.WriteEndElement();
                    w.WriteStartElement("x"); w.WriteBase64(new byte[] { 1, 2, 3, 4, 5 }, 0, 5); w.WriteEndElement();
                    w.WriteStartElement("a"); w.WriteValue(new int[] { 1, -2, 3 }); w.WriteEndElement();
                    w.WriteEndElement();
                }
                byte[] data = ms.ToArray();
                Assert.Equal(expected, Read(data, null));

                // A second reader checks the typed accessors. ReadStartElement moves past run and
                // its attribute, and each ReadElementContentAs call then consumes one child
                // element in order.
                XmlFastInfosetReader reader = factory.CreateReader(new MemoryStream(data));
                reader.ReadStartElement("run", "urn:lab");
                Assert.Equal(123456, reader.ReadElementContentAsInt());
                Assert.Equal(-9876543210L, reader.ReadElementContentAsLong());
                Assert.Equal(2.5e10, reader.ReadElementContentAsDouble());
                Assert.True(reader.ReadElementContentAsBoolean());
                Assert.Equal(12.75m, reader.ReadElementContentAsDecimal());
            }
        }

        // A base64 attribute is read once; the next call reports the end of the value.
        [Fact]
        public void Base64AttributeIsReadOnce()
        {
            var factory = new XmlFastInfosetFactory();
            var ms = new MemoryStream();
            using (XmlFastInfosetWriter w = factory.CreateWriter(ms))
            {
                w.WriteStartElement("plate");
                w.WriteStartAttribute("map"); w.WriteBase64(new byte[] { 1, 2, 3, 4, 5 }, 0, 5); w.WriteEndAttribute();
                w.WriteEndElement();
            }
            XmlFastInfosetReader reader = factory.CreateReader(new MemoryStream(ms.ToArray()));
            reader.MoveToContent();
            Assert.True(reader.MoveToAttribute("map"));
            byte[] buffer = new byte[64];
            Assert.Equal(5, reader.ReadContentAsBase64(buffer, 0, buffer.Length));
            // A second call on the same attribute returns 0, showing the value is not delivered
            // twice.
            Assert.Equal(0, reader.ReadContentAsBase64(buffer, 5, buffer.Length - 5));
        }

        // A decimal followed by whitespace keeps its scale.
        [Fact]
        public void DecimalFollowedByWhitespaceKeepsItsScale()
        {
            var factory = new XmlFastInfosetFactory();
            var ms = new MemoryStream();
            using (XmlFastInfosetWriter w = factory.CreateWriter(ms))
            {
                // The decimal is written as a string with trailing whitespace, and the reader must
                // still parse it as the decimal 12.34.
                w.WriteStartElement("price"); w.WriteString("12.34 "); w.WriteEndElement();
            }
            XmlFastInfosetReader reader = factory.CreateReader(new MemoryStream(ms.ToArray()));
            reader.MoveToContent();
            Assert.Equal(12.34m, reader.ReadElementContentAsDecimal());
        }

        /// <summary>
        /// A single ReaderVocabulary instance is handed to every document, so the second document
        /// can use entries added while the first was read. Calls counts how often the reader asked
        /// for it.
        /// </summary>
        class SharedVocabulary : IVocabularyProvider
        {
            public readonly ReaderVocabulary Vocabulary = new ReaderVocabulary();
            public int Calls;

            public void ProvideVocabulary(string uri, XmlFastInfosetReader reader)
            {
                // The reader must ask for exactly the URI the writer named as the external
                // vocabulary.
                Assert.Equal("urn:session", uri);
                Calls++;
                reader.Vocabulary = Vocabulary;
            }
        }

        [Fact]
        public void SecondDocumentReusesTheExternalVocabulary()
        {
            // Both documents are written with the same WriterVocabulary, so the second one can
            // refer to entries the first added. It must come out under three quarters of the first
            // one's size.
            var writerVocabulary = new WriterVocabulary { ExternalVocabularyURI = "urn:session" };
            var provider = new SharedVocabulary();

            byte[] first = Write(XmlFastInfosetWriterProfile.Basic, writerVocabulary, Document);
            byte[] second = Write(XmlFastInfosetWriterProfile.Basic, writerVocabulary, Document);

            // Both documents must be read in the same order they were written, because the second
            // depends on the vocabulary state the first read leaves behind.
            Assert.True(second.Length < first.Length * 3 / 4, first.Length + " then " + second.Length);
            Assert.Equal(Canonical(Document), Canonical(Read(first, provider)));
            Assert.Equal(Canonical(Document), Canonical(Read(second, provider)));
            // The provider is called once for each document, so two calls in all.
            Assert.Equal(2, provider.Calls);
        }

        [Fact]
        public void ExternalVocabularyWithoutProviderIsRefused()
        {
            byte[] data = Write(XmlFastInfosetWriterProfile.Basic, new WriterVocabulary { ExternalVocabularyURI = "urn:session" }, Document);
            // Without a provider the reader cannot resolve the external vocabulary, and reading
            // fails.
            Assert.ThrowsAny<Exception>(() => Read(data, null));
        }

        [Fact]
        public void TruncatedOrForeignStreamIsRefused()
        {
            byte[] data = Write(XmlFastInfosetWriterProfile.Basic, null, Document);
            // Keeps only the first half of the encoded bytes.
            byte[] cut = new byte[data.Length / 2];
            Array.Copy(data, cut, cut.Length);
            Assert.ThrowsAny<Exception>(() => Read(cut, null));
            // Plain UTF-8 XML lacks the Fast Infoset header and must be rejected.
            Assert.ThrowsAny<Exception>(() => Read(System.Text.Encoding.UTF8.GetBytes(Document), null));
        }

        [Fact]
        public void SchemaVocabularyIsSentAsInitialVocabulary()
        {
            SchemaVocabulary schema = new SchemaVocabulary();
            schema.AddElementName("", "order", "urn:shop");
            schema.AddElementName("", "item", "urn:shop");
            schema.AddAttributeString("CHF");
            // The schema vocabulary preloads two element names and one attribute value of the
            // document into the writer.
            byte[] data = Write(XmlFastInfosetWriterProfile.Basic, schema.CreateWriterVocabulary(), Document);
            // Checks the byte after the four header bytes, where the writer records which optional
            // parts follow. It must equal 0x20 when the schema's initial vocabulary is sent.
            Assert.Equal(0x20, data[4]);
            Assert.Equal(Canonical(Document), Canonical(Read(data, null)));
        }
    }
}
