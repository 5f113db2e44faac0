/*
 * Writes a transformed copy of a byte range into an output buffer, choosing one of two kytaha
 * routines by buymiq.rcwccv. lqtxit and lqtxiu have the same structure and differ only in the
 * routines they call. Small rcwccv values work on the bytes directly; larger ones pack the bytes
 * into ushort words, transform the words and unpack them. Both methods read buymio and buymiq from
 * kytagx, so those must be set first.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class kytagy : kytagx
    {
        public kytagy() : this((kyszpt)new kytahb())
        {
        }
        public kytagy(kyszpt engine) : base(engine)
        {
            // Construction fails when kytagx.lcpxpq reports either kytaha.rciqfi or kytaha.rciqfj,
            // so no instance exists in that state.
            if (kytagx.lcpxpq(kytaha.rciqfi) || kytagx.lcpxpq(kytaha.rciqfj))
            {
                throw new System.InvalidOperationException(kytdko.bpqyoa("", 61613));
            }
        }
        protected override int lqtxit(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
        {
            byte[] result;
            // A value of rcwccv at or below kytdkl.bpqynq(17) takes the byte path, and any larger
            // value takes the word path.
            if (buymiq.rcwccv <= kytdkl.bpqynq(17))
            {
                result = kytaha.daxjgf(buymio, buymiq.rcwccv, buymiq.vfwjmh(), input, inputOffset, length);
            }
            else
            {
                // On the word path, a length with any bit of mask bpqynq(2) set is rejected before
                // any output is written.
                if ((length & kytdkl.bpqynq(2)) != 0)
                {
                    throw new System.ArgumentException(kytdko.bpqyoa("", 60116));
                }
                // The bytes are packed into ushort words, the kytaha routine runs over the whole
                // word array, and the result is unpacked back into bytes.
                ushort[] words = kyszri.ogolip(input, inputOffset, length);
                ushort[] transformed = kytaha.daxjgg(buymio, buymiq.rcwccv, buymiq.vfwjmh(), words, kytdkl.bpqynq(3), words.Length);
                result = kyszri.ogolil(transformed, kytdkl.bpqynq(3), transformed.Length);
            }
            // Exactly length bytes are copied into output at outputOffset, so output needs that
            // much room, and result must hold that many bytes past the start index, or Array.Copy
            // throws.
            System.Array.Copy((System.Array)result, kytdkl.bpqynq(3), (System.Array)output, outputOffset, length);
            return length;
        }
        /// <summary>
        /// This uses the same threshold, mask and word conversion as lqtxit, but with the kytaha
        /// routines daxjfz and daxjga.
        /// </summary>
        protected override int lqtxiu(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
        {
            byte[] result;
            if (buymiq.rcwccv <= kytdkl.bpqynq(17))
            {
                result = kytaha.daxjfz(buymio, buymiq.rcwccv, buymiq.vfwjmh(), input, inputOffset, length);
            }
            else
            {
                if ((length & kytdkl.bpqynq(2)) != 0)
                {
                    throw new System.ArgumentException(kytdko.bpqyoa("", 59941));
                }
                ushort[] words = kyszri.ogolip(input, inputOffset, length);
                ushort[] transformed = kytaha.daxjga(buymio, buymiq.rcwccv, buymiq.vfwjmh(), words, kytdkl.bpqynq(3), words.Length);
                result = kyszri.ogolil(transformed, kytdkl.bpqynq(3), transformed.Length);
            }
            System.Array.Copy((System.Array)result, kytdkl.bpqynq(3), (System.Array)output, outputOffset, length);
            return length;
        }
    }
}
