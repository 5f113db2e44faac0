/*
 * Variant of the kytajc stream cipher that differs only in setup: InitializeState runs the key
 * pass, the IV pass, then a second key pass. Keystream generation, parameter checks and reset are
 * inherited unchanged, and yusfpw reports a different name.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class kytajd : kytajc
    {
        public override string yusfpw
        {
            get { return kytdko.bpqyoa("INSFPWNDILMHKN", 59909); }
        }
        /// <summary>
        /// Replaces the base setup instead of calling it, so the first two passes repeat the base
        /// code line for line.
        /// </summary>
        protected override void InitializeState(byte[] key, byte[] iv)
        {
            accumulator = (byte)kytdkl.bpqynq(3);
            permutation = new byte[kytdkl.bpqynq(17)];
            for (int a = kytdkl.bpqynq(3); a < kytdkl.bpqynq(17); a += kytdkl.bpqynq(2))
            {
                permutation[a] = (byte)a;
            }
            for (int b = kytdkl.bpqynq(3); b < kytdkl.bpqynq(238); b += kytdkl.bpqynq(2))
            {
                accumulator = permutation[accumulator + permutation[b & kytdkl.bpqynq(27)] + key[b % key.Length] & kytdkl.bpqynq(27)];
                byte temp = permutation[b & kytdkl.bpqynq(27)];
                permutation[b & kytdkl.bpqynq(27)] = permutation[accumulator & kytdkl.bpqynq(27)];
                permutation[accumulator & kytdkl.bpqynq(27)] = temp;
            }
            for (int d = kytdkl.bpqynq(3); d < kytdkl.bpqynq(238); d += kytdkl.bpqynq(2))
            {
                accumulator = permutation[accumulator + permutation[d & kytdkl.bpqynq(27)] + iv[d % iv.Length] & kytdkl.bpqynq(27)];
                byte temp = permutation[d & kytdkl.bpqynq(27)];
                permutation[d & kytdkl.bpqynq(27)] = permutation[accumulator & kytdkl.bpqynq(27)];
                permutation[accumulator & kytdkl.bpqynq(27)] = temp;
            }
            // The extra key pass starts from the accumulator the IV pass produced, so the IV also
            // shapes how the key is mixed in a second time.
            for (int f = kytdkl.bpqynq(3); f < kytdkl.bpqynq(238); f += kytdkl.bpqynq(2))
            {
                accumulator = permutation[accumulator + permutation[f & kytdkl.bpqynq(27)] + key[f % key.Length] & kytdkl.bpqynq(27)];
                byte temp = permutation[f & kytdkl.bpqynq(27)];
                permutation[f & kytdkl.bpqynq(27)] = permutation[accumulator & kytdkl.bpqynq(27)];
                permutation[accumulator & kytdkl.bpqynq(27)] = temp;
            }
            // Position is reset last, so tvhgfc starts reading from the same index as in the base
            // class.
            position = (byte)kytdkl.bpqynq(3);
        }
        public kytajd()
        {
        }
    }
}
