/*
 * Starts a check chain: passes a looked-up seed and the caller's arguments to upnpmt.auyuok and
 * turns any exception into a licensing error.
 */
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class upnpms
    {
        /// <summary>
        /// Enforce DrabeRelcode license
        /// </summary>
        public static bool yvaakh(string text, string context, Assembly assembly, out string message)
        {
            message = "";

            try
            {
                return upnpmt.auyuok((ulong)upnrho.qvqupb(3106), text, context, assembly, out message);
            }
            catch (Exception ex)
            {
                // message is set to empty first so it can be read here even when auyuok threw
                // before assigning it; Trim removes leading and trailing whitespace from the
                // combined text.
                LicensingException.Throw($"{message}{upnrhr.qvqupl("", 60026)}{ex.Message}".Trim());
                throw new Exception(upnrhr.qvqupl("", 62316));
            }
        }
    }
}
