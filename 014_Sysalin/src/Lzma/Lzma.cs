/*
 * Declares the LZMA coder contracts: property IDs for SetCoderProperties, a whole-stream ICoder,
 * and block-wise encoder and decoder interfaces built on it, each with Init, CodeOneBlock, End and
 * a CompatibilityHeader flag. It also declares the match-finder choices.
 */
using System.IO;
using Sysalin.Lzma;
namespace Sysalin.Lzma
{
    /// <summary>
    /// DefaultProp is 0 and each later member counts up by one, so inserting a member shifts all
    /// the IDs after it.
    /// </summary>
    internal enum CoderPropID
    {
        DefaultProp = 0,
        DictionarySize,
        UsedMemorySize,

        Order,
        BlockSize,
        PosStateBits,
        LitContextBits,
        LitPosBits,
        NumFastBytes,
        MatchFinder,
        MatchFinderCycles,
        NumPasses,
        Algorithm,
        NumThreads,
        EndMarker
    }

    internal interface ICoder
    {
        /// <summary>
        /// Codes streams.
        /// </summary>
        /// <param name="inStream">Input Stream.</param>
        /// <param name="outStream">Output Stream.</param>
        void Code(Stream inStream, Stream outStream);
    }

    internal interface IDecoder : ICoder
    {
        void Init(Stream stream);
        int PopData(byte[] buffer, int offset, int count);
        bool CodeOneBlock();
        void End();
        bool CompatibilityHeader { get; set; }
    }
    internal interface IEncoder : ICoder
    {
        void Init(Stream stream);
        void WriteCoderProperties(Stream stream);
        void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
        int PushData(byte[] buffer, int offset, int count);
        void End();
        bool CodeOneBlock();
        bool CompatibilityHeader { get; set; }
    }

    /// <summary>
    /// Values are fixed explicitly at 0 and 1.
    /// </summary>
    internal enum LzmaMatchFinder
    {
        Bt2 = 0,
        Bt4 = 1
    }
}
