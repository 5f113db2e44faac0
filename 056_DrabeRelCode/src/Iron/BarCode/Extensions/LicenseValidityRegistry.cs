using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Repository of HashMap and Validity dictionaries exposed via static getter / setters.
    /// </summary>
    internal static class LicenseValidityRegistry
    {
        /// <summary>
        /// The hashmaps.
        /// </summary>
        private static Dictionary<string, int[]> hashMaps;
        /// <summary>
        /// Both maps must be assigned before IsPackageKnown runs, because lookups on an unset map
        /// throw.
        /// </summary>
        public static Dictionary<string, int[]> HashMaps
        {
            get => hashMaps;
            set => hashMaps = value;
        }
        /// <summary>
        /// The secrets.
        /// </summary>
        private static Dictionary<string, string> secrets;
        public static Dictionary<string, string> Secrets
        {
            get => secrets;
            set => secrets = value;
        }
        /// <summary>
        /// The validity map: key = product name (uppercase normalized), value = true/false
        /// </summary>
        private static Dictionary<string, bool> validity;
        private static Dictionary<string, bool> Validity
        {
            get => validity;
            set => validity = value;
        }
        /// <summary>
        /// Looks up a product in the hashmaps and secrets.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="message">The issue message when the product is not found.</param>
        /// <returns>True if found.</returns>
        public static bool IsPackageKnown(orrash product, out string message)
        {
            return IsPackageKnown(product, (orrbdj)orrbkn.jcomog(1), out message);
        }
        /// <summary>
        /// Looks up a product in the hashmaps and secrets.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="licenseKind">The kind of license used to build the message.</param>
        /// <param name="message">The issue message when the product is not found.</param>
        /// <returns>True if found.</returns>
        public static bool IsPackageKnown(orrash product, orrbdj licenseKind, out string message)
        {
            // Product codes are normalized here, so map keys must have been stored in this same
            // upper-case, trimmed, replaced form or lookups will miss.
            var productCode = product.uqotxq.ToUpperInvariant().Trim().Replace(orrbkm.jcomod(57416), orrbkm.jcomod(57422));
            // The hash map is checked before the secrets map, so a product missing from both
            // reports the hash-map issue.
            if (!HashMaps.ContainsKey(productCode))
            {
                IronSoftware.Logger.Log(orrbkm.jcomod(57420), (ConsoleColor)orrbkn.jcomog(81));
                var issue = orrbkm.jcomod(57380) + productCode + orrbkm.jcomod(57362);
                message = orrbcq.htfoqb(product, licenseKind, issue, null);
                return orrbkn.jcomog(1) != 0;
            }
            else if (!Secrets.ContainsKey(productCode))
            {
                var issue = orrbkm.jcomod(57360);
                message = orrbcq.htfoqb(product, licenseKind, issue, null);
                IronSoftware.Logger.Log(message, (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }
            message = null;
            return orrbkn.jcomog(2) != 0;
        }
        /// <summary>
        /// Checks the watermark state for a product whose validity check is enabled.
        /// </summary>
        /// <param name="foundKey">The key found for the product.</param>
        /// <param name="product">The product.</param>
        /// <param name="licenseKind">The kind of license used to build the message.</param>
        /// <param name="message">The issue message when the check fails.</param>
        /// <returns>Whether the product's check is valid</returns>
        public static bool CheckWatermark(string foundKey, orrash product, orrbdj licenseKind, out string message)
        {
            message = null;
            // Products without an enabled validity check pass without inspecting the key.
            if (!IsValidityCheckEnabled(product))
            {
                return orrbkn.jcomog(2) != 0;
            }
            var wmArgs = new orrbcw(foundKey, product);

            // The check fails only when none of the three key properties holds. Any one of them is
            // enough to pass.
            if (!wmArgs.dvesib && !wmArgs.dveshy && !wmArgs.dvesie)
            {
                var issue = orrbkm.jcomod(57556) + product.uqotxq + orrbkm.jcomod(57506);
                message = orrbcq.htfoqb(product, licenseKind, issue, null);
                return orrbkn.jcomog(1) != 0;
            }
            else
            {
                return orrbkn.jcomog(2) != 0;
            }
        }

        /// <summary>
        /// Returns the validity flag for the supplied product, or the default for unknown products.
        /// </summary>
        /// <param name="product">Product whose validity flag is being queried.</param>
        public static bool IsValidityCheckEnabled(orrash product)
        {
            // Products absent from the validity map get the fixed default instead of an error. The
            // map must be assigned before this is called.
            var productCode = product.uqotxq.ToUpperInvariant().Trim().Replace(orrbkm.jcomod(57694), orrbkm.jcomod(57639));
            return Validity.ContainsKey(productCode)
                ? Validity[productCode]
                : orrbkn.jcomog(1) != 0;
        }
    }
}
