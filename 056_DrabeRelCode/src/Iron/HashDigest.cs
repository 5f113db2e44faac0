/*
 * Computes a fixed-size digest of a string or byte array by padding the input, cutting it into
 * blocks and folding each block into four 32-bit state words. ComputeHash stores the input in
 * message, and PadMessage builds the padded copy from it. For each block, LoadBlock fills
 * blockWords and ProcessBlock then mixes those words into stateA to stateD. The digest is the
 * bytes of the four state words placed side by side. The input, the state and blockWords are all
 * instance fields, so calls on one instance must not overlap.
 */
using System;
namespace Iron
{
    namespace BarCode
    {
        namespace Extensions
        {
            internal sealed class HashDigest
            {
                private readonly uint[] sineTable;
                private readonly int[] shiftTable;

                private uint stateA;
                private uint stateB;
                private uint stateC;
                private uint stateD;
                private readonly uint[] blockWords;
                private byte[] message;

                public byte[] ComputeHash(string text)
                {
                    // The text is encoded as UTF-8, so equal strings always give equal input
                    // bytes.
                    return ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                }

                public byte[] ComputeHash(byte[] data)
                {
                    // PadMessage reads this field rather than taking a parameter, so it has to be
                    // set first.
                    message = data;

                    byte[] padded = PadMessage();

                    // Converts the padded byte length into a word count using rnfewk.wpckdb
                    // factors; the loop below divides that count into whole blocks.
                    uint wordCount = (uint)(padded.Length * rnfewk.wpckdb(19)) / (uint)rnfewk.wpckdb(17);
                    uint block = (uint)rnfewk.wpckdb(1);
                    while (block < wordCount / (uint)rnfewk.wpckdb(20))
                    {
                        // ProcessBlock reads only blockWords, so LoadBlock must fill them for this
                        // block before each mixing pass.
                        LoadBlock(padded, block);
                        ProcessBlock();
                        block += (uint)rnfewk.wpckdb(0);
                    }

                    byte[] digest = new byte[rnfewk.wpckdb(20)];

                    // BitConverter.GetBytes follows the platform's byte order
                    // (BitConverter.IsLittleEndian), so each state word is laid into the digest in
                    // that order.
                    Array.Copy(BitConverter.GetBytes(stateA), rnfewk.wpckdb(1), digest, rnfewk.wpckdb(1), rnfewk.wpckdb(3));
                    Array.Copy(BitConverter.GetBytes(stateB), rnfewk.wpckdb(1), digest, rnfewk.wpckdb(3), rnfewk.wpckdb(3));
                    Array.Copy(BitConverter.GetBytes(stateC), rnfewk.wpckdb(1), digest, rnfewk.wpckdb(19), rnfewk.wpckdb(3));
                    Array.Copy(BitConverter.GetBytes(stateD), rnfewk.wpckdb(1), digest, rnfewk.wpckdb(53), rnfewk.wpckdb(3));

                    return digest;
                }

                /// <summary>
                /// Copies the state into locals and runs the step loop. Each step picks a bitwise
                /// mixing function and a block word according to the step's range, then adds a, the
                /// mixed value, a sineTable entry and the chosen word, rotates the sum and adds it
                /// to b. It then shifts the roles of a, b, c and d.
                /// </summary>
                private void ProcessBlock()
                {
                    uint a = stateA;
                    uint b = stateB;
                    uint c = stateC;
                    uint d = stateD;
                    uint mixed = (uint)rnfewk.wpckdb(1);
                    int index = rnfewk.wpckdb(1);
                    int step = rnfewk.wpckdb(1);
                    while (step < rnfewk.wpckdb(28))
                    {
                        // If step falls in none of these ranges, mixed and index keep the values
                        // from the previous step.
                        if (step >= rnfewk.wpckdb(1) && step <= rnfewk.wpckdb(74)) { mixed = (b & c) | ~b & d; index = step; }
                        else if (step >= rnfewk.wpckdb(20) && step <= rnfewk.wpckdb(16)) { mixed = (b & d) | c & ~d; index = (rnfewk.wpckdb(57) * step + rnfewk.wpckdb(0)) % rnfewk.wpckdb(20); }
                        else if (step >= rnfewk.wpckdb(17) && step <= rnfewk.wpckdb(25)) { mixed = b ^ c ^ d; index = (rnfewk.wpckdb(4) * step + rnfewk.wpckdb(57)) % rnfewk.wpckdb(20); }
                        else if (step >= rnfewk.wpckdb(63) && step <= rnfewk.wpckdb(531)) { mixed = c ^ (b | ~d); index = rnfewk.wpckdb(52) * step % rnfewk.wpckdb(20); }

                        // The old d is saved because d is overwritten next. a takes the old d, d
                        // the old c, c the old b, and b becomes the old b plus the rotated sum.
                        uint previousD = d;
                        d = c;
                        c = b;

                        uint sum = a + mixed + sineTable[step] + blockWords[index];
                        // Rotates the sum left by shiftTable[step]: the left and right shifts use
                        // complementary amounts and are OR'd together. The masks keep both shift
                        // counts in range.
                        sum = (sum << (shiftTable[step] & rnfewk.wpckdb(16))) | (sum >> ((rnfewk.wpckdb(17) - shiftTable[step]) & rnfewk.wpckdb(16)));

                        b += sum;
                        a = previousD;
                        step += rnfewk.wpckdb(0);
                    }

                    // Adding the locals back instead of assigning them chains each block onto the
                    // result of the blocks before it.
                    stateA += a;
                    stateB += b;
                    stateC += c;
                    stateD += d;
                }

