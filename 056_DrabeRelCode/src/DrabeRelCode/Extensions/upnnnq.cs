/*
 * Holds an immutable pair of BouncyCastle BigInteger values, both fixed by the constructor and
 * exposed as public readonly fields.
 */
using DrabeRelCode.Extensions;
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnnnq
    {
        public readonly BigInteger vbpdwb;
        public readonly BigInteger vbpdwc;

        public upnnnq(BigInteger first, BigInteger second)
        {
            vbpdwb = first;
            vbpdwc = second;
        }
    }
}
