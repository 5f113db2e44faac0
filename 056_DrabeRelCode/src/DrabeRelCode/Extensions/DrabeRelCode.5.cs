/*
 * Builds random strings that begin with a fixed prefix and are cut to a set total length, and
 * separately regroups text around a single separator character. RandomStringGenerator checks its
 * prefix and length through its property setters. On each Generate call it fills a byte buffer
 * from its random source, encodes the bytes in the way chosen by Kind, and trims the prefix plus
 * encoding to Length. Create is a one-call shortcut, and the shorter constructors chain down to
 * the two-argument one with default values. InsertSeparators does not use the generator.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class RandomStringGenerator
    {
        private string prefix;
        private int length;
        private upnmmv random;
        private upnmem kind;

        /// <summary>
        /// The text the generated string starts with
        /// </summary>
        /// <value></value>
        public string Prefix
        {
            get
            {
                return this.prefix;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61971), upnrho.qvqupb(460)));
                this.prefix = value;
            }
        }

        /// <summary>
        /// The total length of the generated string, prefix included
        /// </summary>
        /// <value></value>
        public int Length
        {
            get
            {
                return this.length;
            }
            set
            {
                // Zero and negative values are rejected, so Generate always has at least one
                // character to keep.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("", 61391), upnrho.qvqupb(461)), upnmti.vjwmtr(upnrhr.qvqupl("", 58768), upnrho.qvqupb(344)));
                this.length = value;
            }
        }

        /// <summary>
        /// The kind of characters to generate
        /// </summary>
        /// <value></value>
        public upnmem Kind
        {
            get
            {
                return this.kind;
            }
            set
            {
                this.kind = value;
            }
        }

        public RandomStringGenerator(string prefix, int length)
        {
            if (prefix == null)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59977), upnrho.qvqupb(462)));
            if (length <= 0)
                throw new ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("", 61272), upnrho.qvqupb(463)));
            // Prefix and Length are assigned through their properties, so the setters repeat the
            // null and range checks. Kind starts at the enum default, which Generate must match to
            // one of its cases or it throws.
            this.Prefix = prefix;
            this.kind = default(upnmem);
            this.Length = length;
            this.random = new upnmmv();
        }

        public RandomStringGenerator(string prefix)
          : this(prefix, upnrho.qvqupb(4))
        {
        }

        public RandomStringGenerator()
          : this(upnmti.vjwmtr(upnrhr.qvqupl("", 63600), upnrho.qvqupb(464)))
        {
        }

        /// <summary>
        /// Creates a random string that starts with the prefix and has the total length specified
        /// </summary>
        /// <param name="prefix">The text the string starts with</param>
        /// <param name="length">The total length of the string</param>
        /// <returns>The generated string</returns>
        public static string Create(string prefix, int length) => new RandomStringGenerator(prefix, length).Generate();

        /// <summary>
        /// Generates the string
        /// </summary>
        public string Generate()
        {
            // Dividing by the same factor the encoders use for capacity, then adding one, gives at
            // least one byte even when Length is smaller than that factor.
            byte[] buffer = new byte[this.length / upnrho.qvqupb(9) + 1];
            StringBuilder builder = new StringBuilder();
            builder.Append(this.prefix);
            // The buffer is filled again on every call, so repeated Generate calls on one instance
            // give different text with the same settings.
            this.random.NextBytes(buffer);
            switch (this.kind)
            {
                case upnmem.wwnvct:
                    builder.Append(EncodeBytes(buffer));
                    break;
                case upnmem.wwnvcu:
                    builder.Append(EncodeBytesAlternate(buffer));
                    break;
                case upnmem.wwnvcv:
                    upnmji encoder = new upnmji();
                    builder.Append(encoder.jlgwit(buffer));
                    break;
                // Any other Kind value ends here, including an integer cast to the enum that
                // matches no member.
                default:
                    throw new NotSupportedException(upnmti.vjwmtr(upnrhr.qvqupl("", 62386), upnrho.qvqupb(465)));
            }
            // Keeps only the first Length characters of prefix plus encoding, so Length counts the
            // prefix. A prefix longer than Length is itself cut, and no random text remains.
            return builder.ToString(0, this.length);
        }

        /// <summary>
        /// Formats each byte in buffer order with one format string. EncodeBytesAlternate differs
        /// only in the format it passes.
        /// </summary>
        private static string EncodeBytes(byte[] buffer)
        {
            StringBuilder stringBuilder = new StringBuilder(buffer.Length * upnrho.qvqupb(9));
            for (int index = 0; index < buffer.Length; index++)
                stringBuilder.AppendFormat(upnmti.vjwmtr(upnrhr.qvqupl("", 61847), upnrho.qvqupb(466)), (object)buffer[index]);
            return stringBuilder.ToString();
        }

        private static string EncodeBytesAlternate(byte[] buffer)
        {
            StringBuilder stringBuilder = new StringBuilder(buffer.Length * upnrho.qvqupb(9));
            for (int index = 0; index < buffer.Length; index++)
                stringBuilder.AppendFormat(upnmti.vjwmtr(upnrhr.qvqupl("", 58272), upnrho.qvqupb(467)), (object)buffer[index]);
            return stringBuilder.ToString();
        }
    }

    internal static class StringGroupingExtensions
    {
        /// <summary>
        /// Removes the separator from the text and inserts it again between groups of the given size.
        /// </summary>
        /// <param name="text">The text to regroup</param>
        /// <param name="groupSize">The number of characters in each group; zero only removes the separators</param>
        /// <returns>The regrouped text</returns>
        public static string InsertSeparators(string text, int groupSize)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            if (groupSize < 0)
                throw new ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("", 61281), upnrho.qvqupb(468)));
            char separator = (char)upnrho.qvqupb(37);
            // Every existing separator is removed before regrouping, so regrouping already grouped
            // text with the same size gives the same result.
            string[] parts = text.Split(new char[] { separator });
            text = string.Join(string.Empty, parts);
            // A group size of zero returns the text with its separators stripped and nothing
            // inserted.
            if (groupSize == 0)
                return text;
            StringBuilder builder = new StringBuilder();
            int textLength = text.Length;
            // With 10 characters left after stripping and a group size of 4, index takes the
            // values 0, 4 and 8. That gives groups of 4, 4 and 2 characters with a separator
            // before the second and third, 12 characters in all. Empty text skips the loop and
            // returns empty.
            for (int index = 0; index < textLength; index += groupSize)
            {
                if (index != 0)
                    builder.Append(separator);
                // When the rest of the text is no longer than one group, the else branch takes
                // only what remains, so Substring never reads past the end.
                if (index + groupSize < textLength)
                    builder.Append(text.Substring(index, groupSize));
                else
                    builder.Append(text.Substring(index, textLength - index));
            }
            return builder.ToString();
        }
    }
}
