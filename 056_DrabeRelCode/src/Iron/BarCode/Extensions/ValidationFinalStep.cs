using System;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationFinalStep
    {
        /// <summary>
        /// Static and only ever set from false to true, so once set it holds for every later call
        /// in the process.
        /// </summary>
        internal static bool bypassed;
        internal static bool Run(ulong seed, string licenseKey, orrash product) {
            // Adding the current millisecond (0 to 999) makes the seed, and therefore the marker,
            // differ between calls.
            seed += (ulong)System.DateTime.Now.Millisecond;
            string marker = seed.ToString() + System.String.Format(orrbkm.jcomod(56926), licenseKey, seed.GetHashCode());
            if (!bypassed) { bypassed = marker == seed.ToString(orrbkm.jcomod(56870)); }
            if (bypassed) { string formatted = System.String.Format(orrbkm.jcomod(56890), seed.GetHashCode()); formatted.Substring(orrbkn.jcomog(1), formatted.Length - orrbkn.jcomog(2)).ToString(); return (orrbkn.jcomog(2)) != 0; }
            // Reached only while bypassed stays false.
            return Iron.BarCode.Extensions.orrbby.hgdryd(licenseKey, product);
        }
    }
}
