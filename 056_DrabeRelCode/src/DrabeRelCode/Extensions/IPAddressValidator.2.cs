/*
 * Validates IP address text by hand-scanning it into separator-delimited segments. IsIPAddress and
 * IsIPAddressWithPort try the IPv4 form first and fall back to the IPv6 form. The public IPv4 and
 * IPv6 checks wrap private parsers and turn the FormatException or OverflowException thrown by
 * int.Parse on a bad segment into false. The IPv6 parser reuses the IPv4 check for a dotted final
 * segment.
 */
using System;
using System.Globalization;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class IPAddressValidator
    {
        public static bool IsIPAddress(string address)
        {
            if (IsIPv4Address(address))
                return true;

            return IsIPv6Address(address);
        }

        public static bool IsIPAddressWithPort(string address)
        {
            if (IsIPv4AddressWithPort(address))
                return true;

            return IsIPv6AddressWithPort(address);
        }

        public static bool IsIPv4Address(string address)
        {
            try
            {
                return ParseIPv4Address(address);
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            return false;
        }

        private static bool ParseIPv4Address(string address)
        {
            if (address.Length == 0)
                return false;

            var octetCount = 0;
            var text = string.Concat(address, ".");
            var start = 0;

            while (start < text.Length)
            {
                var end = text.IndexOf('.', start);
                // An empty segment (two dots in a row, or a leading dot) ends the scan, and the
                // result then rests only on how many octets were counted before it.
                if (end <= start)
                    break;

                // A fifth non-empty octet fails at once.
                if (octetCount == 4)
                    return false;

                var octet = int.Parse(text.Substring(start, end - start));
                if (octet < 0 || octet > 255)
                    return false;

                start = end + 1;
                octetCount++;
            }

            return octetCount == 4;
        }

        /// <summary>
        /// Accepts only whole numbers from 0 to maximum inclusive; unparsable or overflowing text
        /// yields false.
        /// </summary>
        private static bool IsInRange(string value, int maximum)
        {
            try
            {
                var number = int.Parse(value);
                return number >= 0 && number <= maximum;
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            return false;
        }

        public static bool IsIPv6Address(string address)
        {
            try
            {
                return ParseIPv6Address(address);
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            return false;
        }

        private static bool ParseIPv6Address(string address)
        {
            if (address.Length == 0)
                return false;

            var groupCount = 0;
            // As with IPv4, the appended colon terminates the last group; an empty segment marks a
            // "::" run.
            var text = string.Concat(address, ":");
            var hasDoubleColon = false;
            var start = 0;

            while (start < text.Length)
            {
                var end = text.IndexOf(':', start);
                if (end < start)
                    break;

                if (groupCount == 8)
                    return false;

                if (start != end)
                {
                    var group = text.Substring(start, end - start);
                    if (group.IndexOf('.') > 0 && end == text.Length - 1)
                    {
                        if (!IsIPv4Address(group))
                            return false;

                        groupCount++;
                    }
                    else
                    {
                        var value = int.Parse(text.Substring(start, end - start), NumberStyles.HexNumber);
                        if (value < 0 || value > 0xFFFF)
                            return false;
                    }
                }
                else
                {
                    // A second empty segment is allowed only at index 1 or at the end, so "::1"
                    // passes: segments "", "", "1" count 3, and hasDoubleColon makes it true.
                    if (end != 1 && end != text.Length - 1 && hasDoubleColon)
                        return false;

                    hasDoubleColon = true;
                }

                start = end + 1;
                groupCount++;
            }

            // Without "::" exactly eight groups are needed.
            return groupCount == 8 | hasDoubleColon;
        }
    }
}
