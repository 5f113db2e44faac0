/*
 * Adapts a upnocg block cipher to the upnnnz interface, forwarding initialization, size queries,
 * processing, finishing and reset to the wrapped cipher. The array-returning overloads size a
 * buffer from the cipher's own length estimates and call the offset-based overload that writes
 * into it. When fewer bytes came out than were reserved, they copy the result into an array of
 * exact length.
 */
using DrabeRelCode.Extensions;
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnnnv : upnnnz
    {
        private readonly upnocg cipher;

        /// <summary>
        /// A null cipher is rejected here, so every later call can delegate without checking.
        /// </summary>
        public upnnnv(upnocg blockCipher)
        {
            if (blockCipher == null)
            {
                throw new ArgumentNullException(upnrhr.qvqupl("", 57916));
            }

            cipher = blockCipher;
        }

        public override string yglwgx
        {
            get { return cipher.rfhhqr; }
        }

        public override void xbcqxm(bool forEncryption, upnnon parameters)
        {
            // A upnoae wrapper is replaced by its jtbbqp value, so the cipher only ever receives
            // the inner parameters.
            upnoae wrapped = parameters as upnoae;
            if (wrapped != null)
            {
                parameters = wrapped.jtbbqp;
            }

            cipher.xacwjv(forEncryption, parameters);
        }

        public override int xbcqxn()
        {
            return cipher.xacwjw();
        }

        public override int xbcqxo(int length)
        {
            return cipher.xacwkf(length);
        }

        public override int xbcqxp(int length)
        {
            return cipher.xacwkg(length);
        }

        public override int xbcqxr(byte input, byte[] output, int outOffset)
        {
            return cipher.xacwjz(input, output, outOffset);
        }

        /// <summary>
        /// Sizes the buffer with xbcqxo for a count from upnrho.qvqupb. The buffer stays null when
        /// that size does not exceed the threshold, and otherwise it is trimmed to the bytes
        /// written. The result may therefore be null.
        /// </summary>
        public override byte[] xbcqxr(byte input)
        {
            int outLength = xbcqxo(upnrho.qvqupb(2));
            byte[] output = outLength > upnrho.qvqupb(3) ? new byte[outLength] : null;
            int written = xbcqxr(input, output, upnrho.qvqupb(3));
            if (outLength > upnrho.qvqupb(3) && written < outLength)
            {
                byte[] trimmed = new byte[written];
                Array.Copy(output, upnrho.qvqupb(3), trimmed, upnrho.qvqupb(3), written);
                output = trimmed;
            }

            return output;
        }

        /// <summary>
        /// Returns null without touching the cipher when length is below the threshold. Otherwise
        /// it follows the same size, write and trim steps as the single-byte overload.
        /// </summary>
        public override byte[] xbcqxv(byte[] input, int inOffset, int length)
        {
            if (input == null)
            {
                throw new ArgumentNullException(upnrhr.qvqupl("", 58187));
            }

            if (length < upnrho.qvqupb(2))
            {
                return null;
            }

            int outLength = xbcqxo(length);
            byte[] output = outLength > upnrho.qvqupb(3) ? new byte[outLength] : null;
            int written = xbcqxv(input, inOffset, length, output, upnrho.qvqupb(3));
            if (outLength > upnrho.qvqupb(3) && written < outLength)
            {
                byte[] trimmed = new byte[written];
                Array.Copy(output, upnrho.qvqupb(3), trimmed, upnrho.qvqupb(3), written);
                output = trimmed;
            }

            return output;
        }

        public override int xbcqxv(byte[] input, int inOffset, int length, byte[] output, int outOffset)
        {
            return cipher.xacwka(input, inOffset, length, output, outOffset);
        }

        public override byte[] xbcqyb()
        {
            // The buffer is sized by xbcqxp, the cipher's estimate for finishing. It is trimmed
            // afterwards because the bytes actually written can be fewer than that estimate.
            byte[] output = new byte[xbcqxp(upnrho.qvqupb(3))];
            int written = xbcqyb(output, upnrho.qvqupb(3));
            if (written < output.Length)
            {
                byte[] trimmed = new byte[written];
                Array.Copy(output, upnrho.qvqupb(3), trimmed, upnrho.qvqupb(3), written);
                output = trimmed;
            }

            return output;
        }

        public override byte[] xbcqyb(byte[] input, int inOffset, int length)
        {
            if (input == null)
            {
                throw new ArgumentNullException(upnrhr.qvqupl("", 62480));
            }

            // One buffer sized for input plus final output serves both steps. Processed bytes go
            // first, finishing bytes are written right after them at offset written, and written
            // ends as the total length.
            byte[] output = new byte[xbcqxp(length)];
            // When length does not exceed the threshold, the process call is skipped and written
            // starts at the threshold value instead.
            int written = length > upnrho.qvqupb(3)
                ? xbcqxv(input, inOffset, length, output, upnrho.qvqupb(3))
                : upnrho.qvqupb(3);
            written += xbcqyb(output, written);
            if (written < output.Length)
            {
                byte[] trimmed = new byte[written];
                Array.Copy(output, upnrho.qvqupb(3), trimmed, upnrho.qvqupb(3), written);
                output = trimmed;
            }

            return output;
        }

        public override int xbcqyb(byte[] output, int outOffset)
        {
            return cipher.xacwkb(output, outOffset);
        }

        public override void xbcqyc()
        {
            cipher.xacwkd();
        }
    }
}
