/*
 * Tests the Fast Infoset message encoders built from FiMessageEncodingBindingElement. The
 * stateless encoder must round-trip a message, enforce the maximum message size and handle long
 * text. Pairs of session encoders, one sending and one receiving, must shrink a later message once
 * it can reuse the vocabulary built by an earlier one. A stateless reader cannot decode a stateful
 * message.
 */
using System;
using System.ServiceModel.Channels;
using System.Xml;
using Sysalin.WCFX.Channels;
using Xunit;

namespace Sysalin.Tests
{
    /// <summary>
    /// Fast Infoset message encoders, stateless and stateful (the second message of a
    /// session reuses the vocabulary of the first).
    /// </summary>
    public class FiMessageEncodingTests
    {
        /// <summary>
        /// Each message gets a new MessageId header, and n only changes the plate barcode. Messages
        /// therefore differ only slightly and share nearly all their names and attribute values.
        /// </summary>
        static Message Order(int n)
        {
            var body = new XmlDocument();
            body.LoadXml("<order xmlns=\"urn:lab\"><plate barcode=\"P-" + n + "\"><well row=\"A\" col=\"1\">sample</well><well row=\"A\" col=\"2\">sample</well></plate></order>");
            Message m = Message.CreateMessage(MessageVersion.Soap12WSAddressing10, "urn:lab/Order", new XmlNodeReader(body.DocumentElement));
            m.Headers.MessageId = new System.Xml.UniqueId();
            return m;
        }

        static string Body(Message m)
        {
            using (XmlDictionaryReader r = m.GetReaderAtBodyContents())
            {
                r.MoveToContent();
                return r.ReadOuterXml();
            }
        }

        /// <summary>
        /// Passing true for session returns a new session encoder that keeps vocabulary state
        /// between messages, while false returns the factory's shared Encoder. The session mode
        /// matters only for session encoders.
        /// </summary>
        static MessageEncoder Encoder(bool session, FastInfosetSessionMode mode = FastInfosetSessionMode.PerEncoder)
        {
            var be = new FiMessageEncodingBindingElement { SessionMode = mode };
            MessageEncoderFactory f = be.CreateMessageEncoderFactory();
            return session ? f.CreateSessionEncoder() : f.Encoder;
        }

        [Fact]
        public void StatelessEncoderRoundTripsAMessage()
        {
            MessageEncoder enc = Encoder(false);
            Assert.Equal("application/soap+fastinfoset", enc.ContentType);
            // Allows a pool of up to 1 MB with buffers of at most 64 KB, matching the 1 << 16
            // maximum message size used for every write.
            BufferManager bm = BufferManager.CreateBufferManager(1 << 20, 1 << 16);
            ArraySegment<byte> bytes = enc.WriteMessage(Order(1), 1 << 16, bm, 0);
            Message back = enc.ReadMessage(bytes, bm, enc.ContentType);
            Assert.Equal("urn:lab/Order", back.Headers.Action);
            Assert.Contains("barcode=\"P-1\"", Body(back));
            // A maximum message size of 10 bytes cannot hold the encoded message, so writing it
            // throws QuotaExceededException.
            Assert.Throws<System.ServiceModel.QuotaExceededException>(() => enc.WriteMessage(Order(1), 10, bm, 0));

            // Text of 258 octets and more takes the long length form of the character chunk.
            foreach (int length in new[] { 258, 5000 })
            {
                string note = new string('n', length);
                Message long_ = enc.ReadMessage(enc.WriteMessage(Message.CreateMessage(MessageVersion.Soap12WSAddressing10, "urn:lab/Note", note), 1 << 16, bm, 0), bm, enc.ContentType);
                Assert.Equal(note, long_.GetBody<string>());
            }
        }

        // The multistate encoder hands out its two writers (vocabularies "1" and "2") in turn, so
        // there the third message is the one that reuses the vocabulary of the first.
        [Theory]
        [InlineData(FastInfosetSessionMode.PerEncoder, 1)]
        [InlineData(FastInfosetSessionMode.PerThread, 2)]
        public void StatefulSessionReusesTheVocabulary(FastInfosetSessionMode mode, int reuse)
        {
            // Sender and receiver are separate session encoders. The receiver builds its own
            // vocabulary from the messages it reads, so every message must be read in the order it
            // was written.
            MessageEncoder sender = Encoder(true, mode), receiver = Encoder(true, mode);
            Assert.Equal("application/vnd.sun.stateful.soap+fastinfoset", sender.ContentType);
            BufferManager bm = BufferManager.CreateBufferManager(1 << 20, 1 << 16);

            // With PerEncoder the message at index 1 reuses the vocabulary of the first message.
            // With PerThread it is the message at index 2, so the loop writes reuse + 1 messages.
            var lengths = new int[reuse + 1];
            for (int i = 0; i <= reuse; i++)
            {
                ArraySegment<byte> bytes = sender.WriteMessage(Order(i), 1 << 16, bm, 0);
                lengths[i] = bytes.Count;
                string body = Body(receiver.ReadMessage(bytes, bm, sender.ContentType));
                Assert.Contains("P-" + i, body);
                Assert.Contains("col=\"2\"", body);
            }
            // The message that reuses the vocabulary must be shorter than the first one, which had
            // to carry every name in full.
            Assert.True(lengths[reuse] < lengths[0], lengths[reuse] + " < " + lengths[0]);

            // A receiver without the session's vocabulary can't read the second message.
            MessageEncoder stateless = Encoder(false);
            // The sender already holds vocabulary from the earlier messages, so Order(3) refers to
            // entries the stateless encoder has never seen.
            Assert.ThrowsAny<Exception>(() => Body(stateless.ReadMessage(sender.WriteMessage(Order(3), 1 << 16, bm, 0), bm, sender.ContentType)));
        }
    }
}
