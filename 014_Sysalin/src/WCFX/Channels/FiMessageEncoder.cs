/*
 * Pools Fast Infoset message writers and readers for a message encoder and reports which content
 * types it produces and accepts. The constructor copies vocabulary limits, the writer profile,
 * reader quotas and the two pool caps from the factory, so later changes to the factory do not
 * reach an existing encoder. Writers and readers are taken from lock-guarded stacks; when a stack
 * is empty a new one is built from the copied settings. Returned objects are pushed back only
 * while the stack is below its cap. The content type is picked from the SOAP envelope version of
 * the message version.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Sysalin.FastInfoset;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels {
    internal sealed class FIMessageEncoder : FiMessageEncoderBase {
        /// <summary>
        /// Each stack is guarded by locking on the stack object itself, so writers and readers
        /// never contend for the same lock.
        /// </summary>
        private Stack<FiEncoderMessageWriter> _fiMsgWriterPool = new Stack<FiEncoderMessageWriter>();
        private Stack<FiEncoderMessageReader> _fiMsgReaderPool = new Stack<FiEncoderMessageReader>();
        private const string __soap11ContentType = "application/fastinfoset";
        private const string __soap12ContentType = "application/soap+fastinfoset";
        XmlFastInfosetWriterProfile _writerProfile;
        private int _maxVocabularyStringLength = 0;
        private int _maxVocabularyStringIndex = Int32.MaxValue;
        private FIMessageEncoderFactory _factory;
        private int _maxReadPoolSize = 4;
        private int _maxWritePoolSize = 4;

        internal XmlDictionaryReaderQuotas _readerQuotas;

        public FIMessageEncoder( FIMessageEncoderFactory factory )
            : base( factory ) {
            _maxVocabularyStringLength = factory._maxVocabularyStringLength;
            _maxVocabularyStringIndex = factory._maxVocabularyStringIndex;
            _maxReadPoolSize = factory._maxReadPoolSize;
            _maxWritePoolSize = factory._maxWritePoolSize;
            _factory = factory;
            _writerProfile = _factory._writerProfile;
            _readerQuotas = _factory._readerQuotas;
        }

        /// <summary>
        /// The caller owns the writer until it passes it to ReturnMsgWriter; an empty pool simply
        /// means a fresh writer is allocated with the copied vocabulary limits and profile.
        /// </summary>
        public override FiEncoderMessageWriter TakeMsgWriter() {
            lock( (_fiMsgWriterPool) ) {
                FiEncoderMessageWriter writer = null;
                if( _fiMsgWriterPool.Count > 0 )
                    writer = _fiMsgWriterPool.Pop(); else
                    writer = new FiEncoderMessageWriter( _maxVocabularyStringLength, _maxVocabularyStringIndex, _writerProfile );
                return writer;
            }
        }

        /// <summary>
        /// A writer is kept only while the pool holds fewer than _maxWritePoolSize items; with the
        /// default cap of 4, a fifth writer returned while four are pooled is dropped for the
        /// garbage collector.
        /// </summary>
        public override void ReturnMsgWriter( FiEncoderMessageWriter writer ) {
            lock( (_fiMsgWriterPool) ) {
                if( _fiMsgWriterPool.Count < _maxWritePoolSize ) {
                    _fiMsgWriterPool.Push( writer );
                }
            }
        }

        public override FiEncoderMessageReader TakeMsgReader() {
            FiEncoderMessageReader reader = null;
            lock( (_fiMsgReaderPool) ) {
                if( _fiMsgReaderPool.Count > 0 ) {
                    reader = _fiMsgReaderPool.Pop();
                } else
                    reader = new FiEncoderMessageReader( this, _readerQuotas );
            }
            return reader;
        }

        /// <summary>
        /// A null reader is ignored. A pooled reader is cleared before it is pushed so the next
        /// TakeMsgReader gets it empty; once the pool is at _maxReadPoolSize, the surplus reader is
        /// destroyed instead of being kept.
        /// </summary>
        public override void ReturnMsgReader( FiEncoderMessageReader reader ) {
            lock( (_fiMsgReaderPool) ) {
                if( reader != null ) {
                    if( _fiMsgReaderPool.Count < _maxReadPoolSize ) {
                        reader.Clear();
                        _fiMsgReaderPool.Push( reader );
                    } else {
                        reader.Destroy();
                    }
                }
            }
        }

        /// <summary>
        /// Only a Soap12 envelope gives application/soap+fastinfoset; Soap11 and any other envelope
        /// version fall back to application/fastinfoset.
        /// </summary>
        public override string ContentType {
            get {
                if( MessageVersion.Envelope == EnvelopeVersion.Soap12 )
                    return __soap12ContentType;
                else
                    return __soap11ContentType;
            }
        }

        public override string MediaType {
            get { return ContentType; }
        }

        /// <summary>
        /// The match is by prefix, so a content type carrying parameters after the media type still
        /// matches. Both checks are needed because neither media type is a prefix of the other.
        /// </summary>
        public override bool IsContentTypeSupported( string contentType ) {
            if( contentType.StartsWith( __soap11ContentType ) || contentType.StartsWith( __soap12ContentType ) ) return true;
            return false;
        }

        public override bool IsStateful {
            get {
                return false;
            }
        }
    }
}
