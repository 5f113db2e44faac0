/*
 * Wraps a DateTime value and writes it through writer.gapxzi as the text built by ToString. That
 * text combines the date with a second string chosen by the date's Kind.
 */
using System;
using System.Diagnostics;
namespace DrabeRelCode.Extensions
{
    [DebuggerDisplay("({Value})")]
    internal sealed class wbbpqh : wbbpqq
    {
        /// <summary>
        /// Stays at default(DateTime) when the parameterless constructor is used.
        /// </summary>
        private DateTime date;
        public wbbpqh()
        {
        }
        public wbbpqh(string text)
        {
            // The text is parsed by wbbpss.lhmrub, with DateTime.MinValue passed as the second
            // argument.
            date = wbbpss.lhmrub(text, DateTime.MinValue);
        }
        public wbbpqh(DateTime value)
        {
            date = value;
        }
        internal override void xhbdpn(wbbpsy writer)
        {
            writer.gapxzi(ToString());
        }
        public override string ToString()
        {
            string a;
            // Kind decides the second value: either one fixed string, or the date formatted and
            // then with one character replaced by another.
            if ((int)date.Kind == wbbqdx.ivdtqr(2))
            {
                a = wbbqea.ivdtrb("", 60119);
            }
            else
            {
                a = date.ToString(wbbqea.ivdtrb("", 58144)).Replace((char)wbbqdx.ivdtqr(156), (char)wbbqdx.ivdtqr(132));
            }
            return string.Format(wbbqea.ivdtrb("", 57419), date, a);
        }
        public DateTime jcaohv
        {
            get
            {
                return date;
            }
        }
    }
}
