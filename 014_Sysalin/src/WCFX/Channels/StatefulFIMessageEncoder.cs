using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Net.Mime;
using System.Threading;
using Sysalin.FastInfoset;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Stateful message encoder - handles shared vocabularies
    /// </summary>
    internal sealed class StatefulFIMessageEncoder : FiMessageEncoderBase
    {
        #region Fields
        /// <summary>
        /// One writer and one reader instance are shared by every message on this encoder. The two
        /// events below make sure only one caller holds each of them at a time.
        /// </summary>
        private FiEncoderMessageWriter _messageWriter;

        private FiEncoderMessageReader _messageReader;

        /// <summary>
        /// The vocabularies outlive single messages, so strings indexed while coding one message
        /// can be referenced by index in later ones. Both sides must process messages in the same
        /// order for the indexes to agree.
        /// </summary>
        private WriterVocabulary _writerVocabulary;
        private ReaderVocabulary _readerVocabulary;

        private FIMessageEncoderFactory _factory;
        private XmlFastInfosetWriterProfile _writerProfile;

        /// <summary>
        /// Starts signaled so the first TakeMsgWriter passes at once. Every TakeMsgWriter must be
        /// paired with ReturnMsgWriter, or all later writers block forever.
        /// </summary>
        private AutoResetEvent _writerlock;
        /// <summary>
        /// Starts unsignaled because the first reader gets in through the _readersRequested
        /// counter, not through this event. Later readers wait here for a Set from ReturnMsgReader.
        /// </summary>
        private AutoResetEvent _readerlock;
        private int _maxVocabularyStringLength = 0;
        private int _maxVocabularyStringIndex = Int32.MaxValue;

        /// <summary>
        /// Number of callers holding or waiting for the shared reader. A value above one after
        /// incrementing means the caller has to wait.
        /// </summary>
        int _readersRequested;
        #endregion

        #region Construction
        /// <summary>
        /// Default message encoder
        /// </summary>
        /// <param name="factory">Message encoder factory</param>
        public StatefulFIMessageEncoder(FIMessageEncoderFactory factory)
            : base(factory)
        {
            _readersRequested = 0;
            _writerlock = new AutoResetEvent(true);
            _readerlock = new AutoResetEvent(false);

            _writerProfile = factory._writerProfile;

            _factory = factory;

            _maxVocabularyStringLength = factory._maxVocabularyStringLength;
            _maxVocabularyStringIndex = factory._maxVocabularyStringIndex;

            _messageWriter = new FiEncoderMessageWriter(
                    _maxVocabularyStringLength, 
                    _maxVocabularyStringIndex,
                    _writerProfile);
            _messageReader = new FiEncoderMessageReader(this, _factory._readerQuotas);
            _writerVocabulary = new WriterVocabulary();
            _readerVocabulary = new ReaderVocabulary();
        }

        #endregion

        #region Protected methods
        #endregion

        #region Implementation

        const string __soap11ContentType = "application/vnd.sun.stateful.fastinfoset";
        const string __soap12ContentType = "application/vnd.sun.stateful.soap+fastinfoset";

        #region Properties

        /// <summary>
        /// Gets the content-type used for the encoded messages.
        /// </summary>
        public override string ContentType
        {
            get
            {
                // SOAP 1.2 envelopes get the soap+ content type; every other envelope version gets
                // the SOAP 1.1 type.
                if (MessageVersion.Envelope == EnvelopeVersion.Soap12)
                    return __soap12ContentType;
                return __soap11ContentType;
            }
        }

        /// <summary>
        /// Gets the media-type value.
        /// </summary>
        public override string MediaType
        {
            get
            {
                return ContentType;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the specified content-type is mapped to this encoder and therefore supported.
        /// </summary>
        /// <param name="contentType">Content type for comparison.</param>
        /// <returns>true if the contentType maps to the encoder; otherwise, false.</returns>
        public override bool IsContentTypeSupported(string contentType)
        {
            // Prefix match, so a content type with parameters appended still matches. A null
            // contentType throws here.
            if (contentType.StartsWith(__soap11ContentType) || contentType.StartsWith(__soap12ContentType))
                return true;
            return false;
        }

        /// <summary>
        /// Waits for the shared message writer and takes it
        /// </summary>
        /// <returns>Message writer</returns>
        public override FiEncoderMessageWriter TakeMsgWriter()
        {
            _writerlock.WaitOne();

            // The shared vocabulary is reattached on every take, so each message builds on the
            // state left by the previous one.
            _messageWriter.SetVocabulary(_writerVocabulary);

            return _messageWriter;
        }

        /// <summary>
        /// Releases the shared message writer when it's not needed anymore
        /// </summary>
        /// <param name="writer">Message encoder to be returned</param>
        public override void ReturnMsgWriter(FiEncoderMessageWriter writer)
        {
            _writerlock.Set();
        }

        /// <summary>
        /// Waits for the shared message reader and takes it
        /// </summary>
        /// <returns>Message reader</returns>
        public override FiEncoderMessageReader TakeMsgReader()
        {
            // The first caller moves the counter from 0 to 1 and proceeds without waiting. A
            // concurrent second caller sees 2 and blocks until the holder returns the reader.
            if (Interlocked.Increment(ref _readersRequested) > 1)
                _readerlock.WaitOne();

            // pass vocabularies to the reader
            _messageReader.SetVocabulary(_readerVocabulary);

            return _messageReader;
        }

        /// <summary>
        /// Releases the shared message reader when it's not needed anymore
        /// </summary>
        /// <param name="reader">Message reader to be returned</param>
        public override void ReturnMsgReader(FiEncoderMessageReader reader)
        {
            // Per-message reader state is cleared before handing the reader on. The vocabulary is
            // not lost, because TakeMsgReader reattaches it.
            _messageReader.Clear();

            // Signal only when someone is counted as waiting. For example, 2 to 1 wakes one
            // waiter, while 1 to 0 leaves the event unsignaled so the next first caller passes by
            // the counter alone.
            if (Interlocked.Decrement(ref _readersRequested) > 0)
                _readerlock.Set();
        }

        #endregion

        #endregion
        #region Properties

        public override bool IsStateful
        {
            get { return true; }
        }

        #endregion
    }
}
