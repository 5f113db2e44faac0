/*
 * Collects every byte passed to Update or BlockUpdate in a memory stream and hands them back
 * unchanged instead of hashing them. DoFinal copies the buffered bytes into the output and then
 * resets the buffer.
 */
using System.IO;
using System.Security.Cryptography;
namespace DrabeRelCode.Extensions {
    internal sealed class NullDigest : IDigest {
        readonly MemoryStream buffer = new MemoryStream();

        public string AlgorithmName {
            get { return StringDecoder.Decode("\uE5B3\uE5A8\uE5B1\uE5B1", 58844); }
        }

        public int GetByteLength() {
            return IntDecoder.Decode(3);
        }

        /// <summary>
        /// The size is the number of bytes buffered so far, so read it before DoFinal, which resets
        /// the buffer.
        /// </summary>
        public int GetDigestSize() {
            return (int)buffer.Length;
        }

        public void Update(byte input) {
            buffer.WriteByte(input);
        }

        public void BlockUpdate(byte[] input, int offset, int length) {
            buffer.Write(input, offset, length);
        }

        public int DoFinal(byte[] output, int outOffset) {
            try {
                return Streams.WriteBufTo(buffer, output, outOffset);
            } finally {
                Reset();
            }
        }

        public void Reset() {
            buffer.SetLength(IntDecoder.Decode(3));
        }
    }
}
