/*
 * Starts the void chain by passing the number 15, the key and the key type to rnfeio.mjlajq.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class rnfein
    {
        public static void xjbovh(string apikey, rnfefz keyType)
        {
            UInt64 number = ((UInt64) 15);
            rnfeio.mjlajq(number, apikey, keyType);
        }
    }
}
