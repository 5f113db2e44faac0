/*
 * Checks a product, normalised from dobtvg.rvwqxo, against three static tables that callers must
 * assign through the setters, since none has an initialiser here. ssqewn and ssqewo return a
 * success flag and, on failure, a message built by dobufm.eqwbiw. ssqewo relies on ssqewp's
 * restriction lookup together with flags on a dobufs built from the key.
 */
using System;
using System.Collections.Generic;

using static Iron.BarCode.Extensions.dobufm;

namespace Iron.BarCode.Extensions
{
    internal static class dobufa
    {
        private static Dictionary<string, int[]> productCodes;
        private static Dictionary<string, string> productNames;
        private static Dictionary<string, bool> productRestrictions;
        public static Dictionary<string, int[]> lnpxgl
        {
            get
            {
                return productCodes;
            }
            set
            {
                productCodes = value;
            }
        }
        public static Dictionary<string, string> lnpxgm
        {
            get
            {
                return productNames;
            }
            set
            {
                productNames = value;
            }
        }
        private static Dictionary<string, bool> ProductRestrictions
        {
            get
            {
                return productRestrictions;
            }
            set
            {
                productRestrictions = value;
            }
        }

        /// <summary>
        /// The name is upper-cased, trimmed and stripped of all spaces, so "Bar Code" becomes
        /// "BARCODE". It must appear in both lnpxgl and lnpxgm; the out message is null only on
        /// success.
        /// </summary>
        public static bool ssqewn(dobtvg qvmrir, out string qvmris)
        {
            var product = qvmrir.rvwqxo.ToUpperInvariant().Trim().Replace(" ", "");
            if (!lnpxgl.ContainsKey(product))
            {
                IronSoftware.Logger.Log("A new product was added in the dotnet licensing code but the shared myinfo file needs to be updated. Please contact development", ConsoleColor.DarkCyan);
                var message = $"Demo Licence for {product}. Please Licence.";
                qvmris = eqwbiw(qvmrir, message);
                return false;
            }

            else if (!lnpxgm.ContainsKey(product))
            {
                var message = "A new product was added in the dotnet licensing code but the shared myinfo file needs to be updated. Please contact development";
                qvmris = eqwbiw(qvmrir, message);
                IronSoftware.Logger.Log(qvmris, ConsoleColor.DarkCyan);
                return false;
            }

            qvmris = null;
            return true;
        }

        /// <summary>
        /// This fails only for a restricted product (ssqewp true) when none of the dobufs flags
        /// hcqgrz, hcqgrw or hcqgsb is set. Unrestricted products always pass.
        /// </summary>
        public static bool ssqewo(string qvmrir, dobtvg qvmris, out string qvmrit)
        {
            dobufs cfgRestriction = new dobufs(qvmrir, qvmris);
            bool productsExist = ssqewp(qvmris);

            if (productsExist && !cfgRestriction.hcqgrz && !cfgRestriction.hcqgrw && !cfgRestriction.hcqgsb)
            {
                string message = $"{qvmris.rvwqxo} license invalid, unknown license.";
                qvmrit = eqwbiw(qvmris, message);
                return false;
            }

            qvmrit = null;
            return true;
        }

        /// <summary>
        /// The name is normalised differently from ssqewn: "_64" becomes "." and spaces are kept,
        /// so "x_64" gives "X.". A product missing from the table counts as unrestricted.
        /// </summary>
        public static bool ssqewp(dobtvg qvmrir)
        {
            var product = qvmrir.rvwqxo.ToUpperInvariant().Trim().Replace("_64", ".");
            if (ProductRestrictions.ContainsKey(product))
            {
                return ProductRestrictions[product];
            }
            return false;
        }
    }
}
