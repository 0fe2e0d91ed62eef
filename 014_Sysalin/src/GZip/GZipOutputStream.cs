/*
 * Writes one gzip member onto another stream. The 10-byte header and any extra fields, file name
 * and comment go straight to the inner stream on the first Write or at Dispose, so those
 * properties must be set before then. Payload goes through a Crc32Stream built around a
 * DeflateOutputStream that compresses onto the same inner stream. Dispose finishes the
 * compression, appends the CRC-32 and size trailer, and closes the inner stream unless leaveOpen
 * is set.
 */
namespace Sysalin.GZip
{
	using System;
	using System.IO;
	using System.Text;

	public class GZipOutputStream : Stream
	{
		/// <summary>
		/// FileMode.Create creates or truncates the file, and leaveOpen is false, so disposing this
		/// stream closes the file.
		/// </summary>
		public GZipOutputStream(string fileName, int compressionLevel)
			: this(	new FileStream(fileName, FileMode.Create), compressionLevel, false )
		{

		}

		/// <summary>
		/// This is created on the first read of ExtraFields, and the FEXTRA flag is set only when
		/// it holds at least one field.
		/// </summary>
		ExtraFieldCollection _extraFields = null;

		/// <summary>
		/// The Original file name, if any. null indicates unset.
		/// </summary>
		string _filename = null;

		/// <summary>
		/// The Last modified time. Defaults to the time at initialization.
		/// </summary>
		DateTime _filetime = DateTime.Now;

		/// <summary>
		/// The file comments. null indicates unset.
		/// </summary>
		string _fileComments = null;

		const int FNAME_COMMENTS_LIMIT = 2048;

		/// <summary>
		/// These are bits of the gzip FLG header byte; WriteHeader sets only FEXTRA, FNAME and
		/// FCOMMENT.
		/// </summary>
		const int FTEXT    = 1 <<	0;
		const int FHCRC    = 1 <<	1;
		const int FEXTRA   = 1 <<	2;
		const int FNAME    = 1 <<	3;
		const int FCOMMENT = 1 <<	4;

		const int NXINFINITE = - 1;
		const int NXHANDLESARRAYINCREMENT = 500;

		const int UnixDateDelta = 25569; // # days between 30 Dec 1899 and 01 Jan 1970
		const int SecsPerDay = 60 * 60 * 24; // # seconds in a day

		byte[] _tempBuffer = new byte[ 512 ];
		bool _wroteHeader = false;
		bool _closed = false;
		bool _leaveOpen;

		Stream _innerStream;
		Crc32Stream _crcStream;
		DeflateOutputStream _deflateOutputStream;

		/// <summary>
		/// The header is not written here; it waits for the first Write or for Dispose.
		/// </summary>
		public GZipOutputStream(Stream stream, int compressionLevel, bool leaveOpen)
		{
			_leaveOpen = leaveOpen;
			_innerStream = stream;

			_deflateOutputStream
				= new DeflateOutputStream( _innerStream, compressionLevel, true );
			_crcStream = new Crc32Stream( _deflateOutputStream );
		}

		public GZipOutputStream(Stream stream, int compressionLevel)
			: this( stream, compressionLevel, false )
		{

		}

