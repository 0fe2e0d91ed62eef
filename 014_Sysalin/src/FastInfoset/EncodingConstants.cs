namespace Sysalin.FastInfoset
{
    using System.Text;

    /// <summary>
    /// Fixed names and octets of ITU-T X.891: the "xml" and "xmlns" prefixes with their namespace
    /// names, the binary header and the XML declarations a document may start with.
    /// </summary>
    internal sealed class EncodingConstants
    {
        public const string XML_NAMESPACE_PREFIX = "xml";
        public const int XML_NAMESPACE_PREFIX_LENGTH = 3;
        public const string XML_NAMESPACE_NAME = "http://www.w3.org/XML/1998/namespace";
        public const int XML_NAMESPACE_NAME_LENGTH = 36;
        public static readonly char[] XML_NAMESPACE_NAME_CHARS = XML_NAMESPACE_NAME.ToCharArray();

        public const string XMLNS_NAMESPACE_PREFIX = "xmlns";
        public const int XMLNS_NAMESPACE_PREFIX_LENGTH = 5;
        public const string XMLNS_NAMESPACE_NAME = "http://www.w3.org/2000/xmlns/";
        public const int XMLNS_NAMESPACE_NAME_LENGTH = 29;
        public static readonly char[] XMLNS_NAMESPACE_NAME_CHARS = XMLNS_NAMESPACE_NAME.ToCharArray();

        /// <summary>
        /// Identification 1110 0000 0000 0000 followed by version 1 (X.891 clause 12.6).
        /// </summary>
        public static readonly byte[] BINARY_HEADER = { 0xE0, 0x00, 0x00, 0x01 };

        /// <summary>
        /// The XML declarations X.891 clause 12.3 permits before the header, shortest first: the
        /// reader reads on from one to the next, so the order must not shrink.
        /// </summary>
        public static readonly byte[][] XML_DECLARATION_VALUES = Declarations(
            "<?xml encoding='finf'?>",
            "<?xml version='1.0' encoding='finf'?>",
            "<?xml version='1.1' encoding='finf'?>",
            "<?xml encoding='finf' standalone='no'?>",
            "<?xml encoding='finf' standalone='yes'?>",
            "<?xml version='1.0' encoding='finf' standalone='no'?>",
            "<?xml version='1.1' encoding='finf' standalone='no'?>",
            "<?xml version='1.0' encoding='finf' standalone='yes'?>",
            "<?xml version='1.1' encoding='finf' standalone='yes'?>");

        static byte[][] Declarations(params string[] values)
        {
            byte[][] result = new byte[values.Length][];
            for (int i = 0; i < values.Length; i++)
                result[i] = Encoding.UTF8.GetBytes(values[i]);
            return result;
        }
    }
}
