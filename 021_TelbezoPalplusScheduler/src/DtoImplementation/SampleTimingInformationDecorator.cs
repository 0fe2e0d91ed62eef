using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Wraps a timing information instance and 
    /// adds information about the hash of the corresponding method.
    /// </summary>
    [XmlRoot(ElementName = "SampleTimingInformationDecorator", Namespace = XmlSerialization.PalPlusApiNamespaceUri)]
    public class SampleTimingInformationDecorator : ISampleTimingInformation, IXmlSerializable
    {
        /// <summary>
        /// Null after the parameterless constructor until ReadXml creates an entity; every
        /// forwarding property throws until then.
        /// </summary>
        private ISampleTimingInformation sampleTimingInformation;
        private string methodHash = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleTimingInformationDecorator"/> class.
        /// </summary>
        /// <param name="sampleTimingInformation">The wrapped sample timing information.</param>
        /// <param name="methodHash">The hash of the method corresponding to the timing information.</param>
        public SampleTimingInformationDecorator(ISampleTimingInformation sampleTimingInformation, string methodHash)
        {
            this.sampleTimingInformation = sampleTimingInformation;
            this.methodHash = methodHash;
        }

        public SampleTimingInformationDecorator()
            : this(null, string.Empty)
        {
        }

        #region Properties

        /// <summary>
        /// Gets the sample id.
        /// </summary>
        public string SampleId
        {
            get
            {
                return sampleTimingInformation.SampleId;
            }
        }

        /// <summary>
        /// Gets the start time [ms].
        /// </summary>
        public int StartTime
        {
            get
            {
                return this.sampleTimingInformation.StartTime;
            }

            set
            {
                this.sampleTimingInformation.StartTime = value;
            }
        }

        /// <summary>
        /// Gets the hash of the method corresponding to the timing information.
        /// </summary>
        public string MethodHash
        {
            get
            {
                return methodHash;
            }
        }

        /// <summary>
        /// Gets the sample timing information.
        /// </summary>
        public ISampleTimingInformation SampleTimingInformation
        {
            get
            {
                return sampleTimingInformation;
            }
        }

        /// <summary>
        /// Gets all action block timing informations of this sample.
        /// </summary>
        public System.Collections.Generic.IList<IActionBlockTimingInformation> ActionBlocks
        {
            get
            {
                return sampleTimingInformation.ActionBlocks;
            }
        }

        /// <summary>
        /// Gets the duration of the sample [ms].
        /// </summary>
        public int Duration
        {
            // Always throws, so callers cannot get a duration through the decorator.
            get { throw new NotImplementedException(); }
        }

        #endregion Properties

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(XmlReader reader)
        {
            // This literal must match the namespace used by the static WriteXml and GetMethodHash,
            // or reading fails.
            String PalPlusApiNamespaceUri = "http://telbezo.ch/pal3/api/v1/";

            // The reader must already be on the wrapping start element that the static WriteXml
            // writes.
            if (!reader.IsStartElement("SampleTimingInfoEntity", PalPlusApiNamespaceUri))
            {
                throw new XmlException("Element SampleTimingInfo is missing.");
            }

            // read methodHash
            if (!reader.MoveToAttribute("methodHash"))
            {
                throw new XmlException("missing attribute 'methodHash'");
            }

            methodHash = reader.ReadContentAsString();

            if (this.sampleTimingInformation == null)
            {
                // Only this concrete type can be read; a wrapped instance of another type makes
                // the cast below throw.
                this.sampleTimingInformation = new SampleTimingInfoEntity();
            }

            ((SampleTimingInfoEntity)this.sampleTimingInformation).ReadXml(reader);
        }

        /// <summary>
        /// Writes the methodHash attribute first, because attributes must come before the wrapped
        /// entity's content.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // write methodHash attribute
            writer.WriteAttributeString("methodHash", methodHash);

            // write timing info element
            ((SampleTimingInfoEntity)this.sampleTimingInformation).WriteXml(writer);
        }

        /// <summary>
        /// The argument must be a decorator wrapping a SampleTimingInfoEntity, otherwise a cast
        /// throws.
        /// </summary>
        public static void WriteXml(XmlWriter writer, ISampleTimingInformation sampleTimingInformation)
        {
            String PalPlusApiNamespaceUri = "http://telbezo.ch/pal3/api/v1/";

            // start sample timing info element
            writer.WriteStartElement("SampleTimingInfoEntity", PalPlusApiNamespaceUri);

            var decorator = (SampleTimingInformationDecorator)sampleTimingInformation;
            decorator.WriteXml(writer);

            // close sample timing info element
            writer.WriteEndElement();
        }

        public static SampleTimingInformationDecorator FromXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            SampleTimingInformationDecorator sampleTiming = new SampleTimingInformationDecorator();
            sampleTiming.ReadXml(reader);

            // Consumes the end tag of the wrapping element, which the entity's ReadXml is expected
            // to leave as the current node.
            reader.ReadEndElement();

            return sampleTiming;
        }

        /// <summary>
        /// Returns an empty string rather than throwing when the element or the attribute is
        /// missing. The reader is left on the attribute if it is found.
        /// </summary>
        public static string GetMethodHash(System.Xml.XmlReader reader)
        {
            string methodHash = string.Empty;

            String PalPlusApiNamespaceUri = "http://telbezo.ch/pal3/api/v1/";

            // read methodHash attribute
            if (reader.IsStartElement("SampleTimingInfoEntity", PalPlusApiNamespaceUri) &&
                reader.MoveToAttribute("methodHash"))
            {
                methodHash = reader.ReadContentAsString();
            }
            return methodHash;
        }

        #endregion IXmlSerializable Members
    }
}
