using System;
using System.IO;

namespace Sysalin.Lzf
{
	/// <summary>
	/// Reads what Lzf3OutputStream writes: the "LZF3" header, then blocks of a type byte (0 raw,
	/// 1 compressed) and a 16-bit big-endian size. A compressed block holds control bytes whose
	/// bits, most significant first, mark each following item as a literal byte (0) or a match
	/// (1). A match names the slot of the writer's hash table instead of a distance, so the
	/// reader keeps the same table: it enters the hash of every literal position as the writer
	/// did, and slides its window at the same positions (restart).
	/// </summary>
	public sealed class Lzf3InputStream : Stream
	{
		const int HLOG = 12;
		const int HSIZE = 1 << HLOG;
		const int MAX_REF = 273;
		const int BUFFER_SIZE = 64 * 1024 - 1;
		const int DICTIONARY_SIZE = 32767;
		const int RESTART_AT = BUFFER_SIZE - (MAX_REF + 3);

		readonly Stream _innerStream;
		readonly bool _leaveOpen;
		readonly long[] _htab = new long[HSIZE];
		readonly byte[] _window = new byte[BUFFER_SIZE + 1];
		/// <summary>Positions the writer entered into the hash table as it passed them.</summary>
		readonly bool[] _literal = new bool[BUFFER_SIZE + 1];
		int _pos;
		int _hashNext;
		bool _headerRead;
		bool _closed;

		byte[] _pending = new byte[BUFFER_SIZE];
		int _pendingStart;
		int _pendingEnd;
		readonly byte[] _block = new byte[BUFFER_SIZE];

		public Lzf3InputStream(Stream stream, bool leaveOpen)
		{
			_innerStream = stream;
			_leaveOpen = leaveOpen;
		}

		public Lzf3InputStream(Stream stream) : this(stream, false)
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
			while (_pendingStart == _pendingEnd)
			{
				_pendingStart = _pendingEnd = 0;
				if (!ReadBlock())
					return 0;
			}
			int n = Math.Min(count, _pendingEnd - _pendingStart);
			Buffer.BlockCopy(_pending, _pendingStart, buffer, offset, n);
			_pendingStart += n;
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
			if (!_headerRead)
			{
				byte[] magic = new byte[4];
				if (ReadFully(magic, 4, true) == 0)
					return false;
				if (magic[0] != 'L' || magic[1] != 'Z' || magic[2] != 'F' || magic[3] != '3')
					throw new InvalidDataException("Not an LZF3 stream.");
				_headerRead = true;
			}
			byte[] header = new byte[3];
			if (ReadFully(header, 3, true) == 0)
				return false;
			int size = (header[1] << 8) | header[2];
			ReadFully(_block, size, false);
			if (header[0] == 0)
			{
				for (int i = 0; i < size; i++)
					Literal(_block[i]);
			}
			else if (header[0] == 1)
				DecodeBlock(size);
			else
				throw new InvalidDataException("Unknown LZF3 block type " + header[0] + ".");
			return true;
		}

		void DecodeBlock(int size)
		{
			int ip = 0;
			while (ip < size)
			{
				int control = _block[ip++];
				for (int bit = 0x80; bit != 0 && ip < size; bit >>= 1)
				{
					if ((control & bit) == 0)
					{
						Literal(_block[ip++]);
						continue;
					}
					if (ip + 2 > size)
						throw new InvalidDataException("LZF3 match cut off at the block end.");
					int b = _block[ip++];
					int len = b >> 4;
					if (len == 15)
					{
						if (ip + 2 > size)
							throw new InvalidDataException("LZF3 match cut off at the block end.");
						len += _block[ip++];
					}
					int slot = ((b & 0x0F) << 8) | _block[ip++];
					Match(slot, len + 3);
				}
			}
		}

		void Literal(byte value)
		{
			BeforeItem();
			_window[_pos] = value;
			_literal[_pos] = true;
			_pos++;
			Deliver(_pos - 1, 1);
		}

		void Match(int slot, int length)
		{
			BeforeItem();
			EnterPending();
			long reference = _htab[slot];
			if (reference <= 0 || _pos - reference <= 2 || _pos + length > _window.Length)
				throw new InvalidDataException("LZF3 match refers to an empty hash slot.");
			_htab[slot] = _pos;
			int start = _pos;
			for (int i = 0; i < length; i++)
			{
				_window[_pos] = _window[reference + i];
				_literal[_pos] = false;
				_pos++;
			}
			Deliver(start, length);
		}

		/// <summary>
		/// The writer slides its window before any item that starts at RESTART_AT or later.
		/// </summary>
		void BeforeItem()
		{
			if (_pos < RESTART_AT)
				return;
			EnterPending();
			int skip = _pos - DICTIONARY_SIZE;
			Buffer.BlockCopy(_window, skip, _window, 0, DICTIONARY_SIZE);
			Array.Copy(_literal, skip, _literal, 0, DICTIONARY_SIZE);
			for (int i = 0; i < _htab.Length; i++)
				_htab[i] = _htab[i] > skip ? _htab[i] - skip : 0;
			_pos = DICTIONARY_SIZE;
			_hashNext = Math.Max(0, _hashNext - skip);
		}

		/// <summary>
		/// Enters the literal positions whose three bytes are known, as the writer did when it
		/// passed them: a slot is taken over only by a position more than two bytes on.
		/// </summary>
		void EnterPending()
		{
			while (_hashNext + 2 < _pos)
			{
				if (_literal[_hashNext])
				{
					uint h = (uint)((_window[_hashNext] << 16) | (_window[_hashNext + 1] << 8) | _window[_hashNext + 2]);
					long slot = ((h >> (3 * 8 - HLOG)) ^ h) & (HSIZE - 1);
					if (_hashNext - _htab[slot] > 2)
						_htab[slot] = _hashNext;
				}
				_hashNext++;
			}
		}

		void Deliver(int start, int count)
		{
			if (_pendingEnd + count > _pending.Length)
				Array.Resize(ref _pending, Math.Max(_pending.Length * 2, _pendingEnd + count));
			Buffer.BlockCopy(_window, start, _pending, _pendingEnd, count);
			_pendingEnd += count;
		}

		int ReadFully(byte[] buffer, int count, bool atStart)
		{
			int total = 0;
			while (total < count)
			{
				int n = _innerStream.Read(buffer, total, count - total);
				if (n <= 0)
				{
					if (atStart && total == 0)
						return 0;
					throw new EndOfStreamException("The LZF3 data ends inside a block.");
				}
				total += n;
			}
			return total;
		}

		public override void Flush() { }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}
}
