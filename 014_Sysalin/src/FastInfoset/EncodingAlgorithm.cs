/*
 * Declares the contract for an algorithm that converts a value to and from bytes, a stream or
 * characters; EstimateOctetLength returns -1 unless a subclass overrides it.
 */
namespace Sysalin.FastInfoset
{
    internal abstract class EncodingAlgorithm
    {
        public abstract object DecodeFromBytes(byte[] b, int start, int length);
        public abstract object DecodeFromStream(System.IO.Stream s);
        public abstract void EncodeToStream(object data, System.IO.Stream s);
        public abstract void EncodeToBytes(object data, byte[] buffer, int offset, int length);
        public abstract object ConvertFromCharacters(char[] ch, int start, int length);
        public abstract void ConvertToCharacters(object data, System.Text.StringBuilder s);
        public virtual int EstimateOctetLength(object value)
        {
            return -1;
        }
    }
}
