/*
 * Decodes an LZ4-like token stream incrementally, so compressed input can arrive and decompressed
 * output can leave in pieces of any size. The public Decompress first moves already decoded bytes
 * from an internal buffer into the caller's array. When the read position nears the end of that
 * buffer, it slides the buffer back. Then it calls the private Decompress to decode more. The
 * private method is a state machine that saves its place in a token, literal run or match in
 * fields between calls, so it can stop at any input byte and resume later. Matches copy from
 * earlier output in the same internal buffer, which therefore also serves as the history window.
 */
using System.Diagnostics;
using System.IO;

namespace Sysalin.Lzf
{
    public class Lzf4Decoder
    {
        /// <summary>
        /// Internal buffer of 128 KiB. Decoding pauses near its end until the public Decompress has
        /// drained it and slid the window back.
        /// </summary>
        const int BUFFER_SIZE = 131072;
        /// <summary>
        /// Bytes kept at the start of the buffer after a slide, so later matches can still reach
        /// back this far. Offsets read as two bytes are at most 65535.
        /// </summary>
        const int DICTIONARY_SIZE = 65535;
        /// <summary>
        /// Added to the token's low nibble, so a nibble of 0..15 gives a match length of 4..19.
        /// </summary>
        const int MINMATCH = 4;

        /// <summary>
        /// Positions before _oidx remain as match history. Bytes from _oidx up to _outEnd are
        /// decoded but not yet handed to the caller.
        /// </summary>
        byte[] _output;
        int _outEnd;
        /// <summary>
        /// Position of the next decoded byte to return. It stays at or below _outEnd, which stays
        /// at or below BUFFER_SIZE.
        /// </summary>
        int _oidx;

        private enum DecoderState
        {
            Token = 0,
            LiteralCopy = 1,
            Match = 2,
            Offset = 3,
            MatchCopy = 4,
            End = 5
        }

        /// <summary>
        /// Bytes still to copy and the match distance, kept so that a sequence cut off by the end
        /// of input or of the buffer continues on the next call.
        /// </summary>
        DecoderState _state;
        int _literalLength, _matchLength, _ioffset;

        public Lzf4Decoder()
        {
            _state = DecoderState.Token;
            _output = new byte[BUFFER_SIZE];
            _literalLength = _matchLength = _ioffset = 0;

            _oidx = 0;
            _outEnd = 0;
        }

        /// <summary>
        /// Returns the bytes written to output and sets inputUsed to the input bytes consumed.
        /// Bytes of an incomplete token, extension or offset are not counted in inputUsed, so they
        /// have to be offered again at the start of the next call's input.
        /// </summary>
        public int Decompress(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, int outputCapacity, out int inputUsed)
        {
            int outputStart = outputOffset;
            int outputEnd = outputOffset + outputCapacity;
            int inputEnd = inputOffset + inputCount;
            int inputStart = inputOffset;

            while (outputOffset < outputEnd)
            {
                // Pending decoded bytes are copied first, limited to the room left in output.
                int count = _outEnd - _oidx;
                if (count > 0)
                {
                    if (count > (outputEnd - outputOffset))
                        count = (outputEnd - outputOffset);
                    System.Buffer.BlockCopy(_output, _oidx, output, outputOffset, count);
                    _oidx += count;
                    outputOffset += count;
                }

                // Once the read position passes BUFFER_SIZE - 1024, only the last DICTIONARY_SIZE
                // decoded bytes are kept, moved to the front. Example: _outEnd 130100 and _oidx
                // 130060 leave 40 pending bytes; bytes 64565..130099 move to 0..65534, _outEnd
                // becomes 65535 and _oidx 65495.
                if (_oidx >= (BUFFER_SIZE - 1024))
                {
                    System.Buffer.BlockCopy(_output, _outEnd - DICTIONARY_SIZE, _output, 0, DICTIONARY_SIZE);
                    count = _outEnd - _oidx;
                    _outEnd = DICTIONARY_SIZE;
                    _oidx = _outEnd - count;
                }

                // Decodes as much of the remaining input as fits. The saved state lets it stop
                // mid-sequence.
                int used = Decompress(input, inputOffset, inputEnd - inputOffset);
                inputOffset += used;

                // Pending bytes were all drained before this decode, so none now means this pass
                // decoded nothing and looping again would make no progress.
                if (_outEnd == _oidx)
                    break;
            }

            inputUsed = inputOffset - inputStart;

            return outputOffset - outputStart;
        }


