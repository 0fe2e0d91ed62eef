using System;
using System.ServiceModel.Channels;
using System.Xml;
using Sysalin.FastInfoset;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Creates the Fast Infoset encoders for a FiMessageEncodingBindingElement: the stateless
    /// encoder for every message, and for a session (where the binding permits it) a stateful one
    /// whose vocabulary carries from message to message.
    /// </summary>
    internal sealed class FIMessageEncoderFactory : MessageEncoderFactory
    {
        internal MessageVersion _messageVersion;
        internal int _maxVocabularyStringLength;
        internal int _maxVocabularyStringIndex;
        internal int _maxReadPoolSize;
        internal int _maxWritePoolSize;
        internal XmlFastInfosetWriterProfile _writerProfile;
        internal XmlDictionaryReaderQuotas _readerQuotas;
        internal bool _permitStateful;
        internal FastInfosetSessionMode _sessionMode;
        private FIMessageEncoder _encoder;

        public FIMessageEncoderFactory(FiMessageEncodingBindingElement bindingElement)
        {
            _messageVersion = bindingElement.MessageVersion;
            _maxVocabularyStringLength = bindingElement.MaxVocabularyStringLength;
            _maxVocabularyStringIndex = bindingElement.MaxVocabularyStringIndex;
            _maxReadPoolSize = bindingElement.MaxReadPoolSize;
            _maxWritePoolSize = bindingElement.MaxWritePoolSize;
            _writerProfile = bindingElement.WriterProfile;
            _readerQuotas = new XmlDictionaryReaderQuotas();
            bindingElement.ReaderQuotas.CopyTo(_readerQuotas);
            _permitStateful = bindingElement.PermitStateful;
            _sessionMode = bindingElement.SessionMode;
            _encoder = new FIMessageEncoder(this);
        }

        public override MessageEncoder Encoder
        {
            get { return _encoder; }
        }

        public override MessageVersion MessageVersion
        {
            get { return _messageVersion; }
        }

        /// <summary>
        /// A session gets its own stateful encoder: one shared vocabulary per encoder (PerEncoder),
        /// or one vocabulary per writer, named by URI, so concurrent senders each keep theirs
        /// (PerThread).
        /// </summary>
        public override MessageEncoder CreateSessionEncoder()
        {
            if (!_permitStateful) return _encoder;
            if (_sessionMode == FastInfosetSessionMode.PerThread) return new MultistateFIMessageEncoder(this);
            return new StatefulFIMessageEncoder(this);
        }
    }
}
