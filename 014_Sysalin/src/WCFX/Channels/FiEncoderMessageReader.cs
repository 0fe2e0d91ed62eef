using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;
using Sysalin.FastInfoset;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Reads a Fast Infoset document into a message. The message is read to its end before it is
    /// handed on, so the vocabulary of a stateful session is complete for the next message, and the
    /// reader goes back to its encoder at once. A document that names an external vocabulary asks
    /// the encoder for it (ProvideVocabulary).
    /// </summary>
    internal sealed class FiEncoderMessageReader : IVocabularyProvider
    {
        private readonly FiMessageEncoderBase _encoder;
        private readonly XmlDictionaryReaderQuotas _quotas;
        private XmlFastInfosetReader _reader;
        private ReaderVocabulary _vocabulary;
        private readonly AutoResetEvent _queueWaitHandle = new AutoResetEvent(false);

        /// <summary>
        /// Owner data of the encoder (the vocabulary entry a multistate encoder lent this reader).
        /// </summary>
        public object State;

        public FiEncoderMessageReader(FiMessageEncoderBase encoder, XmlDictionaryReaderQuotas quotas)
        {
            _encoder = encoder;
            _quotas = quotas;
        }

        public EventWaitHandle QueueWaitHandle
        {
            get { return _queueWaitHandle; }
        }

        public void SetVocabulary(ReaderVocabulary vocabulary)
        {
            _vocabulary = vocabulary;
            if (_reader != null && vocabulary != null) _reader.Vocabulary = vocabulary;
        }

        void IVocabularyProvider.ProvideVocabulary(string uri, XmlFastInfosetReader reader)
        {
            _encoder.ProvideVocabulary(uri, this);
        }

        public Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            Message message = ReadMessage(new MemoryStream(buffer.Array, buffer.Offset, buffer.Count, false), Int32.MaxValue, contentType);
            bufferManager.ReturnBuffer(buffer.Array);
            return message;
        }

        public Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            if (_reader == null) _reader = new XmlFastInfosetReader(null, new XmlReaderSettings { CloseInput = false });
            _reader.Init(stream);
            if (_vocabulary != null) _reader.Vocabulary = _vocabulary;
            _reader.VocabularyProvider = this;

            XmlDictionaryReader xmlReader = XmlDictionaryReader.CreateDictionaryReader(_reader);
            Message message = Message.CreateMessage(xmlReader, maxSizeOfHeaders, _encoder.MessageVersion);
            MessageBuffer copy = message.CreateBufferedCopy(Int32.MaxValue);
            Message result = copy.CreateMessage();
            copy.Close();

            _encoder.ReturnMsgReader(this);
            return result;
        }

        /// <summary>
        /// Drops the per-message state; the vocabulary stays for a stateful encoder to set again.
        /// </summary>
        public void Clear()
        {
            if (_reader != null) _reader.Clear();
        }

        /// <summary>
        /// Releases a reader that failed mid-message; it is not used again.
        /// </summary>
        public void Destroy()
        {
            _reader = null;
            _vocabulary = null;
            State = null;
        }
    }
}
