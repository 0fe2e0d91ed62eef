/*
 * Turns the "ZV" blocks of LzfOutputStream back into bytes, one block at a time. ReadBlock reads a
 * 5-byte header, plus 2 more bytes for a compressed block, and fills _block either by copying the
 * stored bytes or through Decompress. Read then hands out what is left of that block before it
 * reads the next. Every length and back reference is checked against the block, so bad data throws
 * InvalidDataException or EndOfStreamException.
 */
using System;
using System.IO;

namespace Sysalin.Lzf
{
	/// <summary>
	/// Reads the "ZV" blocks LzfOutputStream writes and gives back the original bytes.
	/// </summary>
	public sealed class LzfInputStream : Stream
	{
		readonly Stream _innerStream;
		readonly bool _leaveOpen;
		/// <summary>
		/// _block holds one decoded block, and BLOCK_SIZE covers any 16-bit length. The range
		/// _blockStart.._blockEnd is the part not yet handed out.
		/// </summary>
		readonly byte[] _block = new byte[LzfOutputStream.BLOCK_SIZE];
		readonly byte[] _compressed = new byte[LzfOutputStream.BLOCK_SIZE + 16];
		int _blockStart;
		int _blockEnd;
		bool _closed;

		public LzfInputStream(Stream stream, bool leaveOpen)
		{
			_innerStream = stream;
			_leaveOpen = leaveOpen;
		}

		public LzfInputStream(Stream stream) : this(stream, false)
		{
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { throw new NotSupportedException(); } }

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			// A Read never spans two blocks, so it can return fewer bytes than asked.
			if (_blockStart == _blockEnd && !ReadBlock())
				return 0;
			int n = Math.Min(count, _blockEnd - _blockStart);
			Buffer.BlockCopy(_block, _blockStart, buffer, offset, n);
			_blockStart += n;
			return n;
		}

		public override void Close()
		{
			if (!_closed)
			{
				_closed = true;
				if (!_leaveOpen)
					_innerStream.Close();
			}
			base.Close();
		}

		bool ReadBlock()
		{
			// The array is sized 7 so that a compressed block's original length can go into
			// indices 5 and 6.
			byte[] header = new byte[7];
			int n = ReadFully(header, 0, 5, true);
			if (n == 0)
				return false;
			// A type byte above 1 is refused as well as a wrong signature.
			if (header[0] != 'Z' || header[1] != 'V' || header[2] > 1)
				throw new InvalidDataException("Not an LZF block header.");
			// Big-endian: the bytes 0x01 0x2C give a length of 300.
			int length = (header[3] << 8) | header[4];
			_blockStart = 0;
			if (header[2] == 0)
			{
				ReadFully(_block, 0, length, false);
				_blockEnd = length;
				return true;
			}
			ReadFully(header, 5, 2, false);
			int original = (header[5] << 8) | header[6];
			ReadFully(_compressed, 0, length, false);
			// Decompress throws unless the output comes to exactly the original length.
			_blockEnd = Decompress(_compressed, length, _block, original);
			return true;
		}

		/// <summary>
		/// atBlockStart lets the inner stream end cleanly before the first byte of a header. An end
		/// anywhere else throws.
		/// </summary>
		int ReadFully(byte[] buffer, int offset, int count, bool atBlockStart)
		{
			int total = 0;
			while (total < count)
			{
				int n = _innerStream.Read(buffer, offset + total, count - total);
				if (n <= 0)
				{
					if (atBlockStart && total == 0)
						return 0;
					throw new EndOfStreamException("The LZF data ends inside a block.");
				}
				total += n;
			}
			return total;
		}

		/// <summary>
		/// Undoes LzfOutputStream.Compress; a reference before the start of the block or past
		/// the stated length is refused.
		/// </summary>
		static int Decompress(byte[] input, int length, byte[] output, int outLength)
		{
			int ip = 0, op = 0;
			while (ip < length)
			{
				// A control byte below 32 starts a literal run of ctrl + 1 bytes, so ctrl 4 copies
				// 5 bytes.
				int ctrl = input[ip++];
				if (ctrl < 32)
				{
					ctrl++;
					if (op + ctrl > outLength || ip + ctrl > length)
						throw new InvalidDataException("LZF literal run past the end of the block.");
					Buffer.BlockCopy(input, ip, output, op, ctrl);
					ip += ctrl;
					op += ctrl;
				}
				else
				{
					// Worked example: ctrl 0x45 gives len 2 and a high distance part of 5. With a
					// next byte of 16, reference = op - 1280 - 1 - 16, a distance of 1297, and the
					// length becomes 4.
					int len = ctrl >> 5;
					int reference = op - ((ctrl & 0x1f) << 8) - 1;
					// When the length is extended, its byte comes before the low distance byte.
					if (len == 7)
						len += input[ip++];
					reference -= input[ip++];
					len += 2;
					if (reference < 0 || op + len > outLength)
						throw new InvalidDataException("LZF back reference outside the block.");
					// The copy goes byte by byte so that a reference overlapping its own output
					// repeats data: distance 1 with length 5 gives the previous byte five times.
					for (int i = 0; i < len; i++)
						output[op++] = output[reference++];
				}
			}
			if (op != outLength)
				throw new InvalidDataException("LZF block does not have its stated length.");
			return op;
		}

		public override void Flush() { }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}
}