                /// <summary>
                /// Turns the block number into a byte offset, then packs each run of four
                /// consecutive bytes into one word. The byte at the lowest offset lands unshifted
                /// in the low bits, so words are read lowest byte first.
                /// </summary>
                private void LoadBlock(byte[] data, uint block)
                {
                    block = block << rnfewk.wpckdb(65);

                    for (uint index = (uint)rnfewk.wpckdb(1); index < (uint)rnfewk.wpckdb(1074); index += (uint)rnfewk.wpckdb(3))
                    {
                        blockWords[(int)index >> rnfewk.wpckdb(2)] = (uint)data[(int)block + ((int)index + rnfewk.wpckdb(4))] << rnfewk.wpckdb(21) | (uint)data[(int)block + ((int)index + rnfewk.wpckdb(2))] << rnfewk.wpckdb(20) | (uint)data[(int)block + ((int)index + rnfewk.wpckdb(0))] << rnfewk.wpckdb(19) | data[(int)(block + index)];
                    }
                }

                /// <summary>
                /// Works out how many padding bits the message needs to fit the block size,
                /// allocates the message plus padding plus room for a length field, copies the
                /// message in, marks the byte right after it, and writes the message's bit length
                /// into the trailing bytes.
                /// </summary>
                private byte[] PadMessage()
                {
                    int BitLength = rnfewk.wpckdb(1079) - (message.Length * rnfewk.wpckdb(19)) % rnfewk.wpckdb(49);
                    // Adding the modulus before taking % keeps the result non-negative, because C#
                    // % takes the sign of the dividend.
                    uint num = (uint)(((BitLength + rnfewk.wpckdb(49)) % rnfewk.wpckdb(49)));
                    // A result of zero is replaced by a full block, so there is always room for
                    // the marker byte after the message.
                    if (num == 0u)
                    {
                        num = (uint)rnfewk.wpckdb(49);
                    }
                    uint newSize = (uint)(message.Length + (long)(num / (uint)rnfewk.wpckdb(19)) + rnfewk.wpckdb(19));

                    // The bit count is computed in ulong so that multiplying a long message length
                    // does not overflow.
                    ulong bitCount = ((ulong)message.Length) * ((ulong)rnfewk.wpckdb(19));
                    byte[] Result = new byte[newSize];

                    for (int index = rnfewk.wpckdb(1); index < message.Length; index += rnfewk.wpckdb(0))
                    {
                        Result[index] = message[index];
                    }

                    // The ref local lets the OR update the array element in place.
                    ref byte local = ref Result[message.Length];
                    local = (byte)(local | rnfewk.wpckdb(5));

                    for (int index = rnfewk.wpckdb(19); index > rnfewk.wpckdb(1); index -= rnfewk.wpckdb(0))
                    {
                        // The first pass shifts by zero and writes the earliest trailing byte, so
                        // the bit length is stored lowest byte first.
                        Result[(ulong)newSize - (ulong)index] = (byte)((long)(bitCount >> (((rnfewk.wpckdb(19) - index) * rnfewk.wpckdb(19)) & rnfewk.wpckdb(531))) & rnfewk.wpckdb(18));
                    }

                    return Result;
                }
            }
        }
    }
}
