/*
 * Decodes an LZF4 stream through Lzf4Decoder, holding up to 64 KiB of not yet decoded input in
 * _input between _inStart and _inEnd. Read asks the decoder first and reads from the inner stream
 * only when the decoder produces nothing. Close closes the inner stream unless leaveOpen was
 * given.
 */
using System;
using System.IO;

namespace Sysalin.Lzf
{
	/// <summary>
	/// Reads what Lzf4OutputStream writes, through Lzf4Decoder.
	/// </summary>
	public sealed class Lzf4InputStream : Stream
	{
		readonly Stream _innerStream;
		readonly bool _leaveOpen;
		readonly Lzf4Decoder _decoder = new Lzf4Decoder();
		readonly byte[] _input = new byte[64 * 1024];
		int _inStart;
		int _inEnd;
		/// <summary>
		/// Makes Close run its work once, so the inner stream is closed at most once.
		/// </summary>
		bool _closed;

		public Lzf4InputStream(Stream stream, bool leaveOpen)
		{
			_innerStream = stream;
			_leaveOpen = leaveOpen;
		}

		public Lzf4InputStream(Stream stream) : this(stream, false)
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
			while (true)
			{
				int used;
				// used counts the input bytes the decoder took. _inStart moves past them whether
				// or not the call produced output.
				int n = _decoder.Decompress(_input, _inStart, _inEnd - _inStart, buffer, offset, count, out used);
				_inStart += used;
				if (n > 0)
					return n;
				// The decoder wants more input: keep what it left and read on.
				Buffer.BlockCopy(_input, _inStart, _input, 0, _inEnd - _inStart);
				_inEnd -= _inStart;
				_inStart = 0;
				// The read fills the free tail behind the kept bytes: with 10 bytes kept, up to
				// 65526 new bytes land at offset 10.
				int r = _innerStream.Read(_input, _inEnd, _input.Length - _inEnd);
				if (r <= 0)
				{
					// If the inner stream ends while unused bytes remain, the data was cut off. If
					// it ends with nothing left over, this is the normal end and Read returns 0.
					if (_inEnd > 0)
						throw new EndOfStreamException("The LZF4 data ends inside a token.");
					return 0;
				}
				_inEnd += r;
			}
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

		public override void Flush() { }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}
}
