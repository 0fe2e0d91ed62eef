using System;
using System.IO;

namespace Sysalin.Lzf
{
	/// <summary>
	/// Writes the token stream Lzf4Decoder reads: each token's high nibble is the literal count
	/// and its low nibble the match length minus 4 (15: extension bytes follow, each 255 adding
	/// on), then the literals, a 2-byte little-endian distance of at most 65535 and the match
	/// extension. Distance 0 ends a token without a match; Flush and Close end the pending
	/// literals that way.
	/// </summary>
	public sealed class Lzf4OutputStream : Stream
	{
		const int MINMATCH = 4;
		const int HASH_LOG = 14;
		const int DICTIONARY_SIZE = 65535;
		const int CHUNK = 64 * 1024;
		const int BUFFER_SIZE = DICTIONARY_SIZE + 2 * CHUNK;

		readonly Stream _innerStream;
		readonly bool _leaveOpen;
		readonly int[] _htab = new int[1 << HASH_LOG];
		readonly byte[] _input = new byte[BUFFER_SIZE];
		readonly MemoryStream _output = new MemoryStream();
		int _inEnd;
		int _ip;
		int _anchor;
		bool _closed;

		public Lzf4OutputStream(Stream stream, bool leaveOpen)
		{
			_innerStream = stream;
			_leaveOpen = leaveOpen;
			for (int i = 0; i < _htab.Length; i++)
				_htab[i] = -1;
		}

		public Lzf4OutputStream(Stream stream) : this(stream, false)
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
				if (_inEnd == BUFFER_SIZE)
				{
					Compress(false);
					Slide();
				}
				int n = Math.Min(count, BUFFER_SIZE - _inEnd);
				Buffer.BlockCopy(buffer, offset, _input, _inEnd, n);
				_inEnd += n;
				offset += n;
				count -= n;
			}
		}

		public override void Flush()
		{
			Compress(true);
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

		void Compress(bool flush)
		{
			while (_ip + MINMATCH <= _inEnd)
			{
				int h = Hash(_ip);
				int reference = _htab[h];
				_htab[h] = _ip;
				if (reference >= 0 && _ip - reference <= DICTIONARY_SIZE
					&& _input[reference] == _input[_ip] && _input[reference + 1] == _input[_ip + 1]
					&& _input[reference + 2] == _input[_ip + 2] && _input[reference + 3] == _input[_ip + 3])
				{
					int len = MINMATCH;
					while (_ip + len < _inEnd && _input[reference + len] == _input[_ip + len])
						len++;
					Token(_ip - _anchor, len, _ip - reference);
					_ip += len;
					_anchor = _ip;
				}
				else
					_ip++;
			}
			// Pending literals go out as a token without a match, all of them on a flush.
			if (flush)
				_ip = _inEnd;
			if (_ip > _anchor)
			{
				Token(_ip - _anchor, 0, 0);
				_anchor = _ip;
			}
			_output.WriteTo(_innerStream);
			_output.SetLength(0);
		}

		void Token(int literals, int matchLength, int distance)
		{
			int m = matchLength >= MINMATCH ? matchLength - MINMATCH : 0;
			_output.WriteByte((byte)((Math.Min(literals, 15) << 4) | Math.Min(m, 15)));
			if (literals >= 15)
				Extension(literals - 15);
			_output.Write(_input, _anchor, literals);
			_output.WriteByte((byte)distance);
			_output.WriteByte((byte)(distance >> 8));
			if (distance != 0 && m >= 15)
				Extension(m - 15);
		}

		void Extension(int value)
		{
			while (value >= 255)
			{
				_output.WriteByte(255);
				value -= 255;
			}
			_output.WriteByte((byte)value);
		}

		/// <summary>
		/// Keeps the last DICTIONARY_SIZE bytes before the pending literals and moves the hash
		/// table with them.
		/// </summary>
		void Slide()
		{
			int keep = Math.Max(0, _anchor - DICTIONARY_SIZE);
			if (keep == 0)
				return;
			Buffer.BlockCopy(_input, keep, _input, 0, _inEnd - keep);
			_inEnd -= keep;
			_ip -= keep;
			_anchor -= keep;
			for (int i = 0; i < _htab.Length; i++)
				_htab[i] = _htab[i] >= keep ? _htab[i] - keep : -1;
		}

		int Hash(int p)
		{
			uint v = (uint)(_input[p] | (_input[p + 1] << 8) | (_input[p + 2] << 16) | (_input[p + 3] << 24));
			return (int)((v * 2654435761u) >> (32 - HASH_LOG));
		}

		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}
}
