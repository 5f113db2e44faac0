/*
 * Computes an Adler-32-style checksum over a byte range, continuing from an earlier value. The
 * incoming value is split into a low sum s1 and a high sum s2. Each byte is added to s1 and each
 * new s1 to s2, and both are reduced after every block so the sums stay bounded.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class shycxs {

        private const int Base = 65521;

        private const int NMax = 5552;

        internal long eqbsfo(long adler, byte[] buf, int index, int len) {
            if (buf == null) {
                return shyhmb.dpdmfl(2);
            }
            long s1 = adler & shyhmb.dpdmfl(247);
            long s2 = adler >> shyhmb.dpdmfl(74) & shyhmb.dpdmfl(247);
            while (len > shyhmb.dpdmfl(3)) {
                int k = len < shyhmb.dpdmfl(2483) ? len : shyhmb.dpdmfl(2483);
                len -= k;
                // Bytes are summed in groups of fixed size, then any leftover bytes are added one
                // at a time.
                while (k >= shyhmb.dpdmfl(74)) {
                    for (int n = 0; n < shyhmb.dpdmfl(74); n++) {
                        s1 += buf[index++] & shyhmb.dpdmfl(27);
                        s2 += s1;
                    }
                    k -= shyhmb.dpdmfl(74);
                }
                if (k != 0) {
                    do {
                        s1 += buf[index++] & shyhmb.dpdmfl(27);
                        s2 += s1;
                    } while (--k != 0);
                }
                s1 %= shyhmb.dpdmfl(2484);
                s2 %= shyhmb.dpdmfl(2484);
            }
            // The result packs s2 above s1 in the same layout that was split apart on entry.
            return s2 << shyhmb.dpdmfl(74) | s1;
        }
    }
}
