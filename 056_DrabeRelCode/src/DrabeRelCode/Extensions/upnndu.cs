/*
 * Holds three related objects as a read-only group, each exposed through a getter, with the first
 * and third required to be non-null at construction; dimuqg builds a new group over the same three
 * references, and ToString renders all three between text pieces decoded by upnrhr.qvqupl.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal class upnndu
    {
        private upnned first;
        private upnndz second;
        private upnnnu third;
        public upnndz kiiqrh
        {
            get
            {
                return this.second;
            }
        }
        public upnned kiiqri
        {
            get
            {
                return this.first;
            }
        }
        public upnnnu kiiqrj
        {
            get
            {
                return this.third;
            }
        }
        /// <summary>
        /// The third argument is checked before the first, so if both are null the exception raised
        /// is the one for the third; secondValue may be null.
        /// </summary>
        public upnndu(upnned firstValue, upnndz secondValue, upnnnu thirdValue)
        {
            if (thirdValue == null)
                throw new NullReferenceException(upnrhr.qvqupl("\u0031\u0031\u004b\u0051", 63496));
            if (firstValue == null)
                throw new NullReferenceException(upnrhr.qvqupl("\u0046\u0049\u0053\u004b", 60534));
            this.first = firstValue;
            this.second = secondValue;
            this.third = thirdValue;
        }
        public object dimuqg()
        {
            // Goes back through the constructor, so the null checks run again, and the new
            // instance shares the same three objects instead of copies.
            return new upnndu(this.kiiqri, this.kiiqrh, this.kiiqrj);
        }
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(upnrhr.qvqupl("\u007b\u0064\u006c\u0061\u007b\u007c\u0066\u0077\u006f\u0070\u0067\u0081\u0082\u006c\u006c\u007e\u007b\u006b\u007b\u006b\u0072\u0067\u0066\u0069\u007e\u007f\u0063\u0080\u0067\u0070\u006c\u0073", 63403));
            // The first two values are each followed by the character from upnrho.qvqupb(15).
            builder.Append(upnrhr.qvqupl("\u0079\u0066\u007a\u0077\u0069", 62689)).Append(this.kiiqri).Append((char)upnrho.qvqupb(15));
            builder.Append(upnrhr.qvqupl("\u007d\u006d\u0063\u0076", 60981)).Append(this.kiiqrh).Append((char)upnrho.qvqupb(15));
            builder.Append(upnrhr.qvqupl("\u006f\u007b\u0081\u0077\u0070\u0067", 63431)).Append(this.kiiqrj).Append(upnrhr.qvqupl("\u0069\u0075\u007a\u007e\u006f\u007d\u0062\u006d\u0074", 59409));
            return builder.ToString();
        }
    }
}
