/*
 * Holds the settings of the Fast Infoset message encoding for a WCF binding and hands itself to
 * FIMessageEncoderFactory when the runtime asks for an encoder factory. While channel factories
 * and listeners are built, it adds itself to the binding parameters so the elements below it can
 * find the encoding. Clone copies every setting and gives the copy its own reader quotas. PlugIn
 * inserts the element into an existing binding in place of the encoding it already has, or just
 * above its transport.
 */
using System;
using System.ServiceModel.Channels;
using System.Xml;
using Sysalin.FastInfoset;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Message encoding element for Fast Infoset (binary XML, ITU-T X.891) with the SOAP content
    /// types application/fastinfoset and application/soap+fastinfoset, or the stateful
    /// vnd.sun.stateful types for sessions where PermitStateful is set.
    /// </summary>
    public sealed class FiMessageEncodingBindingElement : MessageEncodingBindingElement, IPluggableBindingElement
    {
        private MessageVersion _messageVersion;
        private XmlDictionaryReaderQuotas _readerQuotas;
        private XmlFastInfosetWriterProfile _writerProfile;
        private int _maxVocabularyStringLength;
        private int _maxVocabularyStringIndex;
        private int _maxReadPoolSize;
        private int _maxWritePoolSize;
        private bool _permitStateful;
        /// <summary>
        /// Only stored here and copied by Clone; the code shown gives it no meaning beyond that.
        /// </summary>
        private FastInfosetSessionMode _sessionMode;

        public FiMessageEncodingBindingElement()
            : this(MessageVersion.Soap12WSAddressing10)
        {
        }

        /// <summary>
        /// Defaults: vocabulary strings of at most 64 characters, indexes up to 131072 (128 *
        /// 1024), pools of 64 readers and 16 writers, stateful sessions permitted and the Basic
        /// writer profile.
        /// </summary>
        public FiMessageEncodingBindingElement(MessageVersion messageVersion)
        {
            _messageVersion = messageVersion;
            _readerQuotas = new XmlDictionaryReaderQuotas();
            _writerProfile = XmlFastInfosetWriterProfile.Basic;
            _maxVocabularyStringLength = 64;
            _maxVocabularyStringIndex = 128 * 1024;
            _maxReadPoolSize = 64;
            _maxWritePoolSize = 16;
            _permitStateful = true;
            _sessionMode = FastInfosetSessionMode.PerEncoder;
        }

        /// <summary>
        /// Used by Clone. The quotas are copied into a new object, so changing a clone's quotas
        /// leaves the source alone; the writer profile is copied as a reference and is shared.
        /// </summary>
        private FiMessageEncodingBindingElement(FiMessageEncodingBindingElement source)
        {
            _messageVersion = source._messageVersion;
            _readerQuotas = new XmlDictionaryReaderQuotas();
            source._readerQuotas.CopyTo(_readerQuotas);
            _writerProfile = source._writerProfile;
            _maxVocabularyStringLength = source._maxVocabularyStringLength;
            _maxVocabularyStringIndex = source._maxVocabularyStringIndex;
            _maxReadPoolSize = source._maxReadPoolSize;
            _maxWritePoolSize = source._maxWritePoolSize;
            _permitStateful = source._permitStateful;
            _sessionMode = source._sessionMode;
        }

        public override MessageVersion MessageVersion
        {
            get { return _messageVersion; }
            set
            {
                // Null is refused here, and the constructor chain always sets a version, so the
                // property is never null unless the constructor receives null.
                if (value == null) throw new ArgumentNullException("value");
                _messageVersion = value;
            }
        }

        /// <summary>
        /// There is no setter; callers change the quotas in place on the returned object, and
        /// GetProperty hands out that same object.
        /// </summary>
        public XmlDictionaryReaderQuotas ReaderQuotas
        {
            get { return _readerQuotas; }
        }

        public XmlFastInfosetWriterProfile WriterProfile
        {
            get { return _writerProfile; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                _writerProfile = value;
            }
        }

        /// <summary>
        /// Stored without a range check; the value reaches the Fast Infoset writer unchanged.
        /// </summary>
        public int MaxVocabularyStringLength
        {
            get { return _maxVocabularyStringLength; }
            set { _maxVocabularyStringLength = value; }
        }

        public int MaxVocabularyStringIndex
        {
            get { return _maxVocabularyStringIndex; }
            set { _maxVocabularyStringIndex = value; }
        }

        public int MaxReadPoolSize
        {
            get { return _maxReadPoolSize; }
            set { _maxReadPoolSize = value; }
        }

        public int MaxWritePoolSize
        {
            get { return _maxWritePoolSize; }
            set { _maxWritePoolSize = value; }
        }

        /// <summary>
        /// Lets a session use a stateful encoder, whose vocabulary is shared by the messages of the
        /// session. Both sides must agree.
        /// </summary>
        public bool PermitStateful
        {
            get { return _permitStateful; }
            set { _permitStateful = value; }
        }

        public FastInfosetSessionMode SessionMode
        {
            get { return _sessionMode; }
            set { _sessionMode = value; }
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            // The factory receives this element itself rather than a snapshot of its settings.
            return new FIMessageEncoderFactory(this);
        }

        public override BindingElement Clone()
        {
            return new FiMessageEncodingBindingElement(this);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            // Answers a quota query with this element's own object, so whoever asks sees the
            // values set through ReaderQuotas; every other property query falls back to the base
            // class.
            if (typeof(T) == typeof(XmlDictionaryReaderQuotas)) return (T)(object)_readerQuotas;
            return base.GetProperty<T>(context);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            // Registering in the binding parameters is how the transport below locates the message
            // encoding; the element above the transport adds nothing else to the stack.
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            // The check also adds this element to the context's parameters, exactly as building a
            // listener does.
            context.BindingParameters.Add(this);
            return context.CanBuildInnerChannelListener<TChannel>();
        }

        /// <summary>
        /// Puts this element in place of the binding's message encoding (or before its transport
        /// where it has none).
        /// </summary>
        public CustomBinding PlugIn(Binding binding)
        {
            // The CustomBinding is built from the original binding's elements with this element
            // plugged in; the original binding itself is not modified.
            return new CustomBinding(PlugIn(binding.CreateBindingElements()));
        }

        public BindingElementCollection PlugIn(BindingElementCollection bindingElementCollection)
        {
            // Find returns the first message encoding element in the collection, and only that one
            // is replaced.
            MessageEncodingBindingElement encoding = bindingElementCollection.Find<MessageEncodingBindingElement>();
            if (encoding != null)
            {
                int index = bindingElementCollection.IndexOf(encoding);
                // Removing and inserting at the same index keeps the element order, so the new
                // encoding stays between the same neighbours.
                bindingElementCollection.RemoveAt(index);
                bindingElementCollection.Insert(index, this);
            }
            else
            {
                TransportBindingElement transport = bindingElementCollection.Find<TransportBindingElement>();
                // With no encoding element, it goes just above the transport: in [security,
                // transport] it is inserted at index 1. With no transport either, it is appended
                // at the end.
                int index = transport != null ? bindingElementCollection.IndexOf(transport) : bindingElementCollection.Count;
                bindingElementCollection.Insert(index, this);
            }
            return bindingElementCollection;
        }
    }
}
