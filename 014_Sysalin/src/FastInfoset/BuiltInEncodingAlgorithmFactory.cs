/*
 * Creates one shared instance of each built-in encoding algorithm and lists them in table. As the
 * summary states, an algorithm's position in table is its EncodingAlgorithmIndexes value.
 * EncodingAlgorithmIdentifier names those same values, so an identifier cast to int can index
 * table directly.
 */
namespace Sysalin.FastInfoset
{
    /// <summary>
    /// The built-in encoding algorithms of X.891 clause 10, indexed by EncodingAlgorithmIndexes.
    /// </summary>
    internal sealed class BuiltInEncodingAlgorithmFactory
    {
        /// <summary>
        /// These instances are static and shared by every user, so an algorithm keeps no
        /// per-document state. The ones shown hold no instance fields.
        /// </summary>
        public static readonly HexadecimalEncodingAlgorithm hexadecimalEncodingAlgorithm = new HexadecimalEncodingAlgorithm();
        public static readonly Base64EncodingAlgorithm base64EncodingAlgorithm = new Base64EncodingAlgorithm();
        public static readonly ShortEncodingAlgorithm shortEncodingAlgorithm = new ShortEncodingAlgorithm();
        public static readonly IntEncodingAlgorithm intEncodingAlgorithm = new IntEncodingAlgorithm();
        public static readonly LongEncodingAlgorithm longEncodingAlgorithm = new LongEncodingAlgorithm();
        public static readonly BooleanEncodingAlgorithm booleanEncodingAlgorithm = new BooleanEncodingAlgorithm();
        public static readonly FloatEncodingAlgorithm floatEncodingAlgorithm = new FloatEncodingAlgorithm();
        public static readonly DoubleEncodingAlgorithm doubleEncodingAlgorithm = new DoubleEncodingAlgorithm();
        public static readonly UUIDEncodingAlgorithm uuidEncodingAlgorithm = new UUIDEncodingAlgorithm();
        public static readonly CDATAEncodingAlgorithm cdataEncodingAlgorithm = new CDATAEncodingAlgorithm();

        /// <summary>
        /// Order is the lookup key: moving, removing or inserting an entry makes table[index]
        /// return the wrong algorithm for every later index.
        /// </summary>
        public static readonly BuiltInEncodingAlgorithm[] table =
        {
            hexadecimalEncodingAlgorithm,
            base64EncodingAlgorithm,
            shortEncodingAlgorithm,
            intEncodingAlgorithm,
            longEncodingAlgorithm,
            booleanEncodingAlgorithm,
            floatEncodingAlgorithm,
            doubleEncodingAlgorithm,
            uuidEncodingAlgorithm,
            cdataEncodingAlgorithm
        };
    }

    /// <summary>
    /// The built-in encoding algorithms by name; the values are those of EncodingAlgorithmIndexes.
    /// </summary>
    internal enum EncodingAlgorithmIdentifier
    {
        /// <summary>
        /// Each member copies its value from EncodingAlgorithmIndexes, so changing a constant there
        /// moves the identifier with it.
        /// </summary>
        HexadecimalAlgorithm = EncodingAlgorithmIndexes.HEXADECIMAL,
        Base64 = EncodingAlgorithmIndexes.BASE64,
        ShortArray = EncodingAlgorithmIndexes.SHORT,
        IntArray = EncodingAlgorithmIndexes.INT,
        LongArray = EncodingAlgorithmIndexes.LONG,
        BooleanArray = EncodingAlgorithmIndexes.BOOLEAN,
        FloatArray = EncodingAlgorithmIndexes.FLOAT,
        DoubleArray = EncodingAlgorithmIndexes.DOUBLE,
        UuidAlgorithm = EncodingAlgorithmIndexes.UUID,
        CdataAlgorithm = EncodingAlgorithmIndexes.CDATA
    }
}
