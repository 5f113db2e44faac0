/*
 * Holds a DateTime, taken directly or parsed from text by upnqme.obeqvo, and writes it out as its
 * ToString text.
 */
using System;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    [DebuggerDisplay("({Value})")]
    internal sealed class upnqjt : upnqkc
    {
        private DateTime dateTime;

        public upnqjt()
        {
        }

        public upnqjt(string text) => dateTime = upnqme.obeqvo(text, DateTime.MinValue);
        public upnqjt(DateTime date) => dateTime = date;

        internal override void wyekrr(upnqmk writer) =>
            writer.jxhrys(ToString());

        public override string ToString()
        {
            string ws;
            // Only non-UTC values get a suffix, with any colons in it replaced by underscores.
            if (dateTime.Kind == DateTimeKind.Utc)
                ws = null;
            else
                ws = dateTime.ToString("Z").Replace(':', '_');


            // For UTC values ws is null, which string.Format writes as empty, leaving just the
            // date's default text.
            return string.Format("{0}{1}", dateTime, ws);
        }

        public DateTime dodtjt => dateTime;
    }
}
