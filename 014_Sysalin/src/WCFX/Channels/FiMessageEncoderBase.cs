/*
 * Adapts pooled reader and writer objects to the WCF MessageEncoder contract. Every read or write
 * takes a reader or writer from the pool that a subclass provides, delegates the encoding work to
 * it, and records this encoder in the message's Encoder property. Subclasses supply the take and
 * return methods and report whether the encoding is stateful. EncodedContentDescription is a plain
 * holder for a content ID, its parameters and a fixed-size array of cached header segments.
 */
using System;
using System.IO;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    internal class EncodedContentDescription
    {
        public int ContentID;
        public EncodedContentDescrParam[] Parameters;
        public ArraySegment<byte>[] cachedHeaders;

        public EncodedContentDescription()
        {
            // The cache starts with six default, empty segments, and this class never resizes the
            // array.
            cachedHeaders = new ArraySegment<byte>[6];
        }
    }

	abstract class FiMessageEncoderBase : MessageEncoder
	{
		private MessageVersion _messageVersion;

		#region Constructors & Destructor

		public FiMessageEncoderBase(FIMessageEncoderFactory factory)
		{
			// The version is copied once at construction, so the encoder reports the factory's
			// message version for its whole life.
			_messageVersion = factory.MessageVersion;
		}

		#endregion
		#region Public Methods

		public override MessageVersion MessageVersion
		{
			get { return _messageVersion; }
		}

		public override Message ReadMessage(ArraySegment<Byte> buffer, BufferManager bufferManager, String contentType)
		{
            // If reading throws, the reader is destroyed instead of going back to the pool, so a
            // reader left in the middle of a read is discarded; the exception is rethrown
            // unchanged.
            FiEncoderMessageReader msgReader = TakeMsgReader();
            try
            {
                Message msg = msgReader.ReadMessage(buffer, bufferManager, contentType);
                // Tagging the message with this encoder lets later stages of the channel stack
                // find the encoder that produced it.
                msg.Properties.Encoder = this;
                return msg;
            }
            catch
            {
                msgReader.Destroy();
                throw;
            }
        }

		public override Message ReadMessage(Stream stream, Int32 maxSizeOfHeaders, String contentType)
		{
            FiEncoderMessageReader msgReader = TakeMsgReader();
            try
            {
                Message msg = msgReader.ReadMessage(stream, maxSizeOfHeaders, contentType);
                msg.Properties.Encoder = this;
                return msg;
            }
            catch
            {
                msgReader.Destroy();
                throw;
            }
		}

		public override ArraySegment<Byte> WriteMessage(Message message, Int32 maxMessageSize, BufferManager bufferManager, Int32 messageOffset)
		{
			FiEncoderMessageWriter msgWriter = TakeMsgWriter();
            message.Properties.Encoder = this;
            
			// The returned segment is taken from bufferManager and belongs to the caller; the
			// writer is then handed back to the pool through ReturnMsgWriter.
			ArraySegment<Byte> arrayByteSegment = msgWriter.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
			ReturnMsgWriter(msgWriter);
			return arrayByteSegment;
		}

		public override void WriteMessage(Message message, Stream stream)
		{
            FiEncoderMessageWriter msgWriter = TakeMsgWriter();
            message.Properties.Encoder = this;

            msgWriter.WriteMessage(message, stream);
            ReturnMsgWriter(msgWriter);
		}

        /// <summary>
        /// By default, a reader's request to resolve an external vocabulary by URI fails with
        /// NotSupportedException. Encoders that can resolve one override this method.
        /// </summary>
        public virtual void ProvideVocabulary(String uri, FiEncoderMessageReader reader)
        {
            throw new NotSupportedException("Reference to an externa vocabulary is not supported by local side. " +
                                            "Make sure that the StateMode property of FiMessageEncodingBindingElement is set to the same value as on remote side.");
        }

        #endregion

        public abstract FiEncoderMessageWriter TakeMsgWriter();
        public abstract void ReturnMsgWriter(FiEncoderMessageWriter writer);

        public abstract FiEncoderMessageReader TakeMsgReader();
        public abstract void                   ReturnMsgReader(FiEncoderMessageReader reader);

        public abstract Boolean IsStateful { get; }
	}
}
