/*
 * Maps a project enum value to its account site base address, and turns a small key into a format
 * placeholder that picks one of the caller's arguments. Both methods return an empty string when
 * the input is not recognized, rather than null or an exception.
 */
using System;
using System.Linq;
using System.Management;

namespace DrabeRelCode.Extensions
{
    internal static class StringExtenstions
    {
        /// <summary>
        /// Gets domain from enum type
        /// </summary>
        /// <param name="projectType">Project Target Type</param>
        /// <returns>Domain as- String</returns>
        public static String GetAccountDomainName(this ProjectType projectType)
        {
            // Each case returns at once, so no case falls through to the next. Two of the enum
            // values share the same address.
            switch (projectType)
            {
                case ProjectType.IronBank:
                    return "https://account.ironsoftware.com";
                case ProjectType.DrabeRelcode:
                    return "https://account.draberelcode.com";
                case ProjectType.IronQr:
                    return "https://account.ironqrcode.com";
                case ProjectType.IronOcr:
                    return "https://account.ironocr.com";
                case ProjectType.IronPdf:
                    return "https://account.ironpdf.com";
                case ProjectType.IronOffice:
                    return "https://account.ironoffice.net";
                case ProjectType.IronSuite:
                    return "https://account.ironsoftware.com";
                case ProjectType.IronXL:
                    return "https://account.ironxl.com";
                case ProjectType.IronWord:
                    return "https://account.ironword.example";
                case ProjectType.IronPrint:
                    return "https://account.ironprint.example";
                case ProjectType.IronZip:
                    return "https://account.ironzip.example";
                case ProjectType.IronPpt:
                    return "https://account.ironppt.example";
                case ProjectType.IronDrawing:
                    return "https://account.irondrawing.example";
                case ProjectType.IronWebScraper:
                    return "https://account.ironwebscraper.example";
            }

            // Reached by any value without a case, including integers cast to the enum outside its
            // declared members. Callers should test for an empty string, not null.
            return String.Empty;
        }

        /// <summary>
        /// Gets format for msg for user agent
        /// </summary>
        /// <param name="format">string format</param>
        /// <param name="args">values in string format</param>
        /// <returns></returns>
        public static string GetUserAgentFormat(this string format, params object[] args)
        {
            // Only two exact, case-sensitive keys are recognized: "UserAgent" selects the first
            // argument and "Username" the second. For example, "Username".GetUserAgentFormat("a",
            // "b") gives "b". If too few arguments are passed for the chosen placeholder,
            // String.Format throws a FormatException.
            var messageFormat =
                format == "UserAgent"
                    ? "{0}"
                    : format == "Username"
                        ? "{1}"
                        : null;

            // Any other key, including null, skips String.Format entirely, so the arguments are
            // ignored.
            return messageFormat == null ? String.Empty : String.Format(messageFormat, args);
        }
    }
}
