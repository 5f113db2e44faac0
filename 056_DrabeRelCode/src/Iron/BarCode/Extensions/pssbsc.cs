/*
 * Reduces the seed it gets from pssbsb, possibly flips bits with a table value, and passes it to
 * pssbsd.cffjdt unless the count of characters in the hashed text stays below the limit.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsc
    {
        internal static void rimvub(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(447);

            if (seed < (ulong)psscfa.kwbmit(448))
            {
                // The inner test uses the seed after the modulus above, so both steps must keep
                // their order.
                if (seed % (ulong)psscfa.kwbmit(35) < (ulong)psscfa.kwbmit(4))
                {
                    seed ^= (ulong)psscfa.kwbmit(449);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(450)).ToString(psscez.kwbmiq(11612)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(11608)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsd.cffjdt(seed, licenseKey, product);
        }
    }
}
