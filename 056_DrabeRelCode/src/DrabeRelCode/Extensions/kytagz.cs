/*
 * Does the same two-path byte transform as kytagy, but with other kytaha routines and its own
 * setup step. lqtxis stores the forEncryption flag and the parameters, prepares buymio from the
 * parameter key bytes, and then checks a length. lqtxit and lqtxiu read the buymio and buymiq set
 * there, so lqtxis has to run before them. Construction is blocked only by kytaha.rciqfi.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class kytagz : kytagx
    {
        public kytagz() : this((kyszpt)new kytahb())
        {
        }
        public kytagz(kyszpt engine) : base(engine)
        {
            // Unlike kytagy, this constructor does not check kytaha.rciqfj.
            if (kytagx.lcpxpq(kytaha.rciqfi))
            {
                throw new System.InvalidOperationException(kytdko.bpqyoa("", 63035));
            }
            else
            {
                return;
            }
        }
        public override void lqtxis(bool forEncryption, kyszpz parameters)
        {
            buymip = forEncryption;
            // The cast throws InvalidCastException when parameters is not a kytaav.
            buymiq = (kytaav)(object)parameters;
            // yfdavt gets true when rcwccw, read as 1 or 0, equals bpqynq(3), along with a kytabk
            // built from the bytes of rcwccu.
            buymio.yfdavt((buymiq.rcwccw ? 1 : 0) == kytdkl.bpqynq(3), new kytabk(kysyrm.vuypev(buymiq.rcwccu.hysgyi())));
            // This check runs after buymip, buymiq and buymio have already been updated, so a
            // failing call leaves that new state in place.
            if (buymiq.vfwjmh().Length != kytdkl.bpqynq(48))
            {
                throw new System.ArgumentException(kytdko.bpqyoa("", 62713));
            }
        }
        protected override int lqtxit(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
        {
            byte[] result;
            // The threshold matches kytagy; here the byte path uses daxjgl and the word path uses
            // daxjgk.
            if (buymiq.rcwccv <= kytdkl.bpqynq(17))
            {
                result = kytaha.daxjgl(buymio, buymiq.rcwccv, buymiq.vfwjmh(), input, inputOffset, length);
            }
            else
            {
                // A length with bits of mask bpqynq(2) set fails here with ArgumentException,
                // before buymio is used.
                if ((length & kytdkl.bpqynq(2)) != 0)
                {
                    throw new System.ArgumentException(kytdko.bpqyoa("", 57468));
                }
                ushort[] words = kyszri.ogolip(input, inputOffset, length);
                ushort[] transformed = kytaha.daxjgk(buymio, buymiq.rcwccv, buymiq.vfwjmh(), words, kytdkl.bpqynq(3), words.Length);
                result = kyszri.ogolil(transformed, kytdkl.bpqynq(3), transformed.Length);
            }
            // The method returns length whatever size result has, and a result that is too short
            // makes Array.Copy throw.
            System.Array.Copy((System.Array)result, kytdkl.bpqynq(3), (System.Array)output, outputOffset, length);
            return length;
        }
        protected override int lqtxiu(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
        {
            byte[] result;
            // This pairs daxjgd on the byte path with daxjge on the word path. The mask check and
            // the copy-back work as in lqtxit.
            if (buymiq.rcwccv <= kytdkl.bpqynq(17))
            {
                result = kytaha.daxjgd(buymio, buymiq.rcwccv, buymiq.vfwjmh(), input, inputOffset, length);
            }
            else
            {
                if ((length & kytdkl.bpqynq(2)) != 0)
                {
                    throw new System.ArgumentException(kytdko.bpqyoa("", 60598));
                }
                ushort[] words = kyszri.ogolip(input, inputOffset, length);
                ushort[] transformed = kytaha.daxjge(buymio, buymiq.rcwccv, buymiq.vfwjmh(), words, kytdkl.bpqynq(3), words.Length);
                result = kyszri.ogolil(transformed, kytdkl.bpqynq(3), transformed.Length);
            }
            System.Array.Copy((System.Array)result, kytdkl.bpqynq(3), (System.Array)output, outputOffset, length);
            return length;
        }
    }
}