		internal void WriteHeader()
		{
			_tempBuffer[ 0 ] = 0x1f;
			_tempBuffer[ 1 ] = 0x8b;
			_tempBuffer[ 2 ] = 8; // Deflate compression method.
			byte flag = 0;

			if (	( null != _extraFields )
				&&	( _extraFields.Count > 0 ) )
				flag |= FEXTRA;

			if ( null != _filename )
				flag |= FNAME;

			if ( null != _fileComments )
				flag |= FCOMMENT;

			// Byte 3 is FLG, and bytes 4-7 are MTIME: the Unix seconds stored little-endian,
			// keeping only the low 32 bits of t.
			_tempBuffer[ 3 ] = flag;

			// convert the time as needed.
			long t = DateTimeToUnix( _filetime );
			_tempBuffer[ 4 ] = (byte)( t & 0xFF );
			_tempBuffer[ 5 ] = (byte)( ( t >> 8 ) & 0xFF );
			_tempBuffer[ 6 ] = (byte)( ( t >> 16 ) & 0xFF );
			_tempBuffer[ 7 ] = (byte)( ( t >> 24 ) & 0xFF );

			// XFL is 0, and the OS byte is 255, which RFC 1952 defines as unknown.
			_tempBuffer[ 8 ] = 0;
			_tempBuffer[ 9 ] = 255;

			_innerStream.Write( _tempBuffer, 0, 10 );

			if ( ( flag & FEXTRA ) > 0 )
			{
				WriteExtraFields();
			}

			if ( ( flag & FNAME ) > 0 )
			{
				WriteNullTerminatedString( _filename );
			}

			if ( ( flag & FCOMMENT ) > 0 )
			{
				WriteNullTerminatedString( _fileComments );
			}

			// The checksum and size start at zero, so the trailer covers only the payload passed
			// to Write.
			_crcStream.Crc32 = 0;
			_crcStream.ISize = 0;
		}

		internal void WriteExtraFields()
		{
			if ( null == _extraFields )
				throw new ArgumentNullException("extraFields");

			// Each subfield costs 4 bytes (ID pair and length) plus its data, so fields of 10 and
			// 6 bytes give 24, which must fit XLEN's 16 bits.
			long extraFieldsLen = 0;

			byte[] buffer;
			for ( int i = 0; i < _extraFields.Count; ++i )
			{
				buffer = _extraFields[ i ]._data;
				extraFieldsLen += buffer.Length + 4;
			}

			if ( extraFieldsLen > 0xFFFF )
				throw new IOException("Too big extra fields length");

			// Write the field length.
			WriteUInt16( (ushort)extraFieldsLen );

			// write the fields.
			for ( int i = 0; i < _extraFields.Count; ++i )
			{
				GZipHeaderField f = _extraFields[ i ];

				buffer = f._data;
				if ( buffer.Length > 0xFFFF )
					throw new IOException("Too big extra fields length");

				// Write the field ID.
				_innerStream.WriteByte( f.ID1 );
				_innerStream.WriteByte( f.ID2 );

				// Write its length and data.
				WriteUInt16( (ushort)buffer.Length );
				_innerStream.Write( buffer, 0, buffer.Length );
			}
		}

		/// <summary>
		/// Values are written little-endian, as gzip requires: 0x1234 is written as 0x34 then 0x12.
		/// </summary>
		internal void WriteUInt16(ushort value)
		{
			_tempBuffer[ 0 ] = (byte)( value & 0xFF );
			_tempBuffer[ 1 ] = (byte)( ( value >> 8 ) & 0xFF );

			_innerStream.Write( _tempBuffer, 0, 2 );
		}

		internal void WriteUInt32(uint value)
		{
			_tempBuffer[ 0 ] = (byte)( value & 0xFF);
			_tempBuffer[ 1 ] = (byte)( ( value >> 8 ) & 0xFF);
			_tempBuffer[ 2 ] = (byte)( ( value >> 16 ) & 0xFF);
			_tempBuffer[ 3 ] = (byte)( ( value >> 24 ) & 0xFF);

			_innerStream.Write( _tempBuffer, 0, 4 );
		}

		/// <summary>
		/// This must run after the deflate stream is finished, so that the CRC-32 and byte count
		/// follow the last compressed byte.
		/// </summary>
		internal void WriteTrailer()
		{
			// Output CRC-32
			WriteUInt32( _crcStream.Crc32 );

			WriteUInt32( _crcStream.ISize );
		}

		internal void WriteNullTerminatedString(string text)
		{
			if ( null == text )
				throw new ArgumentNullException("text");

			// The text is encoded as UTF-8 and one zero byte is appended, so "ab" becomes 61 62
			// 00; byteCount sizes the buffer exactly.
			int byteCount = UTF8Encoding.UTF8.GetByteCount(text);

			byte[] buffer = new byte[ byteCount + 1 ];
			UTF8Encoding.UTF8.GetBytes( text , 0, text.Length, buffer, 0 );

			buffer[ byteCount ] = 0;// The null termination.

			_innerStream.Write( buffer, 0, buffer.Length );
		}