        readonly static int[] off = { 0, 3, 2, 3 };

        /// <summary>
        /// Runs the state machine over input from inputOffset, appending to _output from _outEnd,
        /// and returns the input bytes consumed. A step that cannot finish sets running to false
        /// and leaves state where it can restart. The locals are written back to the fields at the
        /// end.
        /// </summary>
        private int Decompress(byte[] input, int inputOffset, int inputCount)
        {
            //main decoder loop
            int inputStart = inputOffset;
            int ip;
            int ip_end = inputOffset + inputCount;
            byte[] op = _output;
            int op_len = _outEnd;

            int len, matchLength = _matchLength, literal = _literalLength;
            int offset = _ioffset;
            int tmp;
            byte v;
            bool complete;

            DecoderState state = _state;
            bool running = true;

            while (running)
            {
                switch (state)
                {
                    case DecoderState.LiteralCopy:
                        // A literal count of zero means the token has no literals, and decoding
                        // goes straight to the offset.
                        if (literal > 0)
                        {
                            // Copies as many literal bytes as both the remaining input and the
                            // room before the buffer end allow.
                            tmp = literal;
                            if ((inputOffset + literal) > ip_end)
                            {
                                tmp = ip_end - inputOffset;
                            }
                            if ((op_len + tmp) >= BUFFER_SIZE)
                                tmp = BUFFER_SIZE - op_len;

                            // Nothing can be copied now, so decoding stops and stays in
                            // LiteralCopy.
                            if (tmp == 0)
                            {
                                running = false;
                                break;
                            }

                            // Short runs use unrolled copies. The default case copies four bytes
                            // and then loops up to src_len, which works because tmp is at least
                            // five there.
                            switch (tmp)
                            {
                                case 1:
                                    op[op_len++] = input[inputOffset++];
                                    break;
                                case 2:
                                    op[op_len++] = input[inputOffset++];
                                    op[op_len++] = input[inputOffset++];
                                    break;
                                case 3:
                                    op[op_len++] = input[inputOffset++];
                                    op[op_len++] = input[inputOffset++];
                                    op[op_len++] = input[inputOffset++];
                                    break;
                                case 4:
                                    op[op_len++] = input[inputOffset++];
                                    op[op_len++] = input[inputOffset++];
                                    op[op_len++] = input[inputOffset++];
                                    op[op_len++] = input[inputOffset++];
                                    break;
                                default:
                                    {
                                        int src_len = op_len + tmp;
                                        op[op_len++] = input[inputOffset++];
                                        op[op_len++] = input[inputOffset++];
                                        op[op_len++] = input[inputOffset++];
                                        op[op_len++] = input[inputOffset++];
                                        do
                                        {
                                            op[op_len++] = input[inputOffset++];
                                        } while (src_len > op_len);
                                        break;
                                    }
                            }

                            literal -= tmp;

                            // Literals left over mean the input or the buffer ran out, so the copy
                            // resumes on the next call.
                            if (literal > 0)
                            {
                                running = false;
                                break;
                            }
                        }
                        state = DecoderState.Offset;
                        break;

                    case DecoderState.Offset:
                        // The offset is read only when both of its bytes are present, so a split
                        // offset is read whole on the next call.
                        if ((inputOffset + 2) > ip_end)
                        {
                            running = false;
                            break;
                        }

                        // Little-endian distance back from the current end of decoded data. It may
                        // not reach before the buffer start, which after a slide holds the kept
                        // history.
                        offset = input[inputOffset] | input[inputOffset + 1] << 8;
                        if ((op_len - offset) < 0)
                            throw new InvalidDataException("Invalid match offset in compressed stream.");
                        inputOffset += 2;
                        // An offset of zero means no match follows, and decoding returns to the
                        // next token.
                        state = (offset == 0) ? DecoderState.Token : DecoderState.Match;
                        break;

                    case DecoderState.Match:
                        // A length of 19 is the low nibble 15 plus MINMATCH and signals extension
                        // bytes. Each byte adds its value, and a byte of 0xff means another one
                        // follows; for example, bytes 255 and 10 give 19 + 255 + 10 = 284.
                        if (matchLength == 19)
                        {
                            ip = inputOffset;
                            complete = true;
                            do
                            {
                                if (ip >= ip_end)
                                {
                                    complete = false;
                                    break;
                                }
                                v = input[ip++];
                                matchLength += v;
                            }
                            while (v == 0xff);

                            // When the input runs out, the extension bytes are not consumed and
                            // matchLength goes back to 19, so the whole extension is read again on
                            // the next call.
                            if (!complete)
                            {
                                matchLength = 19;
                                running = false;
                                break;
                            }
                            inputOffset = ip;
                        }
                        state = DecoderState.MatchCopy;
                        break;

                    case DecoderState.MatchCopy:
                        // Decoding stops when fewer than 9 bytes of buffer remain, which also
                        // keeps the four unconditional writes below in bounds. It continues after
                        // the buffer has been drained and slid.
                        if (op_len >= (BUFFER_SIZE - 8))
                        {
                            running = false;
                            break;
                        }

                        len = matchLength;
                        // The copy is clipped at the buffer end, and the rest of matchLength is
                        // copied on a later call.
                        if ((op_len + len) > BUFFER_SIZE)
                            len = BUFFER_SIZE - op_len;

                        int @ref = op_len - offset;
                        tmp = op_len + len;

                        Debug.Assert(@ref >= 0);

                        // The byte-by-byte copy is needed when the offset is shorter than len,
                        // because each written byte may be read again; offset 1 with len 6 writes
                        // the previous byte six times. BlockCopy is used only for non-overlapping
                        // copies of 32 bytes or more.
                        if ((@ref + len > op_len) || (len < 32))
                        {
                            op[op_len++] = op[@ref++];
                            op[op_len++] = op[@ref++];
                            op[op_len++] = op[@ref++];
                            op[op_len++] = op[@ref++];
                            while (op_len < tmp)
                                op[op_len++] = op[@ref++];
                        }
                        else
                        {
                            System.Buffer.BlockCopy(op, @ref, op, op_len, len);
                        }
                        // BlockCopy does not advance op_len, so the end is set explicitly for both
                        // branches.
                        op_len = tmp;

                        matchLength -= len;
                        // A remainder means the buffer filled, so decoding stops in MatchCopy and
                        // finishes after the buffer is drained.
                        if (matchLength == 0)
                            state = DecoderState.Token;
                        else
                            running = false;
                        break;

                    // In the token, the high nibble is the literal count and the low nibble is the
                    // match length minus MINMATCH. A literal count of 15 is extended like the
                    // match length; for example, bytes 255 and 3 give 15 + 255 + 3 = 273.
                    case DecoderState.Token:
                    default:
                        state = DecoderState.Token;
                        if (inputOffset >= ip_end)
                        {
                            running = false;
                            break;
                        }

                        v = input[inputOffset];
                        literal = v >> 4;
                        matchLength = (v & 15) + MINMATCH;
                        ip = inputOffset + 1;

                        complete = true;
                        if (literal == 15)
                        {
                            do
                            {
                                if (ip >= ip_end)
                                {
                                    complete = false;
                                    break;
                                }
                                v = input[ip++];
                                literal += v;
                            }
                            while (v == 0xff);
                        }

                        // If the extension bytes run out, inputOffset still points at the token
                        // byte, so the whole token is parsed again on the next call.
                        if (!complete)
                        {
                            literal = 15;
                            running = false;
                            break;
                        }

                        inputOffset = ip;
                        state = DecoderState.LiteralCopy;
                        break;
                }
            }

            // The locals are saved so that the next call resumes exactly here.
            _outEnd = op_len;
            _ioffset = offset;
            _matchLength = matchLength;
            _literalLength = literal;
            _state = state;

            return inputOffset - inputStart;
        }
    }
}
