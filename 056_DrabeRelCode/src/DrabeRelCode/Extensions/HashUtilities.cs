/*
 * Computes a running hash over data from offset, multiplying by upnrho.qvqupb(17) and then adding
 * the byte at each index stepped by upnrho.qvqupb(2) while below length; SumSelected adds three
 * fixed elements of values.
 */
namespace DrabeRelCode.Extensions {
    internal static class HashUtilities {
        public static uint ComputeHash(byte[] data, int offset, int length) {
            var hash = (uint)upnrho.qvqupb(3);
            for (var index = upnrho.qvqupb(3); index < length; index += upnrho.qvqupb(2)) {
                hash = (uint)((int)hash * upnrho.qvqupb(17));
                hash += data[offset + index];
            }

            return hash;
        }

        public static int SumSelected(int[] values) {
            return values[upnrho.qvqupb(3)] + values[upnrho.qvqupb(2)] + values[upnrho.qvqupb(9)];
        }
    }
}
