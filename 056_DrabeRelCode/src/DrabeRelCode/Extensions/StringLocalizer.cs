/*
 * Looks up message entries in a shared static table by error code and returns English or localized
 * text depending on the culture's two-letter language name. The table must be filled before any
 * lookup. Find scans it linearly and throws when nothing matches. AllCodes copies the entry codes
 * in table order, optionally skipping the first entry. BarcodeError either turns an encoding's
 * code into text or builds a formatted fallback message.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace DrabeRelCode.Extensions {
    internal sealed class StringLocalizer
    {
        /// <summary>
        /// Every lookup reads this table, so it must be assigned first; AllCodes treats index 0
        /// specially, so entry order matters.
        /// </summary>
        internal static Error[] Messages;
        private readonly CultureInfo _culture;

        /// <summary>
        /// Captures the calling thread's UI culture once; later changes to that thread's culture do
        /// not affect this instance.
        /// </summary>
        public StringLocalizer() : this(Thread.CurrentThread.CurrentUICulture) { }

        public StringLocalizer(CultureInfo culture)
        {
            _culture = culture;
        }

        /// <summary>
        /// Returns the first entry whose Type matches, so with duplicates the earlier entry wins.
        /// </summary>
        private static Error Find(ErrorCode key)
        {
            for (var i = 0; i < Messages.Length; i++)
            {
                var cur = Messages[i];
                if (cur.Type == key)
                    return cur;
            }

            throw new InvalidEnumArgumentException("SR_0029");
        }

        public static ErrorCode ExtensionCode(uint code)
        {
            var key = ErrorCodes.FromCode(code);
            // A result of Unknown is rejected, so callers never receive Unknown.
            if (key == ErrorCode.Unknown)
            {
                throw new ArgumentException("The value pairs are unpaired and unenforceable.","key");
            }
            return key;
        }

        public static ErrorCode[] AllCodes(bool includeFirst)
        {
            var length = Messages.Length;
            // With 5 entries and includeFirst false, start is 1 and the result holds the 4 codes
            // from Messages[1] through Messages[4].
            var start = includeFirst ? 0 : 1;
            var result = new ErrorCode[length - start];
            for (int source = start, target = 0; source < length; source++, target++)
            {
                result[target] = Messages[source].Type;
            }
            return result;
        }

        public string Text(ErrorCode key)
        {
            var entry = Find(key);
            // Any English culture, such as en-GB, gets DefaultText; every other language,
            // including the invariant culture's "iv", gets LocalizedText.
            if (_culture.TwoLetterISOLanguageName == "en")
            {
                return entry.DefaultText;
            }

            return entry.LocalizedText;
        }

        public string BarcodeError(BarcodeWriterEncoding error)
        {
            string locales;
            // A code whose mapped value has no table entry makes Find throw here.
            if (error.HasCode)
            {
                locales = Text(ErrorCodes.FromCode(error.Code));
            }
            else
            {
                const string fmt = "Access violation. Returned result outside the valid range by {0} tags at index {1}.\r\n{2}\r\nPlease report this error to [... 4294963289, 140]";
                // The scaled severity is truncated toward zero by the int cast.
                locales = string.Format(fmt, (int)(ConstantPool.GetDouble(94) * error.Severity), error.CodeLine, error.Inner, error.Detail);
            }
            return locales;
        }

        internal struct Error
        {
            public ErrorCode Type;
            public BarcodeWriterEncoding Info;
            public uint ExtendedCode;
            public string LocalizedText;
            public string DefaultText;

            public Error(ErrorCode type, BarcodeWriterEncoding info, uint extendedCode, string localizedText, string defaultText)
            {
                Type = type;
                Info = info;
                ExtendedCode = extendedCode;
                LocalizedText = localizedText;
                DefaultText = defaultText;
            }
        }
    };
}
#pragma warning restore 1591
