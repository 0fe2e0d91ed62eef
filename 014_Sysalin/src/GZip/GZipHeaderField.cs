/*
 * Holds a header field's 16-bit id and its data bytes; ID1 is the id's high byte, ID2 its low
 * byte, and ID the id cast to short.
 */
namespace Sysalin.GZip
{
	public class GZipHeaderField
	{
		internal ushort _id;
		internal byte[] _data;
		
		internal GZipHeaderField(ushort id, byte[] data)
		{
			_id=id;
			_data=data;
		}
		
		public short ID
		{
			get { return (short)_id; }
		}
		
		public byte ID1
		{
			get { return (byte)(_id>>8); }
		}
		
		public byte ID2
		{
			get { return (byte)(_id&0xFF); }
		}
		
		public byte[] Data
		{
			get { return _data; }
		}
	}
}
