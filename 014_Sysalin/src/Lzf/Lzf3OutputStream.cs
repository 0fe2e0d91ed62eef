using System;
using System.IO;

namespace Sysalin.Lzf
{
	public sealed class Lzf3OutputStream : Stream
	{
		/// <summary>
		/// The hash table has 1 &lt;&lt; 12 = 4096 slots, so any slot number fits in the 12 bits
		/// that a match token stores.
		/// </summary>
		private const uint	HLOG					= 12;
		private const uint	HSIZE					= 1 << (int)HLOG;
		/// <summary>
		/// Longest match length: 3 implied bytes, plus 15 in the token's upper nibble, plus 255 in
		/// the extra length byte, gives 273.
		/// </summary>
		private const int		MAX_REF				= 273;
		private const int		BUFFER_SIZE		= 64 * 1024 - 1;
		private const int		DICTIONARY_SIZE = 32767;


		/// <summary>
		/// Bytes before _iidx are already encoded and serve as match history; bytes from _iidx up
		/// to _inEnd are still pending.
		/// </summary>
		private byte[]	_input;
		private int			_iidx;
		private	int			_inEnd;
		private	byte[] 	_output;
		private	int			_oidx;
		/// <summary>
		/// _cidx locates the current control byte and _cbyte is its next flag bit, moving down from
		/// 0x80; a set bit marks a match token and a clear bit marks a literal.
		/// </summary>
		private	int			_cidx;
		private	byte		_cbyte;

		private uint		_hval;
		/// <summary>
		/// Maps each 3-byte hash slot to the last input position seen for it; 0 means no entry,
		/// since a match needs reference &gt; 0.
		/// </summary>
		private readonly	long[] _htab = new long[HSIZE];

		private Stream	_innerStream;
		private	bool		_leaveOpen;

		/// <summary>
		/// Start of the current block's 3-byte header: a type byte, then a big-endian size.
		/// _inMatchEnd and _outMatchEnd mark the input and output positions just after the last
		/// match, where a run of literals can be cut back.
		/// </summary>
		private	int	_blockStart;
		private	int	_hashIdx;
		private	int	_inMatchEnd;
		private	int	_outMatchEnd;

		public Lzf3OutputStream(string fileName) : this(File.Create(fileName), false)
		{
		}

		public Lzf3OutputStream(Stream stream) : this(stream, false)
		{
		}

		public Lzf3OutputStream(Stream stream, bool leaveOpen)
		{
			_leaveOpen = leaveOpen;
			_innerStream = stream;
			_input = new byte[BUFFER_SIZE];
			_output = new byte[BUFFER_SIZE];

			// The signature takes the first four output bytes, so the first block header sits at
			// offset 4, its control byte at 7 and its data from 8.
			_output[0] = (byte)'L';
			_output[1] = (byte)'Z';
			_output[2] = (byte)'F';
			_output[3] = (byte)'3';

			_iidx = _inMatchEnd = 0;
			_inEnd = 0;
			_hashIdx = 0;

			_blockStart = 4;
			_cidx = _blockStart + 3;

			_oidx = _outMatchEnd = _cidx + 1;

			_cbyte = 0x80;
		}

		public override void Close()
		{
			Flush();

			if (!_leaveOpen)
				_innerStream.Close();

			base.Close();
		}

		public override bool CanRead
		{
			get
			{
				return false;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return _innerStream.CanSeek;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return _innerStream.CanWrite;
			}
		}

		public override void Flush()
		{
			Compress(true);
		}

		public override long Length
		{
			get
			{
				return _innerStream.Length;
			}
		}

