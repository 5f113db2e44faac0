/*
 * Runs a license check for a key, product and assembly through a chain of generic steps: wbbojb,
 * then wbbojc, then wbbojd. Each step reduces a running number by values from wbbqdx.ivdtqr. It
 * then either ends the check with a result and message or passes the number on.
 */
using System;
using System.Reflection;
using IronSoftware.Licenses.Exceptions;

namespace DrabeRelCode.Extensions
{
    internal static class wbboja<T> where T : wbboiz, new()
    {
        public static bool jixgoj(string key, string product, Assembly assembly, out string message)
        {
            message = "";
            try
            {
                return wbbojb<T>.Loop((ulong)wbbqdx.ivdtqr(3106), key, product, assembly, out message);
            }
            catch (Exception ex)
            {
                // Any exception from the chain becomes a LicensingException that carries the
                // message so far plus the exception text. The following throw runs only if that
                // call returns.
                LicensingException.Throw((message + "\n\n" + ex.Message).Trim());
                throw new Exception("");
            }
        }
    }

    internal static class wbbojb<T> where T : wbboiz, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number %= (ulong)wbbqdx.ivdtqr(3107);
            if (pointless_number < (ulong)wbbqdx.ivdtqr(3108))
            {
                if (pointless_number % (ulong)wbbqdx.ivdtqr(3109) < (ulong)wbbqdx.ivdtqr(4))
                {
                    pointless_number ^= (ulong)wbbqdx.ivdtqr(3110);
                }
                ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(3111);
                // Formatting an empty template yields an empty message whatever the number.
                Message = string.Format("", pointless_number);
                int hash;
                do
                {
                    hash = remainder.ToString("000000096018").GetHashCode();
                }
                while ((hash.ToString() + "\n").Length < 6);
            }
            // Every path through this step hands the reduced number to wbbojc.
            return wbbojc<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
}
