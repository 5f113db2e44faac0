/*
 * Holds the fields of a well-known web file, builds and caches their text form on demand, and
 * parses text made of a first line followed by colon-separated lines back into those fields. It
 * also supplies a Random subclass whose overridden methods draw all their values from bytes
 * produced by a kysydy generator. In WellKnownWebFile every setter clears the cached text, so the
 * next read of Text or ToString rebuilds it, and Parse fills a new instance through those same
 * setters.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    sealed class WellKnownWebFile
    {
        string licenseKeyUri;
        string licensesRssUri;
        string contactEmail;
        string postalAddress;
        /// <summary>
        /// Cached result of Text, where null means it must be rebuilt; every setter sets it back to
        /// null.
        /// </summary>
        string text;
        /// <summary>
        /// These two flags have setters only and are read only when Text is built.
        /// </summary>
        bool isFree;
        bool isPersonalUseOnly;

        /// <summary>
        /// The uri written on the first line of the webfile.
        /// </summary>
        public string LicenseKeyUri
        {
            get => licenseKeyUri;
            // Clearing text invalidates the cache so that Text reflects the new value; the other
            // setters do the same.
            set { licenseKeyUri = value; text = null; }
        }

        /// <summary>
        /// The URI of the RSS feed listing a website's software license keys.
        /// </summary>
        public string LicensesRssUri
        {
            get => licensesRssUri;
            set { licensesRssUri = value; text = null; }
        }

        /// <summary>
        /// The contact email address.
        /// </summary>
        public string ContactEmail
        {
            get => contactEmail;
            set { contactEmail = value; text = null; }
        }

        /// <summary>
        /// The site owner's postal address.
        /// </summary>
        public string PostalAddress
        {
            get => postalAddress;
            set { postalAddress = value; text = null; }
        }

        /// <summary>
        /// Sets whether this software product is free to use.
        /// </summary>
        public bool IsFree
        {
            set { isFree = value; text = null; }
        }

        /// <summary>
        /// Sets whether a software product is for personal use only.
        /// </summary>
        public bool IsPersonalUseOnly
        {
            set { isPersonalUseOnly = value; text = null; }
        }

        /// <summary>
        /// Gets the text representation of the well-known webfile object.
        /// </summary>
        public string Text
        {
            get
            {
                // A cached string is returned as is, so repeated reads build the text only once
                // per change.
                if (text != null)
                {
                    return text;
                }

                var builder = new StringBuilder();

                // The license key URI always comes first, and a null one appends nothing.
                builder.Append(licenseKeyUri);

                // The email is left out when it is null or empty, whereas the RSS URI and postal
                // address are left out only when null.
                if (!string.IsNullOrEmpty(contactEmail))
                {
                    // The same leading piece is appended before each optional field, followed by
                    // that field's own label.
                    builder.Append(kysykl.gknwmm(kytdko.bpqyoa("", 58867), kytdkl.bpqynq(1414)));
                    builder.Append(kysykl.gknwmm(kytdko.bpqyoa("", 62207), kytdkl.bpqynq(1436)));
                    builder.Append(contactEmail);
                }

                if (licensesRssUri != null)
                {
                    builder.Append(kysykl.gknwmm(kytdko.bpqyoa("", 58867), kytdkl.bpqynq(1414)));
                    builder.Append(kysykl.gknwmm(kytdko.bpqyoa("", 62405), kytdkl.bpqynq(1437)));
                    // An empty RSS URI is still written, with fixed substitute text in place of
                    // the value.
                    builder.Append(licensesRssUri.Length == 0 ? kysykl.gknwmm(kytdko.bpqyoa("", 62027), kytdkl.bpqynq(1438)) : licensesRssUri);
                }

                if (postalAddress != null)
                {
                    builder.Append(kysykl.gknwmm(kytdko.bpqyoa("", 58867), kytdkl.bpqynq(1414)));
                    builder.Append(kysykl.gknwmm(kytdko.bpqyoa("", 60833), kytdkl.bpqynq(1439)));
                    builder.Append(postalAddress.Length == 0 ? kysykl.gknwmm(kytdko.bpqyoa("", 57363), kytdkl.bpqynq(1440)) : postalAddress);
                }

                // A false flag writes nothing, while a true one appends a fixed piece with no
                // value.
                if (isFree)
                {
                    builder.Append(kysykl.gknwmm(kytdko.bpqyoa("", 62658), kytdkl.bpqynq(1441)));
                }

                if (isPersonalUseOnly)
                {
                    builder.Append(kysykl.gknwmm(kytdko.bpqyoa("", 57973), kytdkl.bpqynq(1442)));
                }

                text = builder.ToString();
                return text;
            }
        }

        /// <summary>
        /// Creates a new well-known webfile from well-formed text.
        /// </summary>
        /// <param name="text">A text representation of a webfile</param>
        /// <returns>An instance of <c>WellKnownWebFile</c> representing the webfile.</returns>
        public static WellKnownWebFile Parse(string text)
        {
            // Null and empty input throw different exception types.
            if (text == null)
            {
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 61489), kytdkl.bpqynq(1443)));
            }

            if (text.Length == 0)
            {
                throw new ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("", 58652), kytdkl.bpqynq(1444)));
            }

            var webFile = new WellKnownWebFile();

            // Lines are split on '\n' only; Trim then removes a trailing '\r' from CRLF text.
            var lines = text.Split('\n');

            for (int index = 0; index < lines.Length; index++)
            {
                string line = lines[index].Trim();

                // The first line always becomes LicenseKeyUri, even when it is empty after
                // trimming.
                if (index == 0)
                {
                    webFile.LicenseKeyUri = line;
                    continue;
                }

                // Every later line needs exactly one colon. A blank line, such as one left by a
                // trailing newline, yields one part and throws, and so does a value containing
                // another colon.
                string[] parts = line.Split(':');

                if (parts.Length != 2)
                {
                    throw new ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("", 57496), kytdkl.bpqynq(1445)));
                }

                // Only the key is lowercased, and parts[1] is kept untrimmed. Unknown keys are
                // skipped, and for a repeated key the last value wins.
                string key = parts[0].ToLowerInvariant();

                if (key == kysykl.gknwmm(kytdko.bpqyoa("", 63476), kytdkl.bpqynq(1446)))
                {
                    webFile.ContactEmail = parts[1];
                }
                else if (key == kysykl.gknwmm(kytdko.bpqyoa("", 61960), kytdkl.bpqynq(1130))
                    || key == kysykl.gknwmm(kytdko.bpqyoa("", 62092), kytdkl.bpqynq(1447)))
                {
                    // Two different key spellings both set the RSS URI.
                    webFile.LicensesRssUri = parts[1];
                }
                else if (key == kysykl.gknwmm(kytdko.bpqyoa("", 61289), kytdkl.bpqynq(1279)))
                {
                    webFile.PostalAddress = parts[1];
                }
                else if (key == kysykl.gknwmm(kytdko.bpqyoa("", 57383), kytdkl.bpqynq(1448)))
                {
                    // The flag becomes true only when the untrimmed value equals a fixed word,
                    // ignoring case; any other value sets it to false.
                    webFile.IsFree = kysykl.gknwmm(kytdko.bpqyoa("", 62644), kytdkl.bpqynq(1450)).Equals(parts[1], StringComparison.OrdinalIgnoreCase);
                }
                else if (key == kysykl.gknwmm(kytdko.bpqyoa("", 60493), kytdkl.bpqynq(1449)))
                {
                    webFile.IsPersonalUseOnly = kysykl.gknwmm(kytdko.bpqyoa("", 62640), kytdkl.bpqynq(1451)).Equals(parts[1], StringComparison.OrdinalIgnoreCase);
                }
            }

            return webFile;
        }

        /// <summary>
        /// Default constructor. This sets no fields.
        /// </summary>
        internal WellKnownWebFile()
        {
        }

        /// <summary>
        /// Creates a new set of well-known webfile fields.
        /// </summary>
        /// <param name="licenseKeyUri">The uri written on the first line of the webfile.</param>
        public WellKnownWebFile(string licenseKeyUri)
        {
            // The public constructors reject a null URI, while the internal one used by Parse
            // leaves every field unset.
            if (licenseKeyUri == null)
            {
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 63633), kytdkl.bpqynq(1452)));
            }

            this.licenseKeyUri = licenseKeyUri;
        }

        /// <summary>
        /// Creates a new set of well-known webfile fields.
        /// </summary>
        /// <param name="licenseKeyUri">The uri written on the first line of the webfile.</param>
        /// <param name="contactEmail">The contact email address.</param>
        public WellKnownWebFile(string licenseKeyUri, string contactEmail)
        {
            if (licenseKeyUri == null)
            {
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 61357), kytdkl.bpqynq(1453)));
            }

            this.licenseKeyUri = licenseKeyUri;
            this.contactEmail = contactEmail;
        }

        /// <summary>
        /// Gets a text representation of the set of well-known webfile fields.
        /// </summary>
        /// <returns>A text representation of the set of well-known webfile fields.</returns>
        public override string ToString()
        {
            return Text;
        }
    }

    sealed class CryptoRandom : Random
    {
        kysydy generator = new kysydy();

        /// <summary>
        /// This one four-byte array is shared by Next and NextDouble, so overlapping calls on one
        /// instance fill the same array.
        /// </summary>
        byte[] buffer = new byte[4];

        /// <summary>
        /// The base seed is never used by the overrides in this class.
        /// </summary>
        public CryptoRandom() : base()
        {
        }

        public override int Next()
        {
            generator.NextBytes(buffer);

            // Masking the sign bit gives 0 to int.MaxValue inclusive; for example, bytes FF FF FF
            // FF read as -1 and mask to 2147483647.
            return BitConverter.ToInt32(buffer, 0) & 0x7FFFFFFF;
        }

        public override int Next(int maxValue)
        {
            if (maxValue < 0)
            {
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 62858), kytdkl.bpqynq(1454)));
            }

            // A maxValue of 0 reaches the equal-bounds path and returns 0.
            return Next(0, maxValue);
        }

        public override int Next(int minValue, int maxValue)
        {
            if (minValue > maxValue)
            {
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 62968), kytdkl.bpqynq(1455)));
            }

            // Equal bounds return minValue without drawing any bytes.
            if (minValue == maxValue)
            {
                return minValue;
            }

            // The range is computed in long to avoid overflow; int.MinValue to int.MaxValue gives
            // 4294967295.
            long range = (long)maxValue - minValue;

            while (true)
            {
                generator.NextBytes(buffer);

                uint sample = BitConverter.ToUInt32(buffer, 0);

                long limit = 1 + (long)uint.MaxValue;
                // Rejection sampling keeps only samples below the largest multiple of range within
                // 2^32. For range 3, remainder is 4294967296 % 3 = 1, so only 4294967295 is
                // rejected, and each of 0, 1 and 2 then gets 1431655765 samples.
                long remainder = limit % range;

                if (sample < limit - remainder)
                {
                    // The result lies in [minValue, maxValue), so the cast back to int cannot
                    // overflow.
                    return (int)(minValue + sample % range);
                }
            }
        }

        public override double NextDouble()
        {
            generator.NextBytes(buffer);
            // Dividing by 2^32 gives [0, 1); the largest sample yields 4294967295/4294967296.
            return BitConverter.ToUInt32(buffer, 0) / (1.0 + uint.MaxValue);
        }

        /// <summary>
        /// This parameter hides the shared field, so the caller's array is filled directly rather
        /// than the internal buffer.
        /// </summary>
        public override void NextBytes(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 60866), kytdkl.bpqynq(1456)));
            }

            generator.NextBytes(buffer);
        }
    }
}