		internal static long DateTimeToUnix( DateTime aDateTime )
		{
			// ToOADate counts days from 30 Dec 1899, so subtracting UnixDateDelta and multiplying
			// by SecsPerDay gives Unix seconds; for example, 25570.5 gives 1.5 days, or 129600
			// seconds.
			double doubleDateTime = aDateTime.ToOADate();

			return (long)Math.Round( ( ( doubleDateTime - UnixDateDelta ) * SecsPerDay ) );
		}

		public override bool CanRead
		{
			get
			{
				// We're write-only.
				return false;
			}
		}

		public override bool CanSeek
		{
			get
			{
				// This won't move around.
				return false;
			}
		}

		public override bool CanWrite
		{
			get
			{
				// This is essentially write-only.
				return true;
			}
		}

		public override void Flush()
		{
			_deflateOutputStream.Flush();
		}

		/// <summary>
		/// This reports the inner stream's length, which counts compressed output and anything
		/// already there, not the bytes passed to Write.
		/// </summary>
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
				throw new NotSupportedException(
					"The method or operation is not implemented.");
			}

			set
			{
				throw new NotSupportedException(
					"The method or operation is not implemented.");
			}
		}

		public override int Read( byte[] buffer, int offset, int count )
		{
			throw new NotSupportedException(
				"The method or operation is not implemented.");
		}

		public override long Seek( long offset, SeekOrigin origin )
		{
			throw new NotSupportedException(
				"The method or operation is not implemented.");
		}

		public override void SetLength( long value )
		{
			throw new NotSupportedException(
				"The method or operation is not implemented.");
		}

		/// <summary>
		/// The header reaches the inner stream before any payload reaches the compressor, so its
		/// bytes come before the deflate data.
		/// </summary>
		public override void Write( byte[] buffer, int offset, int count )
		{
			if ( ! _wroteHeader )
			{
				WriteHeader();
				_wroteHeader = true;
			}

			_crcStream.Write( buffer, offset, count );
		}

		public override void Close()
		{
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
				// _closed makes every Close or Dispose call after the first do nothing.
				if ( ! _closed )
				{
					// Even with no data written, the header is still emitted, so an empty input
					// yields a complete gzip member.
					if ( ! _wroteHeader )
					{
						WriteHeader();
						_wroteHeader = true;
					}

					// Finish must come before the trailer so that all compressed data comes before
					// the CRC and size.
					_deflateOutputStream.Finish();

					if ( _wroteHeader )
					{
						WriteTrailer();
						_innerStream.Flush();
					}

					_deflateOutputStream.Close();

					if ( ! _leaveOpen )
					{
						_innerStream.Close();
					}

					_closed = true;
				}
		}

		public string Filename
		{
			set
			{
				// GetByteCount throws ArgumentNullException for null, so the name cannot be
				// cleared through this setter, and values over 2048 UTF-8 bytes are rejected.
				int numUTF8Bytes = UTF8Encoding.UTF8.GetByteCount(value);

				if ( numUTF8Bytes > FNAME_COMMENTS_LIMIT )
					throw new ArgumentException("The string value is too long");

				_filename = value;
			}

			get
			{
				return _filename;
			}
		}

		public DateTime FileTime
		{
			set
			{
				_filetime = (DateTime)value;
			}

			get
			{
				return (DateTime)_filetime;
			}
		}

		public string Comments
		{
			set
			{
				int numUTF8Bytes = UTF8Encoding.UTF8.GetByteCount(value);

				if ( numUTF8Bytes > FNAME_COMMENTS_LIMIT )
					throw new ArgumentException("The string value is too long");

				_fileComments = value;
			}

			get
			{
				return _fileComments;
			}
		}

		public ExtraFieldCollection ExtraFields
		{
			get
			{
				if ( null == _extraFields )
					_extraFields = new ExtraFieldCollection();

				return _extraFields;
			}
		}

		public override bool CanTimeout
		{
			get
			{
				return _innerStream.CanTimeout;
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
	}
}
