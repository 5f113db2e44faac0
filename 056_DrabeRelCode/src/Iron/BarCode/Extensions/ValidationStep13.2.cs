/*
 * Final ValidationStep. A static flag, once set, makes every later call return a message built
 * from info. Otherwise cntiaw.xguldy decides the result and message from the key and info.
 */
namespace Iron.BarCode.Extensions {
    using System;
    internal static class ValidationStep13 {
        /// <summary>
        /// Shared by every caller and thread. Nothing in this class sets it back to false.
        /// </summary>
        internal static bool isBlocked;
        internal static bool TryValidate(ulong seed, string key, cnthrf info, out string message) {
            // Adds the current millisecond, from 0 to 999, so the same incoming seed can give
            // different strings on different calls.
            seed = (seed + ((ulong)(System.DateTime.Now.Millisecond)));
            string combined = string.Concat(seed.ToString(), string.Format(cntiij.hvdwhf(55715), key, info));
            if ((!isBlocked)) {
                isBlocked = (combined == seed.ToString(cntiij.hvdwhf(55738)));
            }
            if (isBlocked) {
                message = string.Format(cntiij.hvdwhf(55742), info);
                message.Substring(cntiik.hvdwhi(1), (message.Length - cntiik.hvdwhi(0)));
                return (cntiik.hvdwhi(0) != 0);
            }
            return cntiaw.xguldy(key, info, out message);
        }
    }
}
