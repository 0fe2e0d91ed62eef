/*
 * Serializes a WCF message through one reusable Fast Infoset writer, either straight into a
 * caller's stream or into an internal memory buffer that is then copied into a pooled buffer at a
 * given offset. The writer is built once without an output; each message points it at a target
 * with Init and resets it with Clear afterwards, so its limits, profile and vocabulary outlive
 * each message. The memory buffer and the writer are shared by all calls, so an instance must not
 * serve two messages at once.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Sysalin.FastInfoset;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Writes a message as a Fast Infoset document. One instance writes one message at a time; the
    /// encoders pool or share it, and a vocabulary set on it carries over to the next message.
    /// </summary>
    internal sealed class FiEncoderMessageWriter
    {
        private readonly XmlFastInfosetWriter _writer;
        private readonly MemoryStream _buffer = new MemoryStream();

        public FiEncoderMessageWriter(int maxVocabularyStringLength, int maxVocabularyStringIndex, XmlFastInfosetWriterProfile profile)
        {
            // No output is given here; every message supplies its own stream through Init.
            // CloseOutput false asks that closing the writer leave that stream open, so one call
            // can append to a caller's stream and another can reuse the memory buffer.
            _writer = new XmlFastInfosetWriter(null, new XmlWriterSettings { CloseOutput = false });
            _writer.MaxVocabularyStringLength = maxVocabularyStringLength;
            _writer.MaxVocabularyStringIndex = maxVocabularyStringIndex;
            if (profile != null) _writer.Profile = profile;
        }

        public void SetVocabulary(WriterVocabulary vocabulary)
        {
            _writer.Vocabulary = vocabulary;
        }

        public ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            // Cleared first as well, because a call that threw during serialization never reached
            // the reset below.
            _buffer.SetLength(0);
            WriteMessage(message, _buffer);

            int length = (int)_buffer.Length;
            // The size is only known after full serialization; for example, a 70000-byte message
            // with a 65536 limit throws before any pooled buffer is taken.
            if (length > maxMessageSize)
                throw new QuotaExceededException(String.Format("The message size {0} exceeds the maximum message size {1}.", length, maxMessageSize));

            // The pool may hand back a larger array, so the returned segment, not the array
            // length, marks the message. With offset 4 and length 100 the array holds at least 104
            // bytes and the message sits at indexes 4 to 103.
            byte[] bytes = bufferManager.TakeBuffer(messageOffset + length);
            // GetBuffer exposes the stream's own array without a copy; only its first length bytes
            // are valid.
            Buffer.BlockCopy(_buffer.GetBuffer(), 0, bytes, messageOffset, length);
            _buffer.SetLength(0);
            return new ArraySegment<byte>(bytes, messageOffset, length);
        }

        public void WriteMessage(Message message, Stream stream)
        {
            _writer.Init(stream);
            try
            {
                XmlDictionaryWriter writer = XmlDictionaryWriter.CreateDictionaryWriter(_writer);
                message.WriteMessage(writer);
                writer.Flush();
                // Closing the Fast Infoset writer ends the document so its final bytes reach the
                // stream; the Clear in finally readies the writer for the next message even after
                // a failure.
                _writer.Close();
            }
            finally
            {
                _writer.Clear();
            }
        }
    }
}
