/*
 * Holds a DateTime, parsing text through kytczg.spfrrl with DateTime.MinValue as the fallback, and
 * writes it through olmtlu as the text ToString builds.
 */
using System;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
    [DebuggerDisplay("({Value})")]
    internal sealed class kytcwv : kytcxe
    {
        private DateTime dateValue;

        public kytcwv()
        {
        }

        public kytcwv(string text)
        {
            dateValue = kytczg.spfrrl(text, DateTime.MinValue);
        }

        public kytcwv(DateTime dateTime)
        {
            dateValue = dateTime;
        }

        internal override void xabudn(kytczm writer)
        {
            writer.olmtlu(ToString());
        }

        public override string ToString()
        {
            DateTimeKind kind = dateValue.Kind;
            // The value's Kind picks the second format argument: one kind gets a fixed string, any
            // other gets the date in a pattern with one character replaced.
            string text = (((int)kind == kytdkl.bpqynq(2)) ? kytdko.bpqyoa("", 58760) : dateValue.ToString(kytdko.bpqyoa("糃糁糆糔糎糊糃糄糈糆糔糃糝躩躰蹜蹇蹁", 57654)).Replace((char)kytdkl.bpqynq(74), (char)kytdkl.bpqynq(155)));
            return string.Format(kytdko.bpqyoa("", 63416), dateValue, text);
        }

        public DateTime hfmacp => dateValue;
    }
}
