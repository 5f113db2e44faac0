/*
 * Builds one log line from a message, optional detail, severity and source; when both detail and
 * severity are null or empty, the message comes back unchanged.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class LogFormatter
    {
        public static string Format(string message, string more, string severity = null,
            string source = null)
        {
            if (more == null || more == "")
            {
                if (severity == null || severity == "")
                {
                    return message;
                }
            }

            // Dots and spaces are stripped from both ends before fixed text is added, so " Failed.
            // " becomes "Failed".
            message = message.Trim().Trim('.').Trim() + mkoutv.njytvz(446);
            message += mkoutv.njytvz(444);

            if (more != null && more != "")
            {
                message = message + mkoutv.njytvz(433) + more + mkoutv.njytvz(318);
            }

            // Source is read only when severity is non-empty.
            if (severity == null || severity == "")
            {
                return message.Trim();
            }

            if (source == null || source == "")
            {
                message = message + mkoutv.njytvz(316) + severity.Trim().ToUpper() + mkoutv.njytvz(2024);
            }
            else
            {
                message = message + mkoutv.njytvz(316) + severity.Trim().ToUpper() + mkoutv.njytvz(1906) +
                          source.Trim() + mkoutv.njytvz(2024);
            }

            return message.Trim();
        }
    }
}
