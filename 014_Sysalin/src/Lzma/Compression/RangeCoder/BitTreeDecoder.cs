/*
 * Decodes fixed-width symbols from a range decoder one bit at a time, walking a binary tree of bit
 * models indexed from 1 so that node m has children 2m and 2m+1. Decode reads the most significant
 * bit first. The two ReverseDecode versions read the least significant bit first, and the static
 * one works on a slice of a shared model array starting at startIndex.
 */
using System;
using System.Text;

namespace Sysalin.Lzma.Compression.RangeCoder
{
    struct BitTreeDecoder
    {
        BitDecoder[] Models;
        int NumBitLevels;

        public BitTreeDecoder(int numBitLevels)
        {
            NumBitLevels = numBitLevels;
            Models = new BitDecoder[1 << numBitLevels];
        }

        public void Init()
        {
            // Index 0 is never used, so initialisation starts at 1.
            for (uint i = 1; i < (1 << NumBitLevels); i++)
                Models[i].Init();
        }

        public uint Decode(Decoder rangeDecoder)
        {
            uint m = 1;
            for (int bitIndex = NumBitLevels; bitIndex > 0; bitIndex--)
                m = (m << 1) + Models[m].Decode(rangeDecoder);
            // m ends with a leading 1 above NumBitLevels symbol bits, and subtracting that 1
            // leaves the symbol. For example, 3 levels decoding bits 1, 0, 1 give m = 13 and
            // symbol 5.
            return m - ((uint)1 << NumBitLevels);
        }

        public uint ReverseDecode(Decoder rangeDecoder)
        {
            uint m = 1;
            uint symbol = 0;
            for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
            {
                uint bit = Models[m].Decode(rangeDecoder);
                m <<= 1;
                m += bit;
                // The first bit decoded becomes bit 0 of the symbol, while the tree path still
                // follows the decoding order.
                symbol |= (bit << bitIndex);
            }
            return symbol;
        }

        public static uint ReverseDecode(BitDecoder[] Models, UInt32 startIndex,
            Decoder rangeDecoder, int NumBitLevels)
        {
            uint m = 1;
            uint symbol = 0;
            for (int bitIndex = 0; bitIndex < NumBitLevels; bitIndex++)
            {
                uint bit = Models[startIndex + m].Decode(rangeDecoder);
                m <<= 1;
                m += bit;
                symbol |= (bit << bitIndex);
            }
            return symbol;
        }
    }
}
