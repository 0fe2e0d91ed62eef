/*
 * Tests a binary serialization layer and a thread-to-thread pipe stream. Values written through
 * NxBinaryWriter over a stream are read back either from a byte buffer or from a stream reader,
 * and must come back in order with no bytes left over. Other tests check that length limits and
 * truncated input raise NxSerializationException. Further tests check that the pipe delivers large
 * and partial transfers and that a read with no writer times out.
 */
using System;
using System.IO;
using System.Threading;
using Sysalin.Utils;
using Xunit;

namespace Sysalin.Tests
{
    public class BinaryCodecTests
    {
        [Fact]
        public void TypedValuesRoundTripThroughStreamAndBuffer()
        {
            var ms = new MemoryStream();
            var writer = new NxBinaryWriter(new NxStreamWriter(ms));
            // The tick offset makes the test fail if the codec drops sub-second precision.
            var when = new DateTime(2024, 2, 29, 13, 45, 7, DateTimeKind.Utc).AddTicks(1234);
            writer.WriteString("Grüße, vial 7");
            // A null string comes back as the empty string, while the null byte array written next
            // comes back as null, so the two types treat null differently.
            writer.WriteString(null);
            writer.WriteBytes(new byte[] { 1, 2, 3 });
            writer.WriteBytes(null);
            writer.WriteInt16(-2);
            writer.WriteInt32(int.MinValue);
            writer.WriteInt64(0x0102030405060708L);
            writer.WriteMBInt(300);
            writer.WriteDouble(-1.5e-300);
            writer.WriteSingle(3.25f);
            writer.WriteBool(true);
            writer.WriteDateTime(when);
            writer.WriteDecimal(-12345.678m);

            byte[] bytes = ms.ToArray();
            // The buffer reader covers the whole array. Available returning 0 at the end proves
            // each value used exactly the bytes it wrote.
            var reader = new NxBinaryBufferReader(bytes, bytes.Length);
            Assert.Equal("Grüße, vial 7", reader.ReadString());
            Assert.Equal("", reader.ReadString()); // null goes out as the empty string
            Assert.Equal(new byte[] { 1, 2, 3 }, reader.ReadBytes());
            Assert.Null(reader.ReadBytes());
            Assert.Equal((short)-2, reader.ReadInt16());
            Assert.Equal(int.MinValue, reader.ReadInt32());
            Assert.Equal(0x0102030405060708L, reader.ReadInt64());
            Assert.Equal(300, reader.ReadMBInt());
            Assert.Equal(-1.5e-300, reader.ReadDouble());
            Assert.Equal(3.25f, reader.ReadSingle());
            Assert.True(reader.ReadBool());
            Assert.Equal(when, reader.ReadDateTime());
            Assert.Equal(-12345.678m, reader.ReadDecimal());
            Assert.Equal(0, reader.Available());
        }

        [Fact]
        public void LimitsAndShortDataAreRefused()
        {
            var ms = new MemoryStream();
            var writer = new NxBinaryWriter(new NxStreamWriter(ms));
            writer.WriteString(new string('x', 100));
            writer.WriteBytes(new byte[50]);
            writer.WriteInt32(7);
            byte[] bytes = ms.ToArray();

            var reader = new NxBinaryReader(new NxStreamReader(new MemoryStream(bytes)));
            // The string holds 100 characters, more than the limits of 10 passed to ReadString.
            Assert.Throws<NxSerializationException>(() => reader.ReadString(10, 10));

            reader = new NxBinaryReader(new NxStreamReader(new MemoryStream(bytes)));
            reader.ReadString();
            // The byte array holds 50 bytes, and the limit of 49 is one short, so the read is
            // refused.
            Assert.Throws<NxSerializationException>(() => reader.ReadBytes(49));

            // Only two of the int's four bytes are there.
            reader = new NxBinaryReader(new NxStreamReader(new MemoryStream(bytes, 0, bytes.Length - 2)));
            reader.ReadString();
            reader.ReadBytes();
            Assert.Throws<NxSerializationException>(() => reader.ReadInt32());
        }

        [Fact]
        public void Thread2ThreadStreamCarriesBytesBetweenThreads()
        {
            byte[] data = new byte[100000];
            new Random(5).NextBytes(data);
            // Each 7000-byte write is larger than the 4096-byte capacity. The transfer can only
            // complete if the reader drains data while a write is still in progress.
            var pipe = new Thread2ThreadStream(4096);
            var writer = new Thread(() =>
            {
                for (int offset = 0; offset < data.Length; offset += 7000)
                    pipe.Write(data, offset, Math.Min(7000, data.Length - offset));
                // Close lets Read return 0 once the buffer is empty, which ends the loop below.
                // Writes after Close throw ObjectDisposedException.
                pipe.Close();
            });
            writer.Start();

            var received = new MemoryStream();
            // The 1500-byte reads deliberately differ in size from the 7000-byte writes, so chunks
            // are split and joined.
            byte[] buffer = new byte[1500];
            int n;
            while ((n = pipe.Read(buffer, 0, buffer.Length)) > 0)
                received.Write(buffer, 0, n);
            writer.Join();

            Assert.Equal(data, received.ToArray());
            Assert.Throws<ObjectDisposedException>(() => pipe.Write(data, 0, 1));
        }

        // A string longer than the 32 KB read block keeps a character whose bytes straddle two blocks.
        [Fact]
        public void LongStringKeepsCharacterSplitAcrossReadBlocks()
        {
            // The 32767 'a' characters take 32767 UTF-8 bytes, so the two bytes of "ü" fall at
            // offsets 32767 and 32768 of the text and straddle a 32768-byte boundary.
            string text = new string('a', 32767) + "ü" + new string('b', 10);
            var ms = new MemoryStream();
            new NxBinaryWriter(new NxStreamWriter(ms)).WriteString(text);
            byte[] bytes = ms.ToArray();
            Assert.Equal(text, new NxBinaryBufferReader(bytes, bytes.Length).ReadString());
        }

        // The reader gets what is buffered without waiting for the buffer to fill or the writer to close.
        [Fact]
        public void Thread2ThreadStreamReadsDataBeforeBufferIsFull()
        {
            var pipe = new Thread2ThreadStream(64) { ReadTimeout = 2000 };
            // The writer writes 3 bytes after a delay and never closes the pipe. Read must return
            // those 3 bytes even though it asked for 8.
            var writer = new Thread(() => { Thread.Sleep(200); pipe.Write(new byte[] { 1, 2, 3 }, 0, 3); });
            writer.Start();
            Assert.Equal(3, pipe.Read(new byte[8], 0, 8));
            writer.Join();
        }

        [Fact]
        public void Thread2ThreadStreamReadTimesOutWithoutWriter()
        {
            // No thread ever writes, so the read waits the full 100 ms ReadTimeout and then throws
            // TimeoutException.
            var pipe = new Thread2ThreadStream(16) { ReadTimeout = 100 };
            Assert.Throws<TimeoutException>(() => pipe.Read(new byte[4], 0, 4));
        }
    }
}
