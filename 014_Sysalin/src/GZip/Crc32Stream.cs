namespace Sysalin.GZip
{
	using System;
	using System.IO;

	/// <summary>
	/// Passes bytes through to the inner stream and keeps the CRC-32 and the count (modulo 2^32)
	/// of what went through, as the gzip trailer needs them.
	/// </summary>
	internal class Crc32Stream : Stream
	{
		readonly Stream _innerStream;
		static readonly uint[] _table = MakeTable();
		uint _crc;
		uint _size;

		public Crc32Stream(Stream stream)
		{
			_innerStream = stream;
		}

		/// <summary>
		/// The CRC-32 (RFC 1952, polynomial 0xEDB88320) of the bytes so far; setting it starts
		/// the count again from that value.
		/// </summary>
		public uint Crc32
		{
			get { return _crc; }
			set { _crc = value; }
		}

		public uint ISize
		{
			get { return _size; }
			set { _size = value; }
		}

		void Update(byte[] buffer, int offset, int count)
		{
			uint c = ~_crc;
			for (int i = offset; i < offset + count; i++)
				c = _table[(c ^ buffer[i]) & 0xFF] ^ (c >> 8);
			_crc = ~c;
			_size += (uint)count;
		}

		static uint[] MakeTable()
		{
			uint[] table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				table[n] = c;
			}
			return table;
		}

		public override bool CanRead { get { return _innerStream.CanRead; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return _innerStream.CanWrite; } }
		public override long Length { get { return _innerStream.Length; } }

		public override long Position
		{
			get { return _innerStream.Position; }
			set { throw new NotSupportedException(); }
		}

		public override void Flush()
		{
			_innerStream.Flush();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			int n = _innerStream.Read(buffer, offset, count);
			if (n > 0)
				Update(buffer, offset, n);
			return n;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			Update(buffer, offset, count);
			_innerStream.Write(buffer, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}
	}
}
