using System;
using System.Text;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// A managed implementation of the MD5 hash algorithm, without dependence on
    /// System.Security.Cryptography.
    /// </summary>
    internal sealed class cntibq {
        /// <summary>
        /// Per-round additive constants
        /// </summary>
        private readonly uint[] _roundConstants;

        /// <summary>
        /// Per-round rotation amounts
        /// </summary>
        private readonly int[] _shiftAmounts;

        /// <summary>
        /// State word A
        /// </summary>
        private uint _stateA;

        /// <summary>
        /// State word B
        /// </summary>
        private uint _stateB;

        /// <summary>
        /// State word C
        /// </summary>
        private uint _stateC;

        /// <summary>
        /// State word D
        /// </summary>
        private uint _stateD;

        /// <summary>
        /// The words of the block being processed
        /// </summary>
        private readonly uint[] _blockWords;

        /// <summary>
        /// The message to perform the MD5 hash algorithm on
        /// </summary>
        private byte[] _message;

        /// <summary>
        /// Makes an MD5 hash of the UTF-8 bytes of a string.
        /// </summary>
        public byte[] lqrkir(string text) {
            return lqrkis(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Make a MD5 16-byte hash from an arbitrary set of bytes
        /// </summary>
        /// <param name="data">The data on which to calculate the MD5 hash value</param>
        public byte[] lqrkis(byte[] data) {
            // The message and state live in fields, so one instance must not hash on two threads
            // at once.
            _message = data;

            //Calculate padding, so that the input value is a multiple of 512 bits
            byte[] padding = CreatePaddedMessage();

            //Process each block
            {
                // The word count comes from the padded length, and the loop runs once per 512-bit
                // block.
                uint wordCount = (uint)(padding.Length * cntiik.hvdwhi(20)) / (uint)cntiik.hvdwhi(18);
                for (uint j = (uint)cntiik.hvdwhi(1);
                     j < wordCount / (uint)cntiik.hvdwhi(21);
                     j += (uint)cntiik.hvdwhi(0)) {
                    // Blocks must be processed in order, because each one chains into the state
                    // left by the previous one.
                    LoadBlock(padding, j);
                    ProcessBlock();
                }
            }

            //MD5 output
            byte[] hash = new byte[cntiik.hvdwhi(21)];
            //Copy the state words into the hash array
            Array.Copy(BitConverter.GetBytes(_stateA), cntiik.hvdwhi(1), hash, cntiik.hvdwhi(1), cntiik.hvdwhi(3));
            // BitConverter gives the host's byte order, which is little-endian on common
            // platforms, as MD5 output expects.
            Array.Copy(BitConverter.GetBytes(_stateB), cntiik.hvdwhi(1), hash, cntiik.hvdwhi(3), cntiik.hvdwhi(3));
            Array.Copy(BitConverter.GetBytes(_stateC), cntiik.hvdwhi(1), hash, cntiik.hvdwhi(20), cntiik.hvdwhi(3));
            Array.Copy(BitConverter.GetBytes(_stateD), cntiik.hvdwhi(1), hash, cntiik.hvdwhi(56), cntiik.hvdwhi(3));
            //Return final value
            return hash;
        }

        /// <summary>
        /// Mixes one loaded block into the state: four stages, each with its own bitwise function
        /// and word schedule.
        /// </summary>
        private void ProcessBlock() {
            uint a = _stateA;
            uint b = _stateB;
            uint c = _stateC;
            uint d = _stateD;
            uint f = (uint)cntiik.hvdwhi(1);
            int g = cntiik.hvdwhi(1);

            for (int round = cntiik.hvdwhi(1); round < cntiik.hvdwhi(29); round += cntiik.hvdwhi(0)) {
                if (round >= cntiik.hvdwhi(1) && round <= cntiik.hvdwhi(79)) {
                    f = (b & c) | (~b & d);
                    g = round;
                } else if (round >= cntiik.hvdwhi(21) && round <= cntiik.hvdwhi(17)) {
                    f = (b & d) | (c & ~d);
                    g = (cntiik.hvdwhi(10) * round + cntiik.hvdwhi(0)) % cntiik.hvdwhi(21);
                } else if (round >= cntiik.hvdwhi(18) && round <= cntiik.hvdwhi(26)) {
                    f = b ^ c ^ d;
                    g = (cntiik.hvdwhi(4) * round + cntiik.hvdwhi(10)) % cntiik.hvdwhi(21);
                } else if (round >= cntiik.hvdwhi(70) && round <= cntiik.hvdwhi(560)) {
                    f = c ^ (b | ~d);
                    g = cntiik.hvdwhi(55) * round % cntiik.hvdwhi(21);
                }

                // Rotates the working words, so each step updates a different one.
                uint temp = d;
                d = c;
                c = b;
                uint x = a + f + _roundConstants[round] + _blockWords[g];
                // A 32-bit left rotate. Masking keeps both shift counts in the valid range.
                x = (x << (_shiftAmounts[round] & cntiik.hvdwhi(17))) | (x >> ((cntiik.hvdwhi(18) - _shiftAmounts[round]) & cntiik.hvdwhi(17)));
                b += x;
                a = temp;
            }

            // Feed-forward: the block result is added to the chaining state, not assigned to it.
            _stateA += a;
            _stateB += b;
            _stateC += c;
            _stateD += d;
        }

        /// <summary>
        /// Builds 32-bit little-endian words from each run of four bytes in the block.
        /// </summary>
        private void LoadBlock(byte[] data, uint blockIndex) {
            blockIndex = blockIndex << cntiik.hvdwhi(72);
            for (uint i = (uint)cntiik.hvdwhi(1); i < (uint)cntiik.hvdwhi(1096); i += (uint)cntiik.hvdwhi(3))
                _blockWords[i >> cntiik.hvdwhi(2)] =
                    ((uint)data[blockIndex + i + cntiik.hvdwhi(4)] << cntiik.hvdwhi(22)) |
                    ((uint)data[blockIndex + i + cntiik.hvdwhi(2)] << cntiik.hvdwhi(21)) |
                    ((uint)data[blockIndex + i + cntiik.hvdwhi(0)] << cntiik.hvdwhi(20)) |
                    data[blockIndex + i];
        }


        private byte[] CreatePaddedMessage() {
            // Works out how many bits to pad so that room remains for the 64-bit message length at
            // the end of the last block.
            var paddingSize = cntiik.hvdwhi(1101) - _message.Length * cntiik.hvdwhi(20) % cntiik.hvdwhi(52);
            uint paddingBits =
                (uint)((paddingSize + cntiik.hvdwhi(52)) % cntiik.hvdwhi(52)); //Number of bits to be padded
            // When no padding would be needed, a full block of padding is added, because the
            // marker bit must always be present.
            if (paddingBits == 0)
                paddingBits = (uint)cntiik.hvdwhi(52);
            uint paddedLength = (uint)(_message.Length + paddingBits / cntiik.hvdwhi(20) + cntiik.hvdwhi(20));
            var messageLength = (ulong)_message.Length * (ulong)cntiik.hvdwhi(20);
            var byteArray = new byte[paddedLength];
            for (int i = cntiik.hvdwhi(1); i < _message.Length; i += cntiik.hvdwhi(0))
                byteArray[i] = _message[i];
            // The byte just after the message gets the leading padding bit.
            ref var paddingFirstBitRef = ref byteArray[_message.Length];
            paddingFirstBitRef = (byte)(paddingFirstBitRef | cntiik.hvdwhi(5));
            // Writes the message length in bits, low byte first, into the final bytes.
            for (var i = cntiik.hvdwhi(20); i > cntiik.hvdwhi(1); i -= cntiik.hvdwhi(0))
                byteArray[paddedLength - i] = (byte)((long)(messageLength >> ((cntiik.hvdwhi(20) - i) * cntiik.hvdwhi(20) & cntiik.hvdwhi(560))) & cntiik.hvdwhi(19));

            return byteArray;
        }
    }
}