		public override long Position
		{
			get
			{
				return _innerStream.Position;
			}
			set
			{
				_innerStream.Position = value;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return _innerStream.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			_innerStream.SetLength(value);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			// Only fills _input. When it is full, Compress(false) encodes and slides the window,
			// so output reaches the inner stream only through later compression or Flush.
			while (count > 0)
			{
				int cnt = BUFFER_SIZE - _inEnd;

				if (cnt == 0)
				{
					Compress(false);
					cnt = BUFFER_SIZE - _inEnd;
				}

				if (cnt > count)
					cnt = count;

				Buffer.BlockCopy(buffer, offset, _input, _inEnd, cnt);
				count -= cnt;
				offset += cnt;
				_inEnd += cnt;
			}
		}

		public override bool CanTimeout
		{
			get
			{
				return _innerStream.CanTimeout;
			}
		}

		public override int WriteTimeout
		{
			get
			{
				return _innerStream.WriteTimeout;
			}
			set
			{
				_innerStream.WriteTimeout = value;
			}
		}

		public override int ReadTimeout
		{
			get
			{
				return _innerStream.ReadTimeout;
			}
			set
			{
				_innerStream.ReadTimeout = value;
			}
		}

		private static uint FRST(byte[] Array, int ptr)
		{
			// Returns two bytes at ptr, big-endian. NEXT then shifts in the byte at ptr + 2,
			// giving a rolling 24-bit value of the three bytes that start at ptr.
			return (uint)((Array[ptr] << 8) | Array[ptr + 1]);
		}

		private static uint NEXT(uint v, byte[] Array, int ptr)
		{
			return (uint)((((v & 0xffff) << 8) | Array[ptr + 2]));
		}

		private static uint IDX(uint h)
		{
			// Folds 24 bits to 12. For example, 0x414243 >> 12 = 0x414; XOR with the input gives
			// 0x414657, and the mask leaves slot 0x657.
			return ((((h >> (3 * 8 - (int)HLOG)) ^ h)) & (HSIZE - 1));
		}

		private void Compress(bool forceFlush)
		{
			long hslot, reference;
			int REMAIN = 65536 - 5;

			if (_iidx == 0)
				_hval = FRST(_input, _iidx);

			// Enters positions from _hashIdx up to _iidx that are not yet hashed into the table
			// before encoding resumes.
			if ((_hashIdx <= _iidx && _iidx < _inEnd - 2))
			{
				_hval = FRST(_input, _hashIdx);
				while (_hashIdx < _iidx)
				{
					_hval = NEXT(_hval, _input, _hashIdx);
					hslot = IDX(_hval);

					if ((_hashIdx - _htab[hslot]) > 2)
						_htab[hslot] = _hashIdx;

					_hashIdx++;
				}

				_hashIdx = _iidx + 1;
			}

			// Past 65535 - 276 = 65259, a maximal match could run off the buffer, so the window is
			// slid first.
			if (_iidx >= BUFFER_SIZE - (MAX_REF + 3))
			{
				checkOutput();
				restart();

				if (forceFlush == false)
					return;
			}

			while (_iidx < _inEnd - 2)
			{
				// Near the 64 KB output limit, a long literal run is first moved to a stored
				// block, and the buffer is written out only if that frees too little.
				if (_oidx >= REMAIN)
				{
					checkOutput();
					if (_oidx >= REMAIN)
						flushOutput();
				}

				if (_iidx >= BUFFER_SIZE - (MAX_REF + 3))
				{
					checkOutput();
					restart();

					if (forceFlush == false)
						return;
				}

				if (_cbyte == 0)
				{
					_cidx = _oidx++;
					_output[_cidx] = 0;
					_cbyte = 0x80;
				}

				_hval = NEXT(_hval, _input, _iidx);
				hslot = IDX(_hval);

				reference = _htab[hslot];
				long offset = _iidx - reference;
				_hashIdx = _iidx + 1;

				if (offset > 2)
				{
					_htab[hslot] = _iidx;

					if (_iidx + 4 < _inEnd)
					{
						// Different byte triples can share a slot, so all three bytes are compared
						// before a match is accepted.
						if (reference > 0 && _input[reference] == _input[_iidx] && _input[reference + 1] == _input[_iidx + 1] && _input[reference + 2] == _input[_iidx + 2])
						{
							checkOutput();

							offset = hslot;
							int len = 2;
							int maxlen = _inEnd - _iidx - len;
							maxlen = maxlen > MAX_REF ? MAX_REF : maxlen;

							// The match grows until the bytes differ or len reaches the smaller of
							// 273 and _inEnd - _iidx - 2.
							do
							{
								len++;
							}
							while ((len < maxlen) && (_input[reference + len] == _input[_iidx + len]));

							_output[_cidx] |= _cbyte;
							_cbyte >>= 1;

							// The token holds the hash slot, not a distance. For len 20 and slot
							// 0x657, len - 3 = 17 is at least 15, so the bytes are 0xF6, then 17 -
							// 15 = 2, then 0x57.
							len -= 3;
							if (len < 15)
								_output[_oidx++] = (byte)((offset >> 8) + (len << 4));
							else
							{
								_output[_oidx++] = (byte)((offset >> 8) + (15 << 4));
								_output[_oidx++] = (byte)(len - 15);
							}

							_output[_oidx++] = (byte)(offset & 0xff);

							_iidx += len + 3;
							_hashIdx = _iidx;

							if (_iidx < _inEnd - 2)
							{
								_hval = FRST(_input, _iidx);
								_hashIdx = _iidx + 1;
							}

							_inMatchEnd = _iidx;
							_outMatchEnd = _oidx;

							continue;
						}
					}
				}

				// A literal is copied as is, and its flag bit stays 0.
				_output[_oidx++] = _input[_iidx++];
				_cbyte >>= 1;
			}

			if (forceFlush)
			{

				// Fewer than three bytes remain, too few to hash, so they go out as literals.
				while (_iidx < _inEnd)
				{
					if (_oidx >= REMAIN)
					{
						checkOutput();
						flushOutput();
					}

					if (_iidx >= BUFFER_SIZE - (MAX_REF + 3))
					{
						checkOutput();
						restart();
					}

					if (_cbyte == 0)
					{
						_cidx = _oidx++;
						_output[_cidx] = 0;
						_cbyte = 0x80;
					}

					_output[_oidx++] = _input[_iidx++];
					_cbyte >>= 1;
				}

				checkOutput();
				flushOutput();
			}
		}

		private void checkOutput()
		{
			// After more than 48 literals since the last match, that run is removed from the
			// compressed block and stored raw in a type 0 block, which saves its control bytes.
			if (_iidx - _inMatchEnd > 48)
			{

				int sz;

				_oidx = _outMatchEnd;
				// sz counts the control byte, so sz > 1 means the block holds at least one token;
				// otherwise the header space is reused.
				sz = _oidx - (_blockStart + 3);

				if (sz > 1)
				{
					_output[_blockStart++] = 1;
					_output[_blockStart++] = (byte)(sz >> 8);
					_output[_blockStart++] = (byte)(sz & 0xff);

					_blockStart += sz;
				}

				sz = _iidx - _inMatchEnd;

				if (_blockStart > BUFFER_SIZE - (sz + 3))
				{
					_innerStream.Write(_output, 0, _blockStart);
					_blockStart = 0;
				}

				_output[_blockStart++] = 0;
				_output[_blockStart++] = (byte)(sz >> 8);
				_output[_blockStart++] = (byte)(sz & 0xff);

				Buffer.BlockCopy(_input, _inMatchEnd, _output, _blockStart, sz);
				_blockStart += sz;

				if (_blockStart > BUFFER_SIZE - MAX_REF)
				{
					_innerStream.Write(_output, 0, _blockStart);
					_blockStart = 0;
				}

				_cidx = _blockStart + 3;
				_oidx = _cidx + 1;
				_cbyte = 0x80;
				_output[_cidx] = 0;

				_inMatchEnd = _iidx;
				_outMatchEnd = _oidx;
			}
		}

		private void restart()
		{
			// Keeps the last 32767 encoded bytes as history, plus all pending bytes. At _iidx
			// 65259, skip is 32492, so a table entry of 40000 becomes 7508, and entries at or
			// below 32492 become 0.
			int skip = _iidx - DICTIONARY_SIZE;
			Buffer.BlockCopy(_input, skip, _input, 0, DICTIONARY_SIZE + (_inEnd - _iidx));

			for (int i = 0; i < _htab.Length; i++)
			{
				if (_htab[i] > skip)
					_htab[i] -= skip;
				else
					_htab[i] = 0;
			}

			_iidx = DICTIONARY_SIZE;
			_inEnd -= skip;
			_hashIdx -= skip;
			_inMatchEnd = _iidx;
			_outMatchEnd = _oidx;
		}

		private void flushOutput()
		{
			if (_oidx > 4)
			{
				// A block holding only its header and control byte is dropped instead of being
				// closed as type 1.
				if ((_oidx - _blockStart) > 4)
				{
					int sz = _oidx - (_blockStart + 3);
					_output[_blockStart++] = 1;
					_output[_blockStart++] = (byte)(sz >> 8);
					_output[_blockStart++] = (byte)(sz & 0xff);
				}
				else
					_oidx = _blockStart;

				_innerStream.Write(_output, 0, _oidx);

				// Output restarts at 0 without the signature, so the next block's control byte
				// sits at 3.
				_blockStart = 0;
				_cidx = 3;
				_oidx = _cidx + 1;
				_cbyte = 0x80;
				_output[_cidx] = 0;

				_outMatchEnd = _oidx;
				_inMatchEnd = _iidx;
			}
		}
	}
}
