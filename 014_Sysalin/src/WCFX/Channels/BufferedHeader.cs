using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// A message header read off the wire and kept for reuse: Init takes the header element the
    /// reader stands on (and moves past it), Clear lets the instance go back to its pool.
    /// </summary>
    internal abstract class BufferedHeader : MessageHeader
    {
        private string _name;
        private string _namespace;
        private string _actor;
        private bool _mustUnderstand;
        private bool _relay;

        public override string Name { get { return _name; } }

        public override string Namespace { get { return _namespace; } }

        public override string Actor { get { return _actor ?? ""; } }

        public override bool MustUnderstand { get { return _mustUnderstand; } }

        public override bool Relay { get { return _relay; } }

        public void Init(XmlDictionaryReader reader, MessageVersion version)
        {
            reader.MoveToContent();
            _name = reader.LocalName;
            _namespace = reader.NamespaceURI;
            string envelope = version.Envelope == EnvelopeVersion.Soap11 ? "http://schemas.xmlsoap.org/soap/envelope/" : "http://www.w3.org/2003/05/soap-envelope";
            string mustUnderstand = reader.GetAttribute("mustUnderstand", envelope);
            _mustUnderstand = mustUnderstand == "1" || mustUnderstand == "true";
            string relay = reader.GetAttribute("relay", envelope);
            _relay = relay == "1" || relay == "true";
            _actor = reader.GetAttribute(version.Envelope == EnvelopeVersion.Soap11 ? "actor" : "role", envelope);
            OnInit(reader);
        }

        protected abstract void OnInit(XmlDictionaryReader reader);

        public virtual void Clear()
        {
            _name = _namespace = _actor = null;
            _mustUnderstand = _relay = false;
        }
    }

    /// <summary>
    /// A header with a text value (Action, MessageID, RelatesTo).
    /// </summary>
    internal sealed class StringBufferedHeader : BufferedHeader
    {
        private string _value;

        public string Value { get { return _value; } }

        protected override void OnInit(XmlDictionaryReader reader)
        {
            _value = reader.ReadElementContentAsString();
        }

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            writer.WriteString(_value);
        }

        public override void Clear()
        {
            base.Clear();
            _value = null;
        }
    }

    /// <summary>
    /// Any other header: its content is kept as XML and written back as it came.
    /// </summary>
    internal sealed class UnknownBufferedHeader : BufferedHeader
    {
        private string _content;

        protected override void OnInit(XmlDictionaryReader reader)
        {
            _content = reader.ReadInnerXml();
        }

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            if (String.IsNullOrEmpty(_content)) return;
            using (XmlReader content = XmlReader.Create(new StringReader(_content), new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            {
                content.MoveToContent();
                while (!content.EOF) writer.WriteNode(content, true);
            }
        }

        public override void Clear()
        {
            base.Clear();
            _content = null;
        }
    }
}
