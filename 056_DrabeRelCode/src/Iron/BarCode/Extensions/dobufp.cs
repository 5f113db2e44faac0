/*
 * Computes an MD5-style digest of a string or byte array. The constructor builds a 64-entry table
 * from |sin(i+1)| and a 64-entry table of rotation amounts, both indexed by step number. fsriks
 * stores the input, pads it with PadMessage, then for each block calls DecodeBlock to load
 * blockWords and TransformBlock to fold them into the four state words, and finally writes the
 * state words out as the result bytes. The message, block words and state are instance fields
 * shared by these steps, so calls on one instance must not overlap.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Has no static members; every table and all working state belong to the instance.
    /// </summary>
    internal sealed class dobufp
    {
        public dobufp()
        {
            // Holds one additive constant per step of TransformBlock, which indexes it directly by
            // step.
            sineTable = new uint[64];
            // Four groups of 16 steps, and each group repeats its own four rotations: 7,12,17,22,
            // then 5,9,14,20, then 4,11,16,23, then 6,10,15,21. TransformBlock reads the entry for
            // the current step.
            shiftAmounts = new int[64] {
                    7,
                    12,
                    17,
                    22,
                    7,
                    12,
                    17,
                    22,
                    7,
                    12,
                    17,
                    22,
                    7,
                    12,
                    17,
                    22,
                    5,
                    9,
                    14,
                    20,
                    5,
                    9,
                    14,
                    20,
                    5,
                    9,
                    14,
                    20,
                    5,
                    9,
                    14,
                    20,
                    4,
                    11,
                    16,
                    23,
                    4,
                    11,
                    16,
                    23,
                    4,
                    11,
                    16,
                    23,
                    4,
                    11,
                    16,
                    23,
                    6,
                    10,
                    15,
                    21,
                    6,
                    10,
                    15,
                    21,
                    6,
                    10,
                    15,
                    21,
                    6,
                    10,
                    15,
                    21
                }
            ;

            // index + 1 makes the first entry sin(1) rather than sin(0), which would be zero. Abs
            // keeps each value positive, and the uint cast truncates the scaled value, so sin(1) ≈
            // 0.8415 gives about 3.61 billion.
            for (uint index = 0; index < 64; index += 1)
                    sineTable[(int) index] = (uint) (Math.Abs(Math.Sin(index + 1)) * (double) uint.MaxValue);
        }

        /// <summary>
        /// Encodes the text as UTF-8 and hashes the bytes; a null string throws from GetBytes
        /// before any hashing starts.
        /// </summary>
        public byte[] fsrikr(string text)
        {
            return fsriks(System.Text.Encoding.UTF8.GetBytes(text));
        }

        public byte[] fsriks(byte[] data)
        {
            // PadMessage reads this field rather than a parameter, so it must be set before the
            // call below.
            message = data;
            byte[] padded = PadMessage();
            // The loop count comes from the padded length through dobuln.cqlxap factors. Each pass
            // decodes one block into blockWords and then mixes it into the state, so DecodeBlock
            // must run before TransformBlock.
            uint wordCount = (uint) (padded.Length * dobuln.cqlxap(19)) / (uint) dobuln.cqlxap(17);
            uint block;
            for (block = (uint) dobuln.cqlxap(1); block < wordCount / (uint) dobuln.cqlxap(20); block += (uint) dobuln.cqlxap(0)) {
                    DecodeBlock(padded, block);
                    TransformBlock();
            }

            // The state words are copied in the order A, B, C, D, each as the bytes BitConverter
            // gives in the machine's byte order, at offsets taken from dobuln.cqlxap.
            byte[] digest = new byte[dobuln.cqlxap(20)];
            Array.Copy(BitConverter.GetBytes(stateA), dobuln.cqlxap(1), digest, dobuln.cqlxap(1), dobuln.cqlxap(3));
            Array.Copy(BitConverter.GetBytes(stateB), dobuln.cqlxap(1), digest, dobuln.cqlxap(3), dobuln.cqlxap(3));
            Array.Copy(BitConverter.GetBytes(stateC), dobuln.cqlxap(1), digest, dobuln.cqlxap(19), dobuln.cqlxap(3));
            Array.Copy(BitConverter.GetBytes(stateD), dobuln.cqlxap(1), digest, dobuln.cqlxap(55), dobuln.cqlxap(3));
            return digest;
        }

        /// <summary>
        /// Works on local copies of the four state words for every step and only adds them back
        /// into the fields at the end, so the state stays unchanged until the whole block is done.
        /// It depends on DecodeBlock having filled blockWords.
        /// </summary>
        private void TransformBlock()
        {
            uint a = stateA;
            uint b = stateB;
            uint c = stateC;
            uint d = stateD;
            uint mixed = (uint) dobuln.cqlxap(1);
            int wordIndex = dobuln.cqlxap(1);
            for (int step = dobuln.cqlxap(1); step < dobuln.cqlxap(28); step += dobuln.cqlxap(0)) {
                    if (step >= dobuln.cqlxap(1) && step <= dobuln.cqlxap(76)) {
                            // Takes bits from c where b is set and from d where it is not.
                            mixed = (b & c) | (~b & d);
                            wordIndex = step;
                    }

                    else if (step >= dobuln.cqlxap(20) && step <= dobuln.cqlxap(16)) {
                            // Takes bits from b where d is set and from c where it is not.
                            mixed = (b & d) | (c & ~d);
                            wordIndex = ((dobuln.cqlxap(47) * step) + dobuln.cqlxap(0)) % dobuln.cqlxap(20);
                    }

                    else if (step >= dobuln.cqlxap(17) && step <= dobuln.cqlxap(25)) {
                            // Parity of the three words.
                            mixed = b ^ c ^ d;
                            wordIndex = ((dobuln.cqlxap(4) * step) + dobuln.cqlxap(47)) % dobuln.cqlxap(20);
                    }

                    else if (step >= dobuln.cqlxap(66) && step <= dobuln.cqlxap(536)) {
                            // Mixes c with b OR the complement of d.
                            mixed = c ^ (b | ~d);
                            wordIndex = (dobuln.cqlxap(45) * step) % dobuln.cqlxap(20);
                    }

                    // d must be saved before it is overwritten: the words rotate so that d moves
                    // to a, c to d and b to c, and b becomes b plus the rotated sum.
                    uint previousD = d;
                    d = c;
                    c = b;
                    uint rotated = (a + mixed + sineTable[step] + blockWords[wordIndex]);
                    // Rotates left by shiftAmounts[step], built from a left shift ORed with the
                    // matching right shift; the masks keep both shift counts within range.
                    rotated = (rotated << (shiftAmounts[step] & dobuln.cqlxap(16))) | (rotated >> ((dobuln.cqlxap(17) - shiftAmounts[step]) & dobuln.cqlxap(16)));
                    b += rotated;
                    a = previousD;
            }

            stateA += a;
            stateB += b;
            stateC += c;
            stateD += d;
        }

        /// <summary>
        /// Turns the block number into a byte offset with a shift, then builds each word from four
        /// consecutive bytes. The byte at the lowest address is the least significant. data must
        /// hold the whole block, or the indexing throws IndexOutOfRangeException.
        /// </summary>
        private void DecodeBlock(byte[] data, uint blockIndex)
        {
            blockIndex = blockIndex << dobuln.cqlxap(46);
            for (uint offset = (uint) dobuln.cqlxap(1); offset < (uint) dobuln.cqlxap(1081); offset += (uint) dobuln.cqlxap(3))
                    blockWords[(int) offset >> dobuln.cqlxap(2)] = ((uint) data[(int) blockIndex + ((int) offset + dobuln.cqlxap(4))] << dobuln.cqlxap(21)) | ((uint) data[(int) blockIndex + ((int) offset + dobuln.cqlxap(2))] << dobuln.cqlxap(20)) | ((uint) data[(int) blockIndex + ((int) offset + dobuln.cqlxap(0))] << dobuln.cqlxap(19)) | (uint) data[(int) (blockIndex + offset)];
        }

        /// <summary>
        /// Returns a new array: the message, a pad whose size depends on the message length, then
        /// trailing bytes that hold the message length in bits.
        /// </summary>
        private byte[] PadMessage()
        {
            uint padBits;
            // When the remainder formula gives zero, a full pad amount is used instead, so there
            // is always room for the marker byte written below.
            if (((dobuln.cqlxap(1086) - ((message.Length * dobuln.cqlxap(19)) % dobuln.cqlxap(52))) + dobuln.cqlxap(52)) % dobuln.cqlxap(52) == 0)
                    padBits = (uint) dobuln.cqlxap(52);
            else
                    padBits = (uint) (((dobuln.cqlxap(1086) - ((message.Length * dobuln.cqlxap(19)) % dobuln.cqlxap(52))) + dobuln.cqlxap(52)) % dobuln.cqlxap(52));
            byte[] padded = new byte[(message.Length + (int) (padBits / (uint) dobuln.cqlxap(19))) + dobuln.cqlxap(19)];
            // ulong keeps the bit count from overflowing for inputs whose length times eight
            // exceeds int range.
            ulong bitLength = (ulong) message.Length * (ulong) dobuln.cqlxap(19);
            for (int index = dobuln.cqlxap(1); index < message.Length; index += dobuln.cqlxap(0))
                    padded[index] = message[index];
            // The new array starts zeroed, so the OR sets exactly this bit pattern in the first
            // byte after the message.
            padded[message.Length] |= (byte) dobuln.cqlxap(5);
            // The first trailing byte written takes bitLength unshifted, and later bytes take
            // higher-order bytes, so the length is stored least significant byte first.
            for (int position = dobuln.cqlxap(19); position > dobuln.cqlxap(1); position -= dobuln.cqlxap(0))
                    padded[padded.Length - position] = (byte) ((long) (bitLength >> (((dobuln.cqlxap(19) - position) * dobuln.cqlxap(19)) & dobuln.cqlxap(536))) & dobuln.cqlxap(18));
            return padded;
        }

        private readonly uint[] sineTable;
        private readonly int[] shiftAmounts;
        /// <summary>
        /// Running state words; TransformBlock adds its local results into these after each block.
        /// </summary>
        private uint stateA;
        private uint stateB;
        private uint stateC;
        private uint stateD;
        /// <summary>
        /// Sixteen words of the current block, overwritten by every DecodeBlock call.
        /// </summary>
        private readonly uint[] blockWords = new uint[16];
        /// <summary>
        /// Input of the current fsriks call, read by PadMessage.
        /// </summary>
        private byte[] message;
    }
}
