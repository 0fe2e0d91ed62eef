/*
 * Converts between float arrays and the IEEE 754 single-precision octet form, which uses four
 * bytes per value with the most significant byte first. It also converts between float arrays and
 * whitespace-separated text. Byte-array paths reinterpret the bits through the overlapping-field
 * struct Int32SingleUnion. Stream paths instead build the int with shifts and reinterpret it
 * through BitConverter. Text parsing hands each word found by BuiltInEncodingAlgorithm to a nested
 * listener that appends to a shared list, which then becomes the returned array.
 */
namespace Sysalin.FastInfoset
{
  using System;
  using System.IO;
  using System.Text;
  using System.Xml;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  internal class FloatEncodingAlgorithm : IEEE754FloatingPointEncodingAlgorithm
  {
    /// <summary>
    /// Each single-format value takes four octets, so 12 octets give 3 floats, while 10 octets
    /// throw because a partial value cannot be decoded.
    /// </summary>
    public override int GetPrimtiveLengthFromOctetLength(int octetLength)
    {
      if (octetLength % 4 != 0)
        throw new EncodingAlgorithmException(string.Format("'length' is not a multiple of {0} bytes correspond to the size of the IEEE 754 floating-point \"single format\"", 4));

      return octetLength / 4;
    }

    public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
    {
      return primitiveLength * 4;
    }

    public override object DecodeFromBytes(byte[] b, int start, int length)
    {
      // Sizing the array from the octet length also rejects lengths that are not a multiple of
      // four before any byte is read.
      float[] fdata = new float[GetPrimtiveLengthFromOctetLength(length)];
      decodeFromBytesToFloatArray(fdata, 0, b, start, length);
      return fdata;
    }

    public override object DecodeFromStream(Stream s)
    {
      return decodeFromInputStreamToFloatArray(s);
    }

    public override void EncodeToStream(object data, Stream s)
    {
      // Only a float[] is accepted; any other object, including null, throws ArgumentException
      // before the stream is touched.
      if (!(data is Single[]))
        throw new ArgumentException("'data' not an instance of float[]");

      float[] fdata = (float[])data;
      encodeToOutputStreamFromFloatArray(fdata, s);
    }

    public override object ConvertFromCharacters(char[] ch, int start, int length)
    {
      string s = new string(ch, start, length);
      List<float> floatList = new List<float>();

      // The listener gets the start and end offsets of each word within s and appends its value to
      // floatList, so the array keeps the words' order; if no word is reported, the result is
      // empty.
      BuiltInEncodingAlgorithm.MatchWhiteSpaceDelimnatedWords(s, new AnonymousClassWordListener(s, start, floatList, this));
      return generateArrayFromList(floatList);
    }

    public override void ConvertToCharacters(object data, StringBuilder s)
    {
      if (!(data is Single[]))
        throw new ArgumentException("'data' not an instance of float[]");

      float[] fdata = (float[])data;
      convertToCharactersFromFloatArray(fdata, s);
    }

    public bool TryReadFloat(byte[] b, int start, int length, out float value)
    {
      // Succeeds only when length / 4 is exactly 1, so lengths 4 to 7 read one value from the
      // first four bytes and every other length returns false with value 0.
      int s = length / 4;
      if (s != 1)
      {
        value = 0;
        return false;
      }

      Int32SingleUnion u = default(Int32SingleUnion);

      // The first byte goes to b3, the highest offset; on a little-endian host that is the most
      // significant byte, so bytes 3F 80 00 00 read back as 1.0f.
      u.b3 = b[start++];
      u.b2 = b[start++];
      u.b1 = b[start++];
      u.b0 = b[start++];
      value = (float)u.f;
      return true;
    }

    public void encode(float value, byte[] b, int start)
    {
      Int32SingleUnion u = default(Int32SingleUnion);
      u.i = 0;
      u.f = value;
      int i = u.i;

      // Bytes are written most significant first, so 1.0f (bits 0x3F800000) becomes 3F 80 00 00
      // from b[start]; the caller must leave four bytes of room.
      b[start++] = (byte)((i >> 24) & 0xFF);
      b[start++] = (byte)((i >> 16) & 0xFF);
      b[start++] = (byte)((i >> 8) & 0xFF);
      b[start++] = (byte)(i & 0xFF);
    }

    public override void EncodeArrayToBytes(object array, int astart, int alength, byte[] b, int start)
    {
      encodeToBytesFromFloatArray((float[])array, astart, alength, b, start);
    }

    private void decodeFromBytesToFloatArray(float[] data, int fstart, byte[] b, int start, int length)
    {
      // Decodes length / 4 values into data from index fstart; remainder bytes are not read.
      int s = length / 4;
      for (int i = 0; i < s; i++)
      {
        Int32SingleUnion u = default(Int32SingleUnion);
        u.i = 0;
        u.b3 = b[start++];
        u.b2 = b[start++];
        u.b1 = b[start++];
        u.b0 = b[start++];
        data[fstart++] = (float)u.f;
      }
    }

    private float[] decodeFromInputStreamToFloatArray(Stream s)
    {
      List<float> floatList = new List<float>();
      byte[] b = new byte[4];
      while (true)
      {
        int n = SupportClass.ReadInput(s, b, 0, b.Length);
        if (n == -1)
        {
          break;
        }
        else if (n != 4)
        {
          // A short read is topped up until all four bytes are present; if the stream ends
          // partway, EndOfStreamException is thrown rather than returning a truncated list.
          while (n != 4)
          {
            int m = SupportClass.ReadInput(s, b, n, 4 - n);
            if (m == -1)
            {
              throw new EndOfStreamException();
            }
            n += m;
          }
        }

        // Bytes are combined most significant first, then BitConverter reinterprets the int's bits
        // in host order, matching the union-based byte-array decoder.
        int i = ((int)b[0] & 0xFF) << 24 |
          ((int)b[1] & 0xFF) << 16 |
              ((int)b[2] & 0xFF) << 8 |
              ((int)b[3] & 0xFF);
        floatList.Add(BitConverter.ToSingle(BitConverter.GetBytes(i), 0));
      }

      return generateArrayFromList(floatList);
    }

    private void encodeToOutputStreamFromFloatArray(float[] fdata, Stream s)
    {
      for (int i = 0; i < fdata.Length; i++)
      {
        // The float's bit pattern is taken as an int and split with shifts, giving the same
        // big-endian layout as encodeToBytesFromFloatArray.
        int f = BitConverter.ToInt32(BitConverter.GetBytes(fdata[i]), 0);
        s.WriteByte((byte)((f >> 24) & 0xFF));
        s.WriteByte((byte)((f >> 16) & 0xFF));
        s.WriteByte((byte)((f >> 8) & 0xFF));
        s.WriteByte((byte)(f & 0xFF));
      }
    }

    private void encodeToBytesFromFloatArray(float[] fdata, int fstart, int flength, byte[] b, int start)
    {
      int end = fstart + flength;

      for (int i = fstart; i < end; i++)
      {
        Int32SingleUnion u = default(Int32SingleUnion);
        u.f = fdata[i];
        b[start++] = u.b3;
        b[start++] = u.b2;
        b[start++] = u.b1;
        b[start++] = u.b0;
      }
    }

    private void convertToCharactersFromFloatArray(float[] fdata, StringBuilder s)
    {
      // end is the last index so one space separates values with none trailing; for an empty array
      // end is -1 and nothing is appended.
      int end = fdata.Length - 1;
      for (int i = 0; i <= end; i++)
      {
        // XmlConvert writes infinities as INF and -INF, the spellings the word listener maps back
        // to infinities.
        s.Append(XmlConvert.ToString(fdata[i]));

        if (i != end)
        {
          s.Append(' ');
        }
      }
    }

    private float[] generateArrayFromList(List<float> array)
    {
      return array.ToArray();
    }

    private class AnonymousClassWordListener : BuiltInEncodingAlgorithm.IWordListener
    {
      private void InitBlock(string cb, int start, List<float> floatList, FloatEncodingAlgorithm enclosingInstance)
      {
        this.cb = cb;
        this.start = start;
        this.floatList = floatList;
        this.enclosingInstance = enclosingInstance;
      }

      private string cb;
      private int start;
      private List<float> floatList;
      private FloatEncodingAlgorithm enclosingInstance;

      public FloatEncodingAlgorithm Enclosing_Instance
      {
        get { return enclosingInstance; }
      }

      public AnonymousClassWordListener(string cb, int start, List<float> floatList, FloatEncodingAlgorithm enclosingInstance)
      {
        InitBlock(cb, start, floatList, enclosingInstance);
      }

      public virtual void word(int start, int end)
      {
        string s = cb.Substring(start, (end - start));
        // INF and -INF are matched exactly; every other word is parsed with the invariant culture,
        // so 1.5 reads the same under any locale, and a non-numeric word throws.
        floatList.Add(s == "INF" ? float.PositiveInfinity : s == "-INF" ? float.NegativeInfinity : float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
      }
    }

    /// <summary>
    /// All fields overlap at offset 0 or within the first four bytes, so f, i and b0 to b3 share
    /// one four-byte storage, with b0 at the lowest address.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    private struct Int32SingleUnion
    {
      [FieldOffset(0)]
      public int i;
      [FieldOffset(0)]
      public byte b0;
      [FieldOffset(1)]
      public byte b1;
      [FieldOffset(2)]
      public byte b2;
      [FieldOffset(3)]
      public byte b3;
      [FieldOffset(0)]
      public float f;
    }
  }
}
