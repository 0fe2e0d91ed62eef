/*
 * Stateful Fast Infoset message encoder that keeps a vocabulary across messages and pools the
 * writer and reader objects that use it. Writers sit in a queue, and each is built with its own
 * writer vocabulary named by a running count. Readers sit in a capped stack. ProvideVocabulary
 * gives a reader the reader vocabulary for a URI. If another reader holds that vocabulary, the
 * caller blocks until ReturnMsgReader hands it on. Vocabulary handoff and the reader pool share
 * one lock, the reader stack.
 */
namespace Sysalin.WCFX.Channels
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using System;
    using Sysalin.FastInfoset;
    using System.Collections.Generic;

    /// <summary>
    /// Multistate (stateful) MessageEncoder that encodes SOAP messages using the FI specification. This encoding 
    /// can be used to increase the encoding performance and decrease encoding size on repetitive SOAP messages. 
    /// </summary>
    internal sealed class MultistateFIMessageEncoder : FiMessageEncoderBase
    {
        /// <summary>
        /// Content types for SOAP 1.1 and SOAP 1.2 envelopes; ContentType picks one from the
        /// message version.
        /// </summary>
        private const string __soap11ContentType = "application/vnd.sun.stateful.fastinfoset";
        private const string __soap12ContentType = "application/vnd.sun.stateful.soap+fastinfoset";
        private Queue<FiEncoderMessageWriter> _messageWriters;
        private Stack<FiEncoderMessageReader> _messageReaders;
        private int _messageWriterCount;
        /// <summary>
        /// Keyed by vocabulary URI; entries are only ever added, never removed.
        /// </summary>
        private Dictionary<string, ReaderVocabularyEntry> _readerVocabularies;
        private int _maxVocabularyStringLength = 0;
        private int _maxVocabularyStringIndex = int.MaxValue;
        private FIMessageEncoderFactory _factory;
        private XmlFastInfosetWriterProfile _writerProfile;
        private AutoResetEvent _writerlock;

#region Inner Classes

        /// <summary>
        /// A stateful encoder vocabulary entry.
        /// </summary>
        private class ReaderVocabularyEntry
        {
            /// <summary>
            /// Tracks who may use one shared reader vocabulary: at most one reader at a time, with
            /// others queued in arrival order.
            /// </summary>
            public ReaderVocabulary vocabulary;
            public bool inUse;
            public Queue<FiEncoderMessageReader> waitQueue;
            public FiEncoderMessageReader _currentReader;


            /// <summary>
            /// Starts as in use because it is only created for a reader that takes it at once.
            /// </summary>
            public ReaderVocabularyEntry(ReaderVocabulary vocabulary)
            {
                waitQueue = new Queue<FiEncoderMessageReader>();
                this.vocabulary = vocabulary;
                this.inUse = true;
            }

            /// <summary>
            /// Hands the vocabulary to the oldest waiting reader and wakes it through its wait
            /// handle. If no reader is waiting, it marks the entry free. The caller must hold the
            /// reader-stack lock.
            /// </summary>
            public void LetNextWaiting()
            {
                if(waitQueue.Count > 0)
                {
                    FiEncoderMessageReader reader = waitQueue.Dequeue();
                    _currentReader = reader;
                    reader.SetVocabulary(this.vocabulary);
                    reader.State = this;
                    reader.QueueWaitHandle.Set();
                }
                else
                    inUse = false;
            }

            public void JoinQueue(FiEncoderMessageReader reader)
            {
                waitQueue.Enqueue(reader);
            }
        }
#endregion


        /// <summary>
        /// Copies the vocabulary string limits and writer profile from the factory so that every
        /// new writer is built the same way.
        /// </summary>
        public MultistateFIMessageEncoder(FIMessageEncoderFactory factory) 
            : base(factory)
        {
            _messageWriterCount = 0;
            _writerlock = new AutoResetEvent(true);
            _writerProfile = factory._writerProfile;
            _factory = factory;
            _maxVocabularyStringLength = factory._maxVocabularyStringLength;
            _maxVocabularyStringIndex = factory._maxVocabularyStringIndex;

            //init pools
            _messageWriters = new Queue<FiEncoderMessageWriter>(16);
            // Two writers are made up front so the first two TakeMsgWriter calls need not build
            // one.
            _messageWriters.Enqueue(NewFiEncoderWriter());
            _messageWriters.Enqueue(NewFiEncoderWriter());

            _messageReaders = new Stack<FiEncoderMessageReader>(16);
            _readerVocabularies = new Dictionary<string, ReaderVocabularyEntry>(16);
        }

        #region Properties
        /// <summary>
        /// The content type of this message encoder used to transmit this message encoder type for Http Transports.
        /// </summary>
        public override string ContentType
        {
            get
            {
                // Anything other than SOAP 1.2, including SOAP 1.1, gets the SOAP 1.1 content
                // type.
                if(base.MessageVersion.Envelope == EnvelopeVersion.Soap12)
                    return __soap12ContentType;
                else
                    return __soap11ContentType;
            }
        }

        /// <summary>
        /// The Media Type of this message encoder.
        /// </summary>
        public override string MediaType
        {
            get
            {
                return this.ContentType;
            }
        }

        public override bool IsStateful { get{return true;} }
#endregion
#region Methods

        public override bool IsContentTypeSupported(string contentType)
        {
            // Prefix match, so a content type followed by parameters such as a charset still
            // matches.
            if (contentType.StartsWith(__soap11ContentType) || contentType.StartsWith(__soap12ContentType))
                return true;
            return false;
        }


        #region Pools

        /// <summary>
        /// Takes a pooled writer or builds a new one inside the same lock, so the writer counter
        /// and URI numbering do not race with other takers.
        /// </summary>
        public override FiEncoderMessageWriter TakeMsgWriter()
        {
            Queue<FiEncoderMessageWriter> queue = this._messageWriters;
            lock (queue)
            {
                if (this._messageWriters.Count > 0)
                {
                    return this._messageWriters.Dequeue();
                }
                return NewFiEncoderWriter();
            }
        }

        /// <summary>
        /// The writer queue has no size cap, so every returned writer is kept.
        /// </summary>
        public override void ReturnMsgWriter(FiEncoderMessageWriter writer)
        {
            Queue<FiEncoderMessageWriter> queue = this._messageWriters;
            lock (queue)
            {
                this._messageWriters.Enqueue(writer);
            }
        }


        public override FiEncoderMessageReader TakeMsgReader()
        {
            Stack<FiEncoderMessageReader> queue = this._messageReaders;
            lock (queue)
            {
                if (this._messageReaders.Count > 0)
                    return (FiEncoderMessageReader)this._messageReaders.Pop();
                return NewFiEncoderReader();
            }
        }

        /// <summary>
        /// Clears the reader, then, under the shared lock, passes its vocabulary to the next
        /// waiting reader before pooling it. The reader must have got its vocabulary from
        /// ProvideVocabulary, because reader.State is read as that entry.
        /// </summary>
        public override void ReturnMsgReader(FiEncoderMessageReader reader)
        {
            reader.Clear();
            ReaderVocabularyEntry entry;
            Stack<FiEncoderMessageReader> queue = this._messageReaders;
            lock (queue)
            {
                entry = (ReaderVocabularyEntry)reader.State;
                entry.LetNextWaiting();
                // Once the pool holds _maxReadPoolSize readers, further returned readers are not
                // kept.
                if(_messageReaders.Count < this._factory._maxReadPoolSize)
                    this._messageReaders.Push(reader);
            }
        }

        /// <summary>
        /// Three cases, decided under the lock: a free known vocabulary is claimed at once; a busy
        /// one queues the reader; an unknown URI gets a fresh vocabulary owned by this reader.
        /// </summary>
        public override void ProvideVocabulary(string uri, FiEncoderMessageReader reader)
        {
            ReaderVocabularyEntry entry;
            Stack<FiEncoderMessageReader> queue = this._messageReaders;
            EventWaitHandle waiting;
            lock (queue)
            {
                if (this._readerVocabularies.TryGetValue(uri, out entry))
                {
                    if (!entry.inUse)
                    {
                        entry.inUse = true;
                        reader.SetVocabulary(entry.vocabulary);
                        reader.State = entry;
                        entry._currentReader = reader;
                        return;
                    }                        
                    else
                    {
                        // The wait handle is captured inside the lock but waited on outside it, so
                        // the current holder can take the lock and call LetNextWaiting.
                        entry.JoinQueue(reader);
                        waiting = reader.QueueWaitHandle;
                    }
                }
                else
                {
                    // The new entry is already marked in use, so a second reader with the same URI
                    // queues behind this one.
                    entry = new ReaderVocabularyEntry(new ReaderVocabulary());
                    reader.SetVocabulary(entry.vocabulary);
                    _readerVocabularies[uri] = entry;
                    reader.State = entry;
                    entry._currentReader = reader;
                    return;
                }
            }

            //***Handle reader vocabulary wait***
            while(!waiting.WaitOne(1000)){};
            
        }
#endregion

        #region Helpers

        /// <summary>
        /// The counter gives each writer a distinct external vocabulary URI: the first writer gets
        /// "1", the second "2", and so on.
        /// </summary>
        private FiEncoderMessageWriter NewFiEncoderWriter()
        {
            _messageWriterCount++;
            FiEncoderMessageWriter retVal = new FiEncoderMessageWriter(this._maxVocabularyStringLength, this._maxVocabularyStringIndex, _writerProfile);
            WriterVocabulary writerVocabulary = new WriterVocabulary();
            writerVocabulary.ExternalVocabularyURI = Convert.ToString(_messageWriterCount);
            retVal.SetVocabulary(writerVocabulary);
            return retVal;
        }

        /// <summary>
        /// Readers hold a reference to this encoder, presumably to call ProvideVocabulary, and are
        /// built with the factory's reader quotas.
        /// </summary>
        private FiEncoderMessageReader NewFiEncoderReader()
        {
            return new FiEncoderMessageReader(this, this._factory._readerQuotas);
        }
#endregion
#endregion

    }
}
