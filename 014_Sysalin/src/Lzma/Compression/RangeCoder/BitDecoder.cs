using System;
using System.IO;

namespace Sysalin.Lzma.Compression.RangeCoder
{
    /// <summary>
    /// The LZMA range decoder: a 32-bit range and code, refilled a byte at a time whenever the
    /// range drops below 2^24.
    /// </summary>
    class Decoder
    {
        public const uint kTopValue = (1 << 24);
        public uint Range;
        public uint Code;
        public Stream Stream;

        /// <summary>
        /// The first of the five initial bytes is always 0 and only the next four enter Code.
        /// </summary>
        public void Init(Stream stream)
        {
            Stream = stream;
            Code = 0;
            Range = 0xFFFFFFFF;
            for (int i = 0; i < 5; i++)
                Code = (Code << 8) | NextByte();
        }

        public void ReleaseStream()
        {
            Stream = null;
        }

        public void Normalize()
        {
            while (Range < kTopValue)
            {
                Code = (Code << 8) | NextByte();
                Range <<= 8;
            }
        }

        public uint DecodeDirectBits(int numTotalBits)
        {
            uint result = 0;
            for (int i = numTotalBits; i > 0; i--)
            {
                Range >>= 1;
                uint t = (Code - Range) >> 31;
                Code -= Range & (t - 1);
                result = (result << 1) | (1 - t);
                Normalize();
            }
            return result;
        }

        byte NextByte()
        {
            int b = Stream.ReadByte();
            if (b < 0)
                throw new EndOfStreamException("The LZMA data ends in the middle of the range coder.");
            return (byte)b;
        }
    }

    /// <summary>
    /// One adaptive bit model: Prob is the chance of a 0 in units of 2^-11, moved 1/32 of the way
    /// towards each bit decoded.
    /// </summary>
    struct BitDecoder
    {
        public const int kNumBitModelTotalBits = 11;
        public const uint kBitModelTotal = (1 << kNumBitModelTotalBits);
        const int kNumMoveBits = 5;

        uint Prob;

        public void Init()
        {
            Prob = kBitModelTotal >> 1;
        }

        public uint Decode(Decoder rangeDecoder)
        {
            uint newBound = (rangeDecoder.Range >> kNumBitModelTotalBits) * Prob;
            if (rangeDecoder.Code < newBound)
            {
                rangeDecoder.Range = newBound;
                Prob += (kBitModelTotal - Prob) >> kNumMoveBits;
                rangeDecoder.Normalize();
                return 0;
            }
            rangeDecoder.Range -= newBound;
            rangeDecoder.Code -= newBound;
            Prob -= Prob >> kNumMoveBits;
            rangeDecoder.Normalize();
            return 1;
        }
    }
}
