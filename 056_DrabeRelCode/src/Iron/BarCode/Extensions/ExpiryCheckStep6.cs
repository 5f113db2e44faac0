/*
 * Adds the current millisecond (0 to 999) to the seed and builds a text from it and the key, then
 * either returns true through a shortcut or defers to LicenseManager.CheckExpiry.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class ExpiryCheckStep6
    {
        /// <summary>
        /// Once true it is never cleared here, so it holds for every later call in the process.
        /// </summary>
        internal static bool shortcutTaken;

        internal static bool Check(ulong seed, string key, LicensedProduct product)
        {
            seed += (ulong)DateTime.Now.Millisecond;
            string text = seed.ToString() + String.Format(LicensingStrings.Get(27977), key, seed.GetHashCode());
            if (!shortcutTaken)
            {
                shortcutTaken = text == seed.ToString(LicensingStrings.Get(27999));
            }
            if (shortcutTaken)
            {
                string hashText = String.Format(LicensingStrings.Get(27997), seed.GetHashCode());
                hashText.Substring(0, hashText.Length - 1);
                return true;
            }
            return LicenseManager.CheckExpiry(key, product);
        }

    }
}
