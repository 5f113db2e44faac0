/*
 * Hashes a byte range into two 64-bit state words and exposes the result as a byte array or a
 * Guid. wfapjg checks the range and calls Process, which then returns the bytes packed by wrwtri.
 * Process restarts both halves from the seed on every call. It folds in whole blocks, then the
 * leftover tail bytes, then the length, and finishes with Mix. The result therefore depends only
 * on the seed and the bytes in the range. wrwtri and wfapjh read whatever the last Process call
 * left behind, and both halves are zero until one runs.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Resources;

using Microsoft.Win32;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycob
    {
        /// <summary>
        /// Set only by the constructors, so repeated calls on one instance hash from the same
        /// starting value.
        /// </summary>
        private uint seed;
        private ulong firstHalf;
        private ulong secondHalf;

        /// <summary>
        /// Builds a fresh array on each read: bytes of firstHalf go first, and bytes of secondHalf
        /// follow at a destination index equal to the first copy's length. BitConverter uses
        /// platform byte order, so the bytes differ between little- and big-endian machines.
        /// </summary>
        public byte[] wrwtri
        {
            get
            {
                byte[] result = new byte[shyhmb.dpdmfl(74)];
                System.Array.Copy(
                    System.BitConverter.GetBytes(firstHalf),
                    shyhmb.dpdmfl(3),
                    result,
                    shyhmb.dpdmfl(3),
                    shyhmb.dpdmfl(4)
                );
                System.Array.Copy(
                    System.BitConverter.GetBytes(secondHalf),
                    shyhmb.dpdmfl(3),
                    result,
                    shyhmb.dpdmfl(4),
                    shyhmb.dpdmfl(4)
                );
                return result;
            }
        }

        /// <summary>
        /// Draws the seed from an unseeded Random, so instances built this way generally disagree
        /// on the hash of the same input.
        /// </summary>
        public shycob()
        {
            System.Random random = new System.Random();
            byte[] seedBytes = new byte[shyhmb.dpdmfl(10)];

            random.NextBytes(seedBytes);

            this.seed = (uint)System.BitConverter.ToInt32(seedBytes, shyhmb.dpdmfl(3));
        }

        /// <summary>
        /// The int is reinterpreted as uint, so a negative seed such as -1 becomes 4294967295
        /// rather than failing.
        /// </summary>
        public shycob(int seed)
        {
            this.seed = (uint)seed;
        }

        public byte[] wfapjg(byte[] data, int offset, int count)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59943), shyhmb.dpdmfl(1417)));
            }
            if (offset < shyhmb.dpdmfl(3))
            {
                throw new System.ArgumentOutOfRangeException();
            }
            if (count < shyhmb.dpdmfl(3) || count > data.Length)
            {
                throw new System.ArgumentException();
            }
            // Written as a subtraction rather than offset + count so that a large offset cannot
            // overflow int and slip past the range check.
            if (data.Length - count < offset)
            {
                throw new System.ArgumentException();
            }
            this.Process(data, offset, count);
            return this.wrwtri;
        }

        /// <summary>
        /// Guid's byte-array constructor throws unless the array has exactly a Guid's length, so
        /// this relies on wrwtri's size.
        /// </summary>
        public System.Guid wfapjh()
        {
            return new System.Guid(wrwtri);
        }

        private void Process(byte[] data, int offset, int count)
        {
            // Integer division drops the partial block, and those leftover bytes are handled by
            // the tail code below.
            int blockCount = count / shyhmb.dpdmfl(74);
            this.firstHalf = this.seed;
            this.secondHalf = this.seed;

            for (int blockIndex = shyhmb.dpdmfl(3); blockIndex < blockCount; blockIndex += shyhmb.dpdmfl(2))
            {
                // Each block yields two 64-bit words read with BitConverter, which throws if fewer
                // than eight bytes remain at the index.
                ulong firstKey = shycoc.biidwj(data, offset + shyhmb.dpdmfl(4) * (shyhmb.dpdmfl(9) * blockIndex));
                ulong secondKey = shycoc.biidwj(data, offset + shyhmb.dpdmfl(4) * (shyhmb.dpdmfl(9) * blockIndex + shyhmb.dpdmfl(2)));

                // Each word goes through multiply, rotate, multiply before being XORed into its
                // half. Each half is then rotated, added to the other half and put through a
                // multiply-add step.
                firstKey *= multiplier1;
                firstKey = shycoc.biidwi(firstKey, shyhmb.dpdmfl(100));
                firstKey *= multiplier2;
                this.firstHalf ^= firstKey;
                this.firstHalf = shycoc.biidwi(this.firstHalf, shyhmb.dpdmfl(108));
                this.firstHalf += this.secondHalf;
                this.firstHalf = this.firstHalf * (ulong)shyhmb.dpdmfl(29) + (ulong)shyhmb.dpdmfl(1419);

                secondKey *= multiplier2;
                secondKey = shycoc.biidwi(secondKey, shyhmb.dpdmfl(76));
                secondKey *= multiplier1;
                this.secondHalf ^= secondKey;
                this.secondHalf = shycoc.biidwi(this.secondHalf, shyhmb.dpdmfl(100));
                // This adds the firstHalf already updated in this iteration, so swapping the two
                // groups of statements would change every result.
                this.secondHalf += this.firstHalf;
                this.secondHalf = this.secondHalf * (ulong)shyhmb.dpdmfl(29) + (ulong)shyhmb.dpdmfl(1418);
            }

            // Start of the bytes that did not fill a whole block; remaining is count masked down
            // to the leftover byte count.
            int tailOffset = offset + blockCount * shyhmb.dpdmfl(74);
            int remaining = count & shyhmb.dpdmfl(85);
            ulong secondTail = (ulong)shyhmb.dpdmfl(3);
            ulong firstTail = (ulong)shyhmb.dpdmfl(3);

            // These ifs act like a fall-through switch: every condition at or below remaining also
            // holds. For remaining = 3, only the >= 3, >= 2 and >= 1 branches run, so three bytes
            // are folded into firstTail and mixed into firstHalf, while secondTail and secondHalf
            // are untouched. When remaining is 0, neither tail changes the state.
            if (remaining >= 15)
            {
                secondTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(134)] << shyhmb.dpdmfl(34);
            }
            if (remaining >= 14)
            {
                secondTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(52)] << shyhmb.dpdmfl(31);
            }
            if (remaining >= 13)
            {
                secondTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(55)] << shyhmb.dpdmfl(75);
            }
            if (remaining >= 12)
            {
                secondTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(56)] << shyhmb.dpdmfl(105);
            }
            if (remaining >= 11)
            {
                secondTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(15)] << shyhmb.dpdmfl(74);
            }
            if (remaining >= 10)
            {
                secondTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(72)] << shyhmb.dpdmfl(4);
            }
            // Runs once whenever nine or more tail bytes exist, after every higher byte has been
            // XORed in. It mixes secondTail into secondHalf using the same steps as the block
            // loop's second lane.
            if (remaining >= 9)
            {
                secondTail ^= data[tailOffset + shyhmb.dpdmfl(4)];
                secondTail *= multiplier2;
                secondTail = shycoc.biidwi(secondTail, shyhmb.dpdmfl(76));
                secondTail *= multiplier1;
                this.secondHalf ^= secondTail;
            }
            if (remaining >= 8)
            {
                firstTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(48)] << shyhmb.dpdmfl(159);
            }
            if (remaining >= 7)
            {
                firstTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(73)] << shyhmb.dpdmfl(34);
            }
            if (remaining >= 6)
            {
                firstTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(29)] << shyhmb.dpdmfl(31);
            }
            if (remaining >= 5)
            {
                firstTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(10)] << shyhmb.dpdmfl(75);
            }
            if (remaining >= 4)
            {
                firstTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(20)] << shyhmb.dpdmfl(105);
            }
            if (remaining >= 3)
            {
                firstTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(9)] << shyhmb.dpdmfl(74);
            }
            if (remaining >= 2)
            {
                firstTail ^= (ulong)data[tailOffset + shyhmb.dpdmfl(2)] << shyhmb.dpdmfl(4);
            }
            // Mirrors the block loop's first lane for the low tail bytes, and runs whenever at
            // least one byte is left over.
            if (remaining >= 1)
            {
                firstTail ^= data[tailOffset];
                firstTail *= multiplier1;
                firstTail = shycoc.biidwi(firstTail, shyhmb.dpdmfl(100));
                firstTail *= multiplier2;
                this.firstHalf ^= firstTail;
            }

            // Folding in the length makes inputs that differ only by trailing zero bytes hash
            // differently, because their tails would otherwise contribute nothing.
            this.firstHalf ^= (ulong)count;
            this.secondHalf ^= (ulong)count;
            // Cross-adding before and after Mix makes each output half depend on both halves.
            this.firstHalf += this.secondHalf;
            this.secondHalf += this.firstHalf;
            this.firstHalf = Mix(this.firstHalf);
            this.secondHalf = Mix(this.secondHalf);
            this.firstHalf += this.secondHalf;
            this.secondHalf += this.firstHalf;
        }

        /// <summary>
        /// Alternates right-shift XORs with two multiplications so that every input bit can affect
        /// every output bit.
        /// </summary>
        private static ulong Mix(ulong value)
        {
            value ^= value >> shyhmb.dpdmfl(76);
            value *= (ulong)shyhmb.dpdmfm(0);
            value ^= value >> shyhmb.dpdmfl(76);
            value *= (ulong)shyhmb.dpdmfm(1);
            value ^= value >> shyhmb.dpdmfl(76);
            return value;
        }

        /// <summary>
        /// Static and shared by all instances; both the block lanes and the tail lanes use them in
        /// mirrored order.
        /// </summary>
        private static ulong multiplier1 = (ulong)shyhmb.dpdmfm(2);
        private static ulong multiplier2 = (ulong)shyhmb.dpdmfm(3);
    }
}
