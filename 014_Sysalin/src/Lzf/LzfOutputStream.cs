using System;
using System.IO;

namespace Sysalin.Lzf
{
	/// <summary>
	/// LZF compression in the blocks of the lzf tool: "ZV", type 1, compressed length, original
	/// length (both 16-bit big-endian), then the LZF data; or "ZV", type 0, length and the bytes
	/// as they are when compressing would not make them smaller. Each block holds up to
	/// BLOCK_SIZE input bytes and stands on its own.
	/// </summary>
	public sealed class LzfOutputStream : Stream
	{
		internal const int BLOCK_SIZE = 64 * 1024 - 1;
		const int HLOG = 14;
		const int HSIZE = 1 << HLOG;
		const int MAX_LIT = 1 << 5;
		const int MAX_OFF = 1 << 13;
		const int MAX_REF = (1 << 8) + (1 << 3);

		readonly Stream _innerStream;
		readonly bool _leaveOpen;
		readonly byte[] _input = new byte[BLOCK_SIZE];
		readonly byte[] _output = new byte[BLOCK_SIZE + BLOCK_SIZE / 32 + 16];
		readonly int[] _htab = new int[HSIZE];
		int _inEnd;
		bool _closed;

		public LzfOutputStream(Stream stream, bool leaveOpen)
		{
			_innerStream = stream;
			_leaveOpen = leaveOpen;
		}

		public LzfOutputStream(Stream stream) : this(stream, false)
		{
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { throw new NotSupportedException(); } }

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int n = Math.Min(count, BLOCK_SIZE - _inEnd);
				Buffer.BlockCopy(buffer, offset, _input, _inEnd, n);
				_inEnd += n;
				offset += n;
				count -= n;
				if (_inEnd == BLOCK_SIZE)
					WriteBlock();
			}
		}

		public override void Flush()
		{
			WriteBlock();
			_innerStream.Flush();
		}

		public override void Close()
		{
			if (!_closed)
			{
				_closed = true;
				Flush();
				if (!_leaveOpen)
					_innerStream.Close();
			}
			base.Close();
		}

		void WriteBlock()
		{
			if (_inEnd == 0)
				return;
			int clen = Compress(_input, _inEnd, _output, 7);
			if (clen > 0 && clen < _inEnd)
			{
				_output[0] = (byte)'Z';
				_output[1] = (byte)'V';
				_output[2] = 1;
				_output[3] = (byte)(clen >> 8);
				_output[4] = (byte)clen;
				_output[5] = (byte)(_inEnd >> 8);
				_output[6] = (byte)_inEnd;
				_innerStream.Write(_output, 0, clen + 7);
			}
			else
			{
				byte[] header = { (byte)'Z', (byte)'V', 0, (byte)(_inEnd >> 8), (byte)_inEnd };
				_innerStream.Write(header, 0, header.Length);
				_innerStream.Write(_input, 0, _inEnd);
			}
			_inEnd = 0;
		}

		/// <summary>
		/// LZF: a control byte below 32 starts a run of that many plus one literals; otherwise its
		/// top three bits are the match length minus 2 (7: one more length byte follows) and its
		/// low five bits with the next byte the distance minus 1. Returns 0 when the result would
		/// not fit below the input length.
		/// </summary>
		int Compress(byte[] input, int length, byte[] output, int start)
		{
			Array.Clear(_htab, 0, HSIZE);
			int ip = 0, op = start + 1, lit = 0;
			int limit = start + length;

			while (ip + 2 < length)
			{
				int h = Hash(input, ip);
				int reference = _htab[h] - 1;
				_htab[h] = ip + 1;
				int off = ip - reference - 1;

				if (reference >= 0 && off < MAX_OFF
					&& input[reference] == input[ip] && input[reference + 1] == input[ip + 1] && input[reference + 2] == input[ip + 2])
				{
					int maxlen = Math.Min(MAX_REF, length - ip);
					int len = 3;
					while (len < maxlen && input[reference + len] == input[ip + len])
						len++;

					if (op + 3 + 1 >= limit)
						return 0;
					// Close the literal run, or drop its unused control byte.
					if (lit > 0)
						output[op - lit - 1] = (byte)(lit - 1);
					else
						op--;

					int l = len - 2;
					if (l < 7)
						output[op++] = (byte)((off >> 8) + (l << 5));
					else
					{
						output[op++] = (byte)((off >> 8) + (7 << 5));
						output[op++] = (byte)(l - 7);
					}
					output[op++] = (byte)off;

					// Enter the positions inside the match so later matches can reach them.
					for (int i = 1; i < len && ip + i + 2 < length; i++)
					{
						_htab[Hash(input, ip + i)] = ip + i + 1;
					}
					ip += len;
					lit = 0;
					op++;
					continue;
				}

				if (op + 1 >= limit)
					return 0;
				lit++;
				output[op++] = input[ip++];
				if (lit == MAX_LIT)
				{
					output[op - lit - 1] = (byte)(MAX_LIT - 1);
					lit = 0;
					op++;
				}
			}

			while (ip < length)
			{
				if (op + 1 >= limit)
					return 0;
				lit++;
				output[op++] = input[ip++];
				if (lit == MAX_LIT)
				{
					output[op - lit - 1] = (byte)(MAX_LIT - 1);
					lit = 0;
					op++;
				}
			}

			if (lit > 0)
				output[op - lit - 1] = (byte)(lit - 1);
			else
				op--;

			return op - start;
		}

		/// <summary>
		/// Hash of the three bytes at p into HLOG bits.
		/// </summary>
		static int Hash(byte[] input, int p)
		{
			int v = (input[p] << 16) | (input[p + 1] << 8) | input[p + 2];
			return ((v >> (24 - HLOG)) ^ v) & (HSIZE - 1);
		}

		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}
}
