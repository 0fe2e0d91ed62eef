namespace Sysalin.FastInfoset
{
    /// <summary>
    /// Base of the floating-point algorithms (X.891 clauses 10.8 and 10.9): IEEE 754 values,
    /// most significant octet first.
    /// </summary>
    internal abstract class IEEE754FloatingPointEncodingAlgorithm : BuiltInEncodingAlgorithm
    {
        public const int FLOAT_SIZE = 4;
        public const int DOUBLE_SIZE = 8;
    }
}
